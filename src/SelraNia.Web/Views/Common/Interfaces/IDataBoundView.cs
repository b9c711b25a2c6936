/*
 * Adds a DataSet, the table name inside it and the key column, then binding.
 */
using System.Data;

namespace SelraNia.Web.Views.Common.Interfaces
{
    public interface IDataBoundView : IBaseView
    {
        DataSet DataSource { get; set; }
        string DataMember { get; set; }
        string KeyFieldName { get; set; }

        void BindDataToView();
    }
}
