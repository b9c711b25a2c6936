using System.Collections.Generic;

using SelraNia.Common.Types;

namespace SelraNia.Web.Views.Common.Interfaces
{
    public interface ISubItemView : IDataBoundView
    {
        bool FlatMode { get; }
        List<string> HiddenColumns { get; set; }
        List<ColumnWidth> ColumnWidths { get; set; }
        /// <summary>
        /// Set by SubItemViewPresenter to ParentID before binding.
        /// </summary>
        string ParentFieldName { get; set; }
        /// <summary>
        /// Sent as RedirectUrl in Office item links.
        /// </summary>
        string PageUrl { get; }

        void SetViewMode(bool flatMode);

        /// <summary>
        /// the columns the user chose, null until the user chose
        /// </summary>
        List<SelectedField> LoadSelectedColumns();
    }
}
