/*
 * Presenter for a document's sub-items, shown flat or by parent. Load sets up the view and its
 * mode, then fetches the sub-item table using the view's saved columns or the server defaults. It
 * wraps the table in a new DataSet, normalizes it, passes hidden columns and widths to the view,
 * and binds with ID as the key and ParentID as the parent field. Navigation links depend on
 * whether the request came from the web or from Office.
 */
using System;
using System.Collections.Generic;
using System.Data;

using SelraNia.Common.Types;
using SelraNia.Web.Views.Common.Interfaces;
using SelraNia.Web.Views.Models;

namespace SelraNia.Web.Views.Presenters
{
    #region subItem view
    public class SubItemViewPresenter : DataBoundViewPresenter
    {
        #region members
        public ISubItemView View { get; set; }
        #endregion

        #region constructor

        public SubItemViewPresenter(ISubItemView view): base(view)
        {
            this.View = view;
        }
        #endregion

        #region implementation

        public override void Load()
        {
            try
            {
                base.Load();
                View.SetViewMode(View.FlatMode);
                DataSet ds = GetData();
                // This four-argument overload sets ParentFieldName and then calls the base
                // binding. Errors from GetData land in the catch below; binding errors are already
                // handled inside the base DataBindView.
                this.DataBindView(ds, ds.Tables[0].TableName, "ID", "ParentID");
            }
            catch (Exception e)
            {
                this.HandleException(e.Message, "Failed loading sub-items view", e);
            }
        }

        private DataSet GetData()
        {
            List<String> hiddenColumns;
            List<ColumnWidth> columnWidths;
            List<SelectedField> selectedFields = GetSelectedColumns();
            DataTable dt = SubItemModel.Instance.GetDocSubItems(this.View.UserID, this.View.DocID, View.FlatMode, selectedFields, out hiddenColumns, out columnWidths);

            // create a dataset and put the table in it
            DataSet ds = new DataSet();
            // The table is wrapped in a DataSet because NormalizeData and DataBindView work on a
            // DataSet and its first table.
            ds.Tables.Add(dt);

            // manipulate data
            this.NormalizeData(ds, "ID");

            // pass data to the view
            View.HiddenColumns = hiddenColumns;
            // Both lists are assigned inside GetData, so the view has them before Load binds the
            // data.
            View.ColumnWidths = columnWidths;

            return ds;
        }

        private List<SelectedField> GetSelectedColumns()
        {
            List<SelectedField> selectedFields = View.LoadSelectedColumns();

            //in first time load the fields from the server
            if (selectedFields == null)
            {
                selectedFields = SubItemModel.Instance.GetDefaultColumns(this.View.UserID);
            }
            return selectedFields;
        }



        public string GetNavigateUrl(long docID)
        {
            switch (View.Source)
            {
                case Common.Enums.RequestSource.Web:
                    return string.Format("selrania://{0}/{1}", View.UserID, docID);

                case Common.Enums.RequestSource.Office:
                    return GetLinkPageURL(docID);

                default:
                    throw new NotSupportedException("GetNavigateURL do not support '" + View.Source.ToString() + "' tpye of source");
            }
        }

        private string GetLinkPageURL(long docID)
        {
            Dictionary<string, string> loadParams = new Dictionary<string, string>();
            loadParams.Add("D", docID.ToString());
            // Office requests go through ViewItem.aspx, with the current page as RedirectUrl and
            // the document ID under key D passed through Checksum.Encode.
            return (string.Format("../Web/ViewItem.aspx?RedirectUrl={0}&{1}", View.PageUrl, SelraNia.Common.Utilities.Checksum.Checksum.Encode(loadParams)));
        }

        /// <summary>
        /// sets the ParentFieldName property of the view before binding the data
        /// </summary>
        protected void DataBindView(DataSet data, string dataMember, string keyFieldName, string parentFieldName)
        {
            View.ParentFieldName = parentFieldName;
            base.DataBindView(data, dataMember, keyFieldName);
        }
        #endregion

        public static string GetDocPreview(long userID, long docID, out string subject)
        {
            return DocModel.Instance.GetDocPreview(userID, docID, out subject);
        }
    }
    #endregion
}
