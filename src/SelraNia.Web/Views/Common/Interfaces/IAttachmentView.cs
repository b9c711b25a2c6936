/*
 * Attachment views need nothing beyond a data-bound view's members.
 */
namespace SelraNia.Web.Views.Common.Interfaces
{
    public interface IAttachmentView : IDataBoundView
    {
    }
}
