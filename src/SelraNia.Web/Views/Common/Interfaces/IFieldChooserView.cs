/*
 * Lets the field chooser read the user's chosen columns through the view and store them there.
 */
using System.Collections.Generic;

using SelraNia.Common.Types;

namespace SelraNia.Web.Views.Common.Interfaces
{
    public interface IFieldChooserView : IBaseView
    {
        List<SelectedField> LoadSelectedColumns();
        void SaveSelectedColumns(List<SelectedField> fields);
    }
}
