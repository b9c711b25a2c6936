/*
 * Sub-item columns a user can choose; their names become DataTable column names.
 */
namespace SelraNia.Common.Types
{
    public enum ColumnTypeEnum
    {
        SUBJECT,
        SENDER,
        SENT_ON,
        DM_INDICATORS
    }
}
