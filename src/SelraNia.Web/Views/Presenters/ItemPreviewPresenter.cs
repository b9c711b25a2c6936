/*
 * Gets a document's HTML preview from DocModel for the given user, last activity and activity
 * count, throws away the subject, and rethrows any failure wrapped with the document ID.
 */
using System;
using SelraNia.Web.Views.Models;

namespace SelraNia.Web.Views.Presenters
{
    public class ItemPreviewPresenter
    {
        public string BuildPreview(long userId, long docId, long lastActivityId, int activityCount)
        {
            try
            {
                string subject;
                return DocModel.Instance.GetDocPreview(userId, docId, lastActivityId, activityCount, out subject);
            }
            catch (Exception e)
            {
                throw new Exception(String.Format("Error while trying to get the html preview for item {0} from the server.", docId), e);
            }
        }
    }
}
