/*
 * Sends sub-item requests to a new SelraNiaService on each call. It asks for the document's
 * sub-item table for the chosen fields, which returns hidden columns and widths through out
 * parameters, and for the user's default columns.
 */
using System.Collections.Generic;
using System.Data;

using SelraNia.Common.Types;
using SelraNia.Server;

namespace SelraNia.Web.Views.Models
{
    public class SubItemModel
    {
        public static readonly SubItemModel Instance = new SubItemModel();

        public DataTable GetDocSubItems(long userID, long docID, bool flatMode, List<SelectedField> selectedFields, out List<string> hiddenColumns, out List<ColumnWidth> columnWidths)
        {
            return new SelraNiaService().GetDocSubItems(userID, docID, flatMode, selectedFields, out hiddenColumns, out columnWidths);
        }

        public List<SelectedField> GetDefaultColumns(long userID)
        {
            return new SelraNiaService().GetDefaultColumns(userID);
        }
    }
}
