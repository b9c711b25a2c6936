/*
 * Presenter for a field chooser. It reads the user's selected columns from the view and falls back
 * to the server's default columns when the view returns null. Each field then gets a display name
 * from the ColumnTypeEnum resource strings. SetSelectedFields passes the chosen list straight back
 * to the view to save.
 */
using System.Collections.Generic;
using System.Text;

using SelraNia.Web.Views.Common.Interfaces;
using SelraNia.Web.Views.Models;
using SelraNia.Common.Types;

namespace SelraNia.Web.Views.Presenters
{
    public class FieldChooserPresenter : BaseViewPresenter
    {
        #region members
        private IFieldChooserView View { get; set; }
        #endregion

        #region constructor
        public FieldChooserPresenter(IFieldChooserView view)
            : base(view)
        {
            this.View = view;
        }
        #endregion

        public List<SelectedField> GetSelectedFields()
        {
            List<SelectedField> fields = GetSelectedColumns();

            // set a display string to each field
            foreach (var field in fields)
            {
                string columnName = GetColumnTypeEnumDispayString(field.FieldColumn);
                // A field keeps its own FieldName when the resource has no entry for its column.
                // DM_INDICATORS always keeps its own name, even when a resource string exists.
                if (string.IsNullOrEmpty(columnName) || field.FieldColumn == ColumnTypeEnum.DM_INDICATORS)
                {
                    columnName = field.FieldName;
                }
                field.FieldName = columnName;
            }
            return fields;
        }

        private List<SelectedField> GetSelectedColumns()
        {
            List<SelectedField> fields = View.LoadSelectedColumns();
            
            //in first time load the fields from the server
            if (fields == null)
            {
                fields = SubItemModel.Instance.GetDefaultColumns(this.View.UserID);
            }
            return fields;
        }

        public string GetColumnTypeEnumDispayString(ColumnTypeEnum value)
        {
            return SelraNia.Shared.Resources.Enums.ColumnTypeEnum.ResourceManager.GetString(value.ToString());
        }

        public void SetSelectedFields(List<SelectedField> value)
        {
            View.SaveSelectedColumns(value);
        }
    }
}
