/*
 * Names of attachment table columns, matching those in the attachments DataTable.
 */
namespace SelraNia.Common.Types
{
    public enum AttachmentColumnTypeEnum
    {
        AttachmentType,
        URL,
        AttachedOn
    }
}
