/*
 * Where an attachment's content lives, chosen by AttachmentInfo.GetImplementation from the
 * attachment's type.
 */
namespace SelraNia.Common.Types
{
    public enum AttachmentImplementationEnum
    {
        SelraNiaPic,
        FileSystem,
        Web,
        Server
    }
}
