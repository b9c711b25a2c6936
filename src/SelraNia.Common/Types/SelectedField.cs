/*
 * A chosen column: which enum column it is, and its display name.
 */
namespace SelraNia.Common.Types
{
    public class SelectedField
    {
        public ColumnTypeEnum FieldColumn { get; set; }
        public string FieldName { get; set; }
    }
}
