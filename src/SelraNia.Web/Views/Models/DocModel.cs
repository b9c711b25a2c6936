/*
 * Gets a document's HTML preview and subject from a new SelraNiaService on each call. The short
 * overload asks from last activity 0 with int.MaxValue as the count, so the count sets no
 * practical limit.
 */
using SelraNia.Server;

namespace SelraNia.Web.Views.Models
{
    public class DocModel
    {
        public static readonly DocModel Instance = new DocModel();

        public string GetDocPreview(long userID, long docID, out string subject)
        {
            return this.GetDocPreview(userID, docID, 0, int.MaxValue, out subject);
        }

        public string GetDocPreview(long userID, long docID, long lastActivityID, int activityCount, out string subject)
        {
            return new SelraNiaService().GetDocPreview(userID, docID, lastActivityID, activityCount, out subject);
        }
    }
}
