/*
 * A display width for one named column, handed to the sub-item view.
 */
namespace SelraNia.Common.Types
{
    public class ColumnWidth
    {
        public string ColumnName { get; set; }
        public int Width { get; set; }
    }
}
