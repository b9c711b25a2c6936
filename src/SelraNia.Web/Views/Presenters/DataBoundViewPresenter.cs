/*
 * Base presenter for views that show a DataSet. Derived presenters first call NormalizeData, which
 * sets the first table's primary key and turns null-date DateTime values into DBNull. They then
 * call DataBindView, which gives the view its source, member and key field and asks it to bind.
 * Any binding error goes to HandleException and is not rethrown.
 */
using System;
using System.Data;

using SelraNia.Common.Entities;
using SelraNia.Web.Views.Common.Interfaces;

namespace SelraNia.Web.Views.Presenters
{
    #region data bound presenter
    public class DataBoundViewPresenter : BaseViewPresenter
    {
        #region members
        private IDataBoundView DataBoundView { get; set; }
        #endregion

        public DataBoundViewPresenter(IDataBoundView view): base(view)
        {
            this.DataBoundView = view;
        }

        protected virtual void DataBindView(DataSet data, string dataMember, string keyFieldName)
        {
            try
            {
                DataBoundView.DataSource = data;
                DataBoundView.DataMember = dataMember;
                DataBoundView.KeyFieldName = keyFieldName;
                DataBoundView.BindDataToView();
            }
            // a general handler for all cases in this method.
            catch (Exception e)
            {
                this.HandleException("Failed to set the data on the view.", e);
            }
        }

        protected virtual void NormalizeData(DataSet data, string primaryKeyColumnName)
        {
            // Only the first table is normalized; any other tables in the DataSet are left
            // unchanged.
            data.Tables[0].PrimaryKey = new DataColumn[] { data.Tables[0].Columns[primaryKeyColumnName] };
            foreach (DataRow row in data.Tables[0].Rows)
            {
                foreach (DataColumn column in data.Tables[0].Columns)
                {
                    NormalizeColumn(row, column);
                }
            }
        }

        protected virtual void NormalizeColumn(DataRow row, DataColumn column)
        {
            // there is a problem of representing dates less than 1753.
            if (column.DataType == typeof(DateTime))
            {
                FixDateValue(row, column);
            }
        }

        private void FixDateValue(DataRow row, DataColumn column)
        {
            // IsNull is checked first because casting a DBNull cell to DateTime would throw.
            // Values that Entity.IsNullDate accepts are replaced with DBNull.
            if (!row.IsNull(column) && Entity.IsNullDate((DateTime)row[column]))
            {
                row[column] = DBNull.Value;
            }
        }
    }
    #endregion

}
