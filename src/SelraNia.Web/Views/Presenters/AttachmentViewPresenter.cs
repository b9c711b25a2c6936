using System;
using System.Data;
using System.IO;

using SelraNia.Common.Types;
using SelraNia.Common.Entities;
using SelraNia.Web.Views.Common.Interfaces;
using SelraNia.Web.Views.Models;

namespace SelraNia.Web.Views.Presenters
{
    #region attachment view
    /// <summary>
    /// Binds a document's attachments and builds each attachment's link from its type and from
    /// where the request came.
    /// </summary>
    public class AttachmentViewPresenter : DataBoundViewPresenter
    {
        public IAttachmentView View { get; set; }

        /// <summary>
        /// contains the AttachedOn column name of the attachments table 
        /// </summary>
        private readonly string AttachedOnColumnName = AttachmentColumnTypeEnum.AttachedOn.ToString();

        public AttachmentViewPresenter(IAttachmentView view): base(view)
        {
            this.View = view;
        }

        public override void Load()
        {
            try
            {
                // Sets the compact or full layout before the data is fetched, so the layout is in
                // place even if fetching fails.
                base.Load();
                DataSet ds = AttachmentsModel.Instance.GetDocAttachments(View.UserID, View.DocID);
                // Makes ID the primary key, so duplicate IDs throw here and are caught below.
                // Dates before 1753, such as AttachedOn, are blanked.
                this.NormalizeData(ds, "ID");
                // Only the first table is bound.
                this.DataBindView(ds, ds.Tables[0].TableName, "ID");
            }
            catch (Exception e)
            {
                // Failures are reported to the view and never reach the caller. The exception's
                // message is the fallback text shown.
                this.HandleException(e.Message, "Failed loading attachment view", e);
            }
        }

        /// <summary>
        /// Gets the url per each attachment (depending on the implementation type)
        /// </summary>
        /// <param name="attachmentsRow">the data row of the attachment</param>
        /// <param name="key">the attachmentID</param>
        /// <param name="name">the attachment's name</param>
        /// <returns>the url</returns>
        public string GetNavigateURL(DataRow attachmentsRow, long key, string name)
        {
            // The cell must hold a boxed int; a DBNull cell makes the cast throw
            // InvalidCastException.
            AttachmentTypeEnum attachmentType = (AttachmentTypeEnum)attachmentsRow[AttachmentColumnTypeEnum.AttachmentType.ToString()];

            // validate info
            if (attachmentType == AttachmentTypeEnum.Unknown)
            {
                return String.Empty;
            }

            // Document falls to Server here and is served by the download page.
            AttachmentImplementationEnum attachmentImplementation = AttachmentInfo.GetImplementation(attachmentType);

            switch (attachmentImplementation)
            {
                // selrania
                case AttachmentImplementationEnum.SelraNiaPic:
                    return this.GetAttachmentDownloadURL(key, this.View.DocID, this.View.UserID, name);

                // file system
                case AttachmentImplementationEnum.FileSystem:
                    //because the local path can be something like 'c:/blabla/blabla you need to check whether the user passed a relative name
                    string localPath = attachmentsRow[AttachmentColumnTypeEnum.URL.ToString()].ToString();
                    // A DBNull URL becomes an empty string, so the name is used alone.
                    // Path.Combine("c:/docs", "a.txt") gives c:/docs\a.txt, but a rooted name
                    // wins: Combine("c:/docs", "d:/b.txt") gives d:/b.txt.
                    if (!String.IsNullOrEmpty(localPath))
                    {
                        return Path.Combine(localPath, name);
                    }

                    return name;

                // web
                case AttachmentImplementationEnum.Web:
                    // support "http://"
                    if (name.Contains("://")) // no need to validate address because it was validated in the client before it was saved
                    {
                        return name;
                    }
                    // support abWWW
                    return "http://" + name;

                // default
                default:
                    return this.GetAttachmentDownloadURL(key, this.View.DocID, this.View.UserID, name);
            }
        }

        /// <summary>
        /// Returns the url per each attachment (local attachments are handled differently from network)
        /// </summary>
        /// <param name="attachmentID"></param>
        /// <param name="docID"></param>
        /// <param name="userID"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        private string GetAttachmentDownloadURL(long attachmentID, long docID, long userID, string name)
        {
            // The suffix is empty for Web; for Office it carries the attachment name.
            string suffix = String.Empty;
            string url = this.GetAttachmentLink(out suffix, name);
            // accountID carries the user ID. For example, ../Attachment.aspx with user 7, doc 9,
            // attachment 3 and name a.txt gives
            // ../Attachment.aspx?accountID=7&documentID=9&attachmentID=3&attachmentName=a.txt.
            return string.Format("{0}?accountID={1}&documentID={2}&attachmentID={3}{4}", url, userID, docID, attachmentID, suffix);
        }

        private string GetAttachmentLink(out string suffix, string name)
        {
            switch (this.View.Source)
            {
                case Common.Enums.RequestSource.Web:
                    suffix = String.Empty;
                    // Reads the user's AttachmentPageUrl setting on every link.
                    return AttachmentsModel.Instance.GetAttachmentPageUrl(this.View.UserID);

                case Common.Enums.RequestSource.Office:
                    suffix = string.Format("&attachmentName={0}", name);
                    // Office uses a fixed relative page and passes the name along.
                    return "../Attachment.aspx";

                default:
                    throw new NotSupportedException("The enum value is not supported [RequestSource." + this.View.Source.ToString() + "]");
            }
        }
    }
    #endregion
}
