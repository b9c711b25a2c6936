// Stand-in for the SelraNia server and its web-service proxy: each answer is computed from the store, SelraNiaServer.xml.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Linq;

using SelraNia.Common.ServerAvailability;
using SelraNia.Common.Types;
using SelraNia.Web.Views.Common.Enums;

namespace SelraNia.Server
{
    public class SelraNiaService
    {
        /// <summary>
        /// the store, read on each call
        /// </summary>
        public static string DataFile = Path.Combine(Path.GetDirectoryName(typeof(SelraNiaService).Assembly.Location), "SelraNiaServer.xml");

        #region calls

        public ServerResponse Handshake(RequestSource source)
        {
            try
            {
                XElement.Load(DataFile);
                return new ServerResponse { Status = ResponseStatus.Succeeded };
            }
            catch (Exception e)
            {
                return new ServerResponse { Status = ResponseStatus.ServerUnavailable, Message = e.Message };
            }
        }

        public string GetUserSetting(long userID, string name)
        {
            return (string)User(userID).Attribute(name);
        }

        public DataTable GetDocSubItems(long userID, long docID, bool flatMode, List<SelectedField> selectedFields, out List<string> hiddenColumns, out List<ColumnWidth> columnWidths)
        {
            DataTable table = new DataTable("SubItems");
            table.Columns.Add("ID", typeof(long));
            table.Columns.Add("ParentID", typeof(long));
            foreach (SelectedField field in selectedFields)
            {
                table.Columns.Add(field.FieldColumn.ToString(), field.FieldColumn == ColumnTypeEnum.SENT_ON ? typeof(DateTime) : typeof(string));
            }
            Fill(table, Doc(userID, docID).Elements("SubItem"));
            if (flatMode)
            {
                foreach (DataRow row in table.Rows)
                {
                    row["ParentID"] = DBNull.Value;
                }
            }

            hiddenColumns = new List<string> { "ID", "ParentID" };
            columnWidths = selectedFields.Select(field => new ColumnWidth
            {
                ColumnName = field.FieldColumn.ToString(),
                Width = table.Rows.Cast<DataRow>().Select(row => row[field.FieldColumn.ToString()].ToString().Length).Concat(new[] { field.FieldName.Length }).Max()
            }).ToList();
            return table;
        }

        public List<SelectedField> GetDefaultColumns(long userID)
        {
            return User(userID).Elements("Column").Select(column => new SelectedField
            {
                FieldColumn = (ColumnTypeEnum)Enum.Parse(typeof(ColumnTypeEnum), (string)column.Attribute("FieldColumn")),
                FieldName = (string)column.Attribute("FieldName")
            }).ToList();
        }

        public string GetDocPreview(long userID, long docID, long lastActivityID, int activityCount, out string subject)
        {
            XElement doc = Doc(userID, docID);
            subject = (string)doc.Attribute("Subject");
            StringBuilder html = new StringBuilder("<h1>" + WebUtility.HtmlEncode(subject) + "</h1>");
            foreach (XElement activity in doc.Elements("Activity").Where(activity => (long)activity.Attribute("ID") > lastActivityID).OrderBy(activity => (long)activity.Attribute("ID")).Take(activityCount))
            {
                html.Append("<p>" + WebUtility.HtmlEncode((string)activity.Attribute("Date") + " " + (string)activity.Attribute("Text")) + "</p>");
            }
            return html.ToString();
        }

        public DataSet GetDocAttachments(long userID, long docID)
        {
            DataTable table = new DataTable("Attachments");
            table.Columns.Add("ID", typeof(long));
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("AttachmentType", typeof(int));
            table.Columns.Add("URL", typeof(string));
            table.Columns.Add("AttachedOn", typeof(DateTime));
            DataSet data = new DataSet();
            data.Tables.Add(Fill(table, Doc(userID, docID).Elements("Attachment")));
            return data;
        }

        #endregion

        #region store

        private static XElement User(long userID)
        {
            return Find(XElement.Load(DataFile), "User", userID, 1);
        }

        private static XElement Doc(long userID, long docID)
        {
            return Find(User(userID).Parent, "Doc", docID, 2);
        }

        /// <summary>
        /// the element with the ID, else the server's fault with the error code
        /// </summary>
        private static XElement Find(XElement parent, string name, long id, int errorCode)
        {
            XElement element = parent.Elements(name).FirstOrDefault(candidate => (long)candidate.Attribute("ID") == id);
            if (element == null)
            {
                XmlDocument detail = new XmlDocument();
                detail.LoadXml("<detail><ErrorCode>" + errorCode + "</ErrorCode></detail>");
                throw new SoapException(name + " " + id + " is unknown", SoapException.ServerFaultCode, String.Empty, detail.DocumentElement);
            }
            return element;
        }

        /// <summary>
        /// a row per element, each column from the attribute of its name
        /// </summary>
        private static DataTable Fill(DataTable table, IEnumerable<XElement> elements)
        {
            foreach (XElement element in elements)
            {
                DataRow row = table.NewRow();
                foreach (DataColumn column in table.Columns)
                {
                    row[column] = (object)(string)element.Attribute(column.ColumnName) ?? DBNull.Value;
                }
                table.Rows.Add(row);
            }
            return table;
        }

        #endregion
    }
}
