/*
 * Kinds of attachment, held as int values in the AttachmentType column.
 */
namespace SelraNia.Common.Types
{
    public enum AttachmentTypeEnum
    {
        Unknown,
        Picture,
        Document,
        FileLink,
        WebLink
    }
}
