/*
 * Asks a new SelraNiaService, one per call, for a document's attachments as a DataSet or for the
 * user's AttachmentPageUrl setting. The shared Instance holds no state.
 */
using System.Data;

using SelraNia.Server;

namespace SelraNia.Web.Views.Models
{
    public class AttachmentsModel
    {
        public static readonly AttachmentsModel Instance = new AttachmentsModel();

        public DataSet GetDocAttachments(long userID, long docID)
        {
            return new SelraNiaService().GetDocAttachments(userID, docID);
        }

        public string GetAttachmentPageUrl(long userID)
        {
            return new SelraNiaService().GetUserSetting(userID, "AttachmentPageUrl");
        }
    }
}
