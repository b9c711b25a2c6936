/*
 * xUnit tests drive each presenter through an ExampleView against the XML store that
 * SelraNiaService reads, and they assert what ends up on the view. Each test builds its own view
 * with View, and Rows reads whichever table the last Load bound. Failures are checked on
 * view.Error, since Init and Load report them there; BuildPreview instead throws. One test swaps
 * the static DataFile, which all tests in the process share, and restores it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using SelraNia.Common.Logging;
using SelraNia.Common.Types;
using SelraNia.Example;
using SelraNia.Server;
using SelraNia.Web.Views.Common.Enums;
using SelraNia.Web.Views.Presenters;
using SelraNia.Web.Views.Presenters.Helpers;
using Xunit;

namespace SelraNia.Web.Tests
{
    public class PresenterTests
    {
        /// <summary>
        /// Flat and compact stay false unless a test sets them; PageUrl is the page that sub-item
        /// links redirect back to.
        /// </summary>
        private static ExampleView View(long userID, long docID, RequestSource source = RequestSource.Web)
        {
            return new ExampleView { UserID = userID, DocID = docID, Source = source, PageUrl = "SubItems.aspx" };
        }

        private static IEnumerable<DataRow> Rows(ExampleView view)
        {
            return view.DataSource.Tables[view.DataMember].Rows.Cast<DataRow>();
        }

        #region jobs

        [Fact]
        public void BasePresenterUsesTheUsersSettings()
        {
            // User 2's stored settings supply the culture and a day-first date format.
            ExampleView view = View(2, 10);
            view.CompactMode = true;
            BaseViewPresenter presenter = new BaseViewPresenter(view);
            presenter.Init();
            presenter.LoadCulture();
            presenter.Load();
            Assert.Null(view.Error);
            Assert.Equal("de-DE", view.Culture);
            Assert.Equal("10.12.2026", presenter.GetDateString(new DateTime(2026, 12, 10)));
            Assert.Equal("compact", view.Mode);
            // Load reads CompactMode again on each call, so the second Load switches the view to
            // full.
            view.CompactMode = false;
            presenter.Load();
            Assert.Equal("full", view.Mode);
        }

        [Fact]
        public void SubItemsBindWithDefaultThenSavedColumns()
        {
            ExampleView view = View(1, 10, RequestSource.Office);
            SubItemViewPresenter presenter = new SubItemViewPresenter(view);
            presenter.Init();
            // There is no Init and no saved fields, so this first Load binds the user's default
            // columns.
            presenter.Load();
            // Tree mode keeps the stored parents: the first sub-item is a root, and the other two
            // hang under ID 101.
            Assert.Equal(new object[] { DBNull.Value, 101L, 101L }, Rows(view).Select(row => row["ParentID"]));
            Assert.Equal("ID", view.KeyFieldName);
            Assert.Equal("ParentID", view.ParentFieldName);
            Assert.Equal(new[] { "ID", "ParentID" }, view.HiddenColumns);
            Assert.Equal(new[] { "SUBJECT", "SENDER", "SENT_ON" }, view.ColumnWidths.Select(width => width.ColumnName));
            Assert.Equal(new[] { 18, 9 }, view.ColumnWidths.Take(2).Select(width => width.Width));
            // From Office, the link carries the view's PageUrl as RedirectUrl and ends in a CS of
            // 64 hex digits, the SHA-256 form that Checksum.Encode writes.
            Assert.Matches("^../Web/ViewItem.aspx\\?RedirectUrl=SubItems.aspx&D=102&CS=[0-9A-F]{64}$", presenter.GetNavigateUrl(102));

            // Saved fields now win over the defaults, and the Web source switches the link to a
            // custom-scheme form built from the user and document IDs.
            view.SavedFields = new List<SelectedField> { new SelectedField { FieldColumn = ColumnTypeEnum.SENDER, FieldName = "Sender" } };
            view.Source = RequestSource.Web;
            presenter.Load();
            Assert.Equal(new[] { "SENDER" }, view.ColumnWidths.Select(width => width.ColumnName));
            Assert.Equal(new object[] { "Dana Levi", "Omer Katz", "Archive" }, Rows(view).Select(row => row["SENDER"]));
            Assert.Equal("selrania://1/102", presenter.GetNavigateUrl(102));
        }

        [Theory]
        [InlineData(RequestSource.Web, "../Attachments/Download.aspx?accountID=1&documentID=10&attachmentID=1", "../Attachments/Download.aspx?accountID=1&documentID=10&attachmentID=2")]
        [InlineData(RequestSource.Office, "../Attachment.aspx?accountID=1&documentID=10&attachmentID=1&attachmentName=signature.png", "../Attachment.aspx?accountID=1&documentID=10&attachmentID=2&attachmentName=contract.docx")]
        public void AttachmentsNavigateByType(RequestSource source, string picture, string document)
        {
            ExampleView view = View(1, 10, source);
            AttachmentViewPresenter presenter = new AttachmentViewPresenter(view);
            presenter.Init();
            presenter.Load();
            // Pictures and documents get download links that depend on the source, with the name
            // added for Office. The next two rows keep their stored URL, and the fifth gives an
            // empty string.
            Assert.Equal(new[] { picture, document, "/srv/contracts/terms.pdf", "http://supplier-terms", "" }, Rows(view).Select(row => presenter.GetNavigateURL(row, (long)row["ID"], (string)row["Name"])));
        }

        [Fact]
        public void PreviewPagesActivitiesAndGivesSubject()
        {
            // Last activity 1 and count 1 give the heading and one activity, with the ampersand
            // HTML-encoded.
            Assert.Equal("<h1>Supply contract 2027</h1><p>2026-11-03 Reviewed by legal &amp; finance</p>", new ItemPreviewPresenter().BuildPreview(1, 10, 1, 1));
            string subject;
            Assert.EndsWith("Signed</p>", SubItemViewPresenter.GetDocPreview(1, 10, out subject));
            Assert.Equal("Supply contract 2027", subject);
        }

        [Fact]
        public void FieldChooserNamesAndSavesFields()
        {
            ExampleView view = View(2, 10);
            FieldChooserPresenter presenter = new FieldChooserPresenter(view);
            List<SelectedField> fields = presenter.GetSelectedFields();
            Assert.Equal(new[] { "Flags", "Subject" }, fields.Select(field => field.FieldName));
            presenter.SetSelectedFields(fields);
            // SetSelectedFields hands the view the same list object, not a copy.
            Assert.Same(fields, view.SavedFields);
        }

        #endregion

        #region rules and errors

        [Fact]
        public void BadIdsAndFailedHandshakeReachTheView()
        {
            ExampleView badDoc = View(1, 0), badUser = View(0, 10), good = View(1, 10);
            // Both IDs of 0 are expected to fail, and both reach the view only as the generic Bad
            // data message.
            new BaseViewPresenter(badDoc).Init();
            new BaseViewPresenter(badUser).Init();
            string dataFile = SelraNiaService.DataFile;
            // A missing store makes the handshake fail, and the message names that file. Restoring
            // the field in finally keeps the other tests on the real store.
            SelraNiaService.DataFile = "missing.xml";
            try
            {
                new BaseViewPresenter(good).Init();
            }
            finally
            {
                SelraNiaService.DataFile = dataFile;
            }
            Assert.Equal("Bad data", badDoc.Error.Message);
            Assert.Equal("Bad data", badUser.Error.Message);
            Assert.Contains("missing.xml", good.Error.Message);
        }

        [Fact]
        public void FlatModeAndOldDatesAreNormalized()
        {
            ExampleView view = View(1, 10);
            view.FlatMode = true;
            // Load works without Init here, and flat mode clears every ParentID.
            new SubItemViewPresenter(view).Load();
            Assert.All(Rows(view), row => Assert.True(row.IsNull("ParentID")));
            // The third row's sent date comes back null, which the test name calls normalizing an
            // old date.
            Assert.Equal(new[] { false, false, true }, Rows(view).Select(row => row.IsNull("SENT_ON")));
        }

        [Fact]
        public void ServerFaultsBecomeLogicExceptions()
        {
            ExampleView view = View(1, 99);
            // Document 99 makes the store's lookup throw a SOAP fault with code 2, which Load
            // turns into a LogicException on the view.
            new AttachmentViewPresenter(view).Load();
            Assert.Equal(2, Assert.IsType<LogicException>(view.Error).ErrorCode);
            Assert.Null(LogicExceptionHelper.ExtractLogicException(new Exception("other")));

            // BuildPreview throws instead, wrapping the fault in an Exception whose message names
            // the item. ExtractLogicException still finds code 2 inside, while a plain exception
            // gives null.
            Exception wrapped = Assert.Throws<Exception>(() => new ItemPreviewPresenter().BuildPreview(1, 99, 0, 2));
            Assert.Contains("item 99", wrapped.Message);
            Assert.Equal(2, LogicExceptionHelper.ExtractLogicException(wrapped).ErrorCode);
        }

        #endregion
    }
}
