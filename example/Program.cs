/*
 * Runs the presenters from the command line against a console view. ExampleView implements all
 * three view interfaces by keeping whatever the presenters set or call on it, and it prints errors
 * and bound rows. Main builds one view from the arguments and hands that same object to the field
 * chooser, then the sub-item presenter, then the attachment presenter, so each Load replaces the
 * DataSource and DataMember left by the one before. Failures land in view.Error, which Main checks
 * before it uses the data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;

using SelraNia.Common.Types;
using SelraNia.Web.Views.Common.Enums;
using SelraNia.Web.Views.Common.Interfaces;
using SelraNia.Web.Views.Presenters;

namespace SelraNia.Example
{
    /// <summary>
    /// plays a web page's part: keeps what the presenters hand it and prints it
    /// </summary>
    public class ExampleView : ISubItemView, IAttachmentView, IFieldChooserView
    {
        public long UserID { get; set; }
        public long DocID { get; set; }
        public RequestSource Source { get; set; }
        public bool CompactMode { get; set; }
        public bool FlatMode { get; set; }
        public string PageUrl { get; set; }
        public string Culture { get; set; }
        public string Mode { get; set; }
        public Exception Error { get; set; }
        /// <summary>
        /// Null until SaveSelectedColumns runs; a null from LoadSelectedColumns means the user has
        /// not chosen columns yet.
        /// </summary>
        public List<SelectedField> SavedFields { get; set; }
        public DataSet DataSource { get; set; }
        public string DataMember { get; set; }
        public string KeyFieldName { get; set; }
        public string ParentFieldName { get; set; }
        public List<string> HiddenColumns { get; set; }
        public List<ColumnWidth> ColumnWidths { get; set; }

        public void SetCulture(string cultureName)
        {
            this.Culture = cultureName;
        }

        public void PrepareViewForCompactMode()
        {
            this.Mode = "compact";
        }

        public void PrepareViewForFullMode()
        {
            this.Mode = "full";
        }

        public void SetViewMode(bool flatMode)
        {
            this.FlatMode = flatMode;
        }

        public void ShowError(Exception e)
        {
            this.Error = e;
            Console.WriteLine("error: " + e.Message);
        }

        public void BindDataToView()
        {
            // Needs DataSource and DataMember set first, as a presenter's Load sets them; the
            // table is looked up by that name.
            DataTable table = this.DataSource.Tables[this.DataMember];
            foreach (DataRow row in table.Rows)
            {
                // Cells are joined by a bar. With HiddenColumns null every column prints; with ID
                // and ParentID hidden, only the chosen field columns show.
                Console.WriteLine(string.Join(" | ", table.Columns.Cast<DataColumn>().Where(column => this.HiddenColumns == null || !this.HiddenColumns.Contains(column.ColumnName)).Select(column => row[column])));
            }
        }

        public List<SelectedField> LoadSelectedColumns()
        {
            return this.SavedFields;
        }

        public void SaveSelectedColumns(List<SelectedField> fields)
        {
            this.SavedFields = fields;
        }
    }

    public static class Program
    {
        /// <summary>
        /// usage: SelraNia.Example.exe userID docID Web|Office [flat] [compact]
        /// </summary>
        public static void Main(string[] args)
        {
            // Sends trace output, such as what Log.Error writes, to the console's error stream.
            Trace.Listeners.Add(new ConsoleTraceListener(true));
            // Arguments come in order: two numbers, then Web or Office as Enum.Parse matches them,
            // case-sensitively. The words flat and compact may appear anywhere.
            ExampleView view = new ExampleView
            {
                UserID = long.Parse(args[0]),
                DocID = long.Parse(args[1]),
                Source = (RequestSource)Enum.Parse(typeof(RequestSource), args[2]),
                FlatMode = args.Contains("flat"),
                CompactMode = args.Contains("compact"),
                PageUrl = "SubItems.aspx"
            };

            FieldChooserPresenter chooser = new FieldChooserPresenter(view);
            chooser.Init();
            // Presenters report failures through ShowError instead of throwing, so each stage
            // checks Error before going on.
            if (view.Error != null)
            {
                return;
            }
            List<SelectedField> fields = chooser.GetSelectedFields();
            Console.WriteLine("fields: " + string.Join(", ", fields.Select(field => field.FieldColumn + "=" + field.FieldName)));
            // Saving stores the list on the view, so the sub-item Load below binds these columns.
            chooser.SetSelectedFields(fields);

            SubItemViewPresenter subItems = new SubItemViewPresenter(view);
            subItems.Init();
            subItems.LoadCulture();
            subItems.Load();
            if (view.Error != null)
            {
                return;
            }
            Console.WriteLine("culture: {0}, mode: {1}, flat: {2}", view.Culture, view.Mode, view.FlatMode);
            // These are rows of the sub-item table just bound; its ID column holds long values.
            foreach (DataRow row in view.DataSource.Tables[view.DataMember].Rows)
            {
                Console.WriteLine("link: " + subItems.GetNavigateUrl((long)row["ID"]));
            }

            AttachmentViewPresenter attachments = new AttachmentViewPresenter(view);
            attachments.Init();
            attachments.Load();
            // Attachment Load has replaced the view's data, so these are attachment rows, each
            // with ID and Name.
            foreach (DataRow row in view.DataSource.Tables[view.DataMember].Rows)
            {
                Console.WriteLine("link: " + attachments.GetNavigateURL(row, (long)row["ID"], (string)row["Name"]));
            }

            string subject;
            // Asks for activities after ID 0, at most two of them.
            Console.WriteLine("preview: " + new ItemPreviewPresenter().BuildPreview(view.UserID, view.DocID, 0, 2));
            Console.WriteLine("full preview: " + SubItemViewPresenter.GetDocPreview(view.UserID, view.DocID, out subject));
            Console.WriteLine("subject: " + subject);
            // Formatted with the user's stored date format.
            Console.WriteLine("date: " + subItems.GetDateString(new DateTime(2026, 12, 10)));
        }
    }
}
