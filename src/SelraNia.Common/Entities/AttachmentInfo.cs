/*
 * Maps an attachment type to where its content is kept. Pictures, file links and web links each
 * get their own implementation, and Document, Unknown or any other value falls to Server.
 */
using SelraNia.Common.Types;

namespace SelraNia.Common.Entities
{
    public class AttachmentInfo
    {
        public static AttachmentImplementationEnum GetImplementation(AttachmentTypeEnum type)
        {
            switch (type)
            {
                case AttachmentTypeEnum.Picture:
                    return AttachmentImplementationEnum.SelraNiaPic;

                case AttachmentTypeEnum.FileLink:
                    return AttachmentImplementationEnum.FileSystem;

                case AttachmentTypeEnum.WebLink:
                    return AttachmentImplementationEnum.Web;

                default:
                    return AttachmentImplementationEnum.Server;
            }
        }
    }
}
