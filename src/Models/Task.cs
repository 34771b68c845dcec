/*
 * Turns an Outlook task item into an activity record, then into XML "tables" documents with a
 * ptickler row and, optionally, a pticklercontacts table. The constructor reads what it needs from
 * the COM TaskItem: dates, flags, subject, bodies, recipients, attachments, the MAPI message id
 * and two user properties. It then releases the item, so later calls work only from the stored
 * properties. The CreateActivityXml overloads build insert rows marked with icomkey -1, and
 * CreateUpdateTaskXml builds a shorter row for an existing icomkey. SetImportedStatus reopens the
 * item by EntryId to write AddedToIxtafen and Icomkey back to Outlook.
 */
using Microsoft.Office.Interop.Outlook;
using ZennoRel.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using System.Xml.XPath;

namespace ZennoRel.Models
{
    /// <summary>
    /// Settings decides whether the Outlook user properties are read in the constructor and written
    /// by SetImportedStatus.
    /// </summary>
    public class Task : IActivity
    {
        public string EntryId { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public DateTime? ItemUtcStartDate { get; set; }
        public bool Important { get; set; }
        public bool Complete { get; set; }
        public string Subject { get; set; }
        public string HtmlBody { get; set; }
        public string Body { get; set; }
        public string SenderAddress { get; set; }
        public List<string> ToAddresses { get; set; }
        public List<string> CcAddresses { get; set; }
        public List<string> BccAddresses { get; set; }
        /// <summary>
        /// Each entry pairs a lowercased, trimmed address with the recipient's name. The
        /// constructor appends one empty pair after the recipient pairs.
        /// </summary>
        public List<string[]> DisplayNames { get; set; }
        public DataTable Attachments { get; set; }
        /// <summary>
        /// Keys are "FileName:Index", for example "report.pdf:2". Two attachments with the same
        /// file name still get distinct keys, because Dictionary.Add throws on a duplicate key.
        /// </summary>
        public Dictionary<string, byte[]> AttachmentBytes { get; set; }
        /// <summary>
        /// AddedToIxtafen and Icomkey mirror the Outlook user properties of the same names. They
        /// are read in the constructor and written back by SetImportedStatus.
        /// </summary>
        public bool AddedToIxtafen { get; set; }
        public double Icomkey { get; set; }
        public string InternetMessageId { get; set; }
        private Settings settings { get; }

        /// <summary>
        /// Sentinel compared with the task's StartDate and DueDate to detect a date that is not
        /// set.
        /// </summary>
        private readonly DateTime nullDateTime = new DateTime(4501, 1, 1, 0, 0, 0);

        /// <summary>
        /// Releases taskItem before returning, so the caller should not use that item afterwards.
        /// Each attachment and recipient is also released after it is read.
        /// </summary>
        public Task(TaskItem taskItem, ApiClient apiClient, Settings set)
        {
            this.settings = set;
            EntryId = taskItem.EntryID;
            // With neither date set, both fall back to today. With only one date set, the
            // activity becomes a single day on that date.
            if (taskItem.StartDate == nullDateTime && taskItem.DueDate == nullDateTime)
            {
                StartDate = DateTime.Today;
                EndDate = DateTime.Today;
            }
            else if (taskItem.StartDate == nullDateTime)
            {
                StartDate = taskItem.DueDate;
                EndDate = taskItem.DueDate;
            }
            else
            {
                StartDate = taskItem.StartDate;
                EndDate = taskItem.DueDate == nullDateTime ? taskItem.StartDate : taskItem.DueDate;
            }
            // Uses the raw Outlook StartDate, not the fallback chosen above. With no start date
            // set, this converts the sentinel value itself.
            ItemUtcStartDate = taskItem.StartDate.ToUniversalTime();
            // Only high importance counts. Normal and low both give false.
            Important = taskItem.Importance == OlImportance.olImportanceHigh;
            Complete = taskItem.Complete;
            Subject = taskItem.Subject;
            HtmlBody = Utilities.GetTaskItemBody(taskItem);
            Body = taskItem.Body;
            SenderAddress = "";
            PopulateAddresses(taskItem);
            // Must come after PopulateAddresses, which replaces DisplayNames with a new list.
            // Added earlier, this pair would be lost.
            DisplayNames.Add(new string[2] { "", "" });
            var accessor = taskItem.PropertyAccessor;
            // PR_INTERNET_MESSAGE_ID read through MAPI; a task without it keeps an empty id. The
            // accessor is released straight away so no COM reference outlives this call.
            try
            {
                InternetMessageId = accessor.GetProperty("http://schemas.microsoft.com/mapi/proptag/0x1035001E").ToString();
            }
            catch (System.Exception)
            {
                InternetMessageId = string.Empty;
            }
            finally
            {
                Marshal.ReleaseComObject(accessor);
            }
            // The DataTable comes from Utilities. The loop below separately collects the raw bytes
            // of each attachment.
            Attachments = Utilities.GetAttachments(taskItem.Attachments, apiClient);
            AttachmentBytes = new Dictionary<string, byte[]>();
            foreach (Attachment attachment in taskItem.Attachments)
            {
                // OLE attachments get no bytes entry, but they are still released before skipping.
                if (attachment.Type == OlAttachmentType.olOLE)
                {
                    Marshal.ReleaseComObject(attachment);
                    continue;
                }
                AttachmentBytes.Add(attachment.FileName + ":" + attachment.Index.ToString(), Utilities.GetAttachmentBytes(attachment));
                Marshal.ReleaseComObject(attachment);
            }
            // When custom fields are disabled, AddedToIxtafen stays false and Icomkey stays 0.
            if (!settings.DisableCustomFields)
            {
                var icomPropName = "AddedToIxtafen";
                var icomProp = taskItem.UserProperties.Find(icomPropName);
                // The property value is read as Outlook stores it. A missing property gives false.
                AddedToIxtafen = icomProp != null && icomProp.Value;
                icomPropName = "icomkey";
                icomProp = taskItem.UserProperties.Find(icomPropName);
                // A missing icomkey property leaves the value at 0.
                Icomkey = icomProp == null ? 0 : icomProp.Value;
            }
            Marshal.ReleaseComObject(taskItem);
        }

        /// <summary>
        /// Builds a ptickler row plus a pticklercontacts table from the contact rows that have
        /// chkAttach set and the primary row. The primary contact's keys and name go on the
        /// activity row.
        /// </summary>
        public XElement CreateActivityXml(DataTable dtContacts, ApiClient apiClient)
        {
            // Keeps the rows ticked to attach plus the primary row. Field<bool> throws if either
            // column holds DBNull.
            var rows = dtContacts.AsEnumerable().Where(a => a.Field<bool>("chkAttach") || a.Field<bool>("rdoPrimary")).ToList();
            // Every selected row starts with lprimary "0". The primary's flag is switched to "1"
            // further down.
            XElement xContacts = new XElement("pticklercontacts",
                from m in rows
                select
                    new XElement("row",
                        new XElement("icomkey", "-1"),
                        new XElement("iconkey", m.Field<int>("iconkey").ToString(CultureInfo.InvariantCulture)),
                        new XElement("ccontact", m.Field<string>("Name")),
                        new XElement("lprimary", "0")
                    )
            );
            int ibuskey = 0;
            int iconkey = 0;
            string ccontact = string.Empty;
            // With no selected rows, ibuskey and iconkey stay 0, ccontact stays empty and
            // pticklercontacts is an empty element.
            if (rows.Any())
            {
                // First throws if no row has rdoPrimary set.
                DataRow row = dtContacts.AsEnumerable().First(r => r.Field<bool>("rdoPrimary"));
                iconkey = Convert.ToInt32(row["iconkey"]);
                ibuskey = Convert.ToInt32(row["ibuskey"]);
                // This finds the XML row by iconkey text.
                string xpath = $"//iconkey[text()='{iconkey}']/..";
                // XPathSelectElement returns the first match. If two selected rows share the
                // primary's iconkey, only the first one is marked primary and supplies ccontact.
                xContacts.XPathSelectElement($"{xpath}/lprimary").Value = "1";
                ccontact = xContacts.XPathSelectElement($"{xpath}/ccontact").Value;
            }

            // Booleans are written as lowercase "true"/"false", and dates as yyyy-MM-dd. cnoteudf3
            // holds at most the first 180 characters of the subject. ditemutcstartdate goes down
            // to milliseconds, in the form HH:mm:ss:fff.
            var xDoc = new XElement("tables",
                 new XElement("ptickler",
                    new XElement("row",
                        new XElement("icomkey", "-1"),
                        new XElement("ibuskey", ibuskey.ToString(CultureInfo.InvariantCulture)),
                        new XElement("crep", apiClient.Username),
                        new XElement("cactivity", "Task"),
                        new XElement("cproduct"),
                        new XElement("lclosed", Complete.ToString().ToLower()),
                        new XElement("dcomment", string.Format("{0:yyyy-MM-dd}", StartDate)),
                        new XElement("lbill", "false"),
                        new XElement("ybill", "0"),
                        new XElement("ctime", ""),
                        new XElement("campm", ""),
                        new XElement("denddate", string.Format("{0:yyyy-MM-dd}", EndDate)),
                        new XElement("cendtime", ""),
                        new XElement("cendampm", ""),
                        new XElement("ditemutcstartdate", string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss:fff}", ItemUtcStartDate)),
                        new XElement("lhot", Important.ToString().ToLower()),
                        new XElement("ccontact", ccontact),
                        new XElement("iconkey", iconkey.ToString(CultureInfo.InvariantCulture)),
                        new XElement("cnoteudf3", string.IsNullOrEmpty(Subject) ? string.Empty : Subject.Substring(0, Math.Min(Subject.Length, 180))),
                        new XElement("denterdate", string.Format("{0:yyyy-MM-d}", DateTime.Today)),
                        new XElement("mcomment", Utilities.CleanBody(HtmlBody, true)),
                        new XElement("cemailid", InternetMessageId),
                        new XElement("dcreated", string.Format("{0:yyyy-MM-dd}", DateTime.Today))
                )));
            // dclosed is added only for completed tasks and is taken from EndDate.
            if (Complete)
            {
                xDoc.Element("ptickler").Element("row").Add(new XElement("dclosed", string.Format("{0:yyyy-MM-d}", EndDate)));
            }
            // With the scope "Global", the row carries neither cprivacyscope nor cteamname.
            if (apiClient.ActivityPrivacyScope != "Global")
            {
                xDoc.Element("ptickler").Element("row").Add(
                    new XElement("cprivacyscope", apiClient.ActivityPrivacyScope),
                    new XElement("cteamname", apiClient.TeamName)
                );
            }
            // Places pticklercontacts as the sibling directly after ptickler inside tables.
            xDoc.Element("ptickler")?.AddAfterSelf(xContacts);
            return xDoc;
        }

        /// <summary>
        /// Builds a row for a known business key with no contacts. ccontact and iconkey are empty,
        /// there is no pticklercontacts table, and ditemutcstartdate is written only to the minute.
        /// </summary>
        public XElement CreateActivityXml(int ibuskey, ApiClient apiClient)
        {
            var xDoc = new XElement("tables",
                 new XElement("ptickler",
                    new XElement("row",
                        new XElement("icomkey", "-1"),
                        new XElement("ibuskey", ibuskey.ToString(CultureInfo.InvariantCulture)),
                        new XElement("crep", apiClient.Username),
                        new XElement("cactivity", "Task"),
                        new XElement("cproduct"),
                        new XElement("lclosed", Complete.ToString().ToLower()),
                        new XElement("dcomment", string.Format("{0:yyyy-MM-dd}", StartDate)),
                        new XElement("lbill", "false"),
                        new XElement("ybill", "0"),
                        new XElement("ctime", ""),
                        new XElement("campm", ""),
                        new XElement("denddate", string.Format("{0:yyyy-MM-dd}", EndDate)),
                        new XElement("cendtime", ""),
                        new XElement("cendampm", ""),
                        new XElement("ditemutcstartdate", string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm}", ItemUtcStartDate)),
                        new XElement("lhot", Important.ToString().ToLower()),
                        new XElement("ccontact", string.Empty),
                        new XElement("iconkey", string.Empty),
                        new XElement("cnoteudf3", string.IsNullOrEmpty(Subject) ? string.Empty : Subject.Substring(0, Math.Min(Subject.Length, 180))),
                        new XElement("denterdate", string.Format("{0:yyyy-MM-d}", DateTime.Today)),
                        new XElement("mcomment", Utilities.CleanBody(HtmlBody, true)),
                        new XElement("cemailid", InternetMessageId),
                        new XElement("dcreated", string.Format("{0:yyyy-MM-dd}", DateTime.Today))
                )));
            if (Complete)
            {
                xDoc.Element("ptickler").Element("row").Add(new XElement("dclosed", string.Format("{0:yyyy-MM-d}", EndDate)));
            }
            if (apiClient.ActivityPrivacyScope != "Global")
            {
                xDoc.Element("ptickler").Element("row").Add(
                    new XElement("cprivacyscope", apiClient.ActivityPrivacyScope),
                    new XElement("cteamname", apiClient.TeamName)
                );
            }
            return xDoc;
        }

        /// <summary>
        /// Uses only the arguments, not instance state. icomkey names the existing row to update. A
        /// null body gives an empty mcomment, and a 200-character subject keeps its first 180
        /// characters.
        /// </summary>
        public static XElement CreateUpdateTaskXml(string icomkey, DateTime startDate, DateTime endDate, string body, string subject)
        {
            var xDoc = new XElement("tables",
                 new XElement("ptickler",
                    new XElement("row",
                        new XElement("icomkey", icomkey),
                        new XElement("dcomment", string.Format("{0:yyyy-MM-dd}", startDate)),
                        new XElement("denddate", string.Format("{0:yyyy-MM-dd}", endDate)),
                        new XElement("mcomment", body != null ? Utilities.CleanBody(body, true) : string.Empty),
                        new XElement("cnoteudf3", string.IsNullOrEmpty(subject) ? string.Empty : subject.Substring(0, Math.Min(subject.Length, 180)))
                )));
            return xDoc;
        }

        /// <summary>
        /// Rebuilds all four lists from scratch. Each recipient is either skipped or filed under
        /// To, Cc or Bcc, and its COM object is released on every path.
        /// </summary>
        private void PopulateAddresses(TaskItem taskItem)
        {
            ToAddresses = new List<string>();
            CcAddresses = new List<string>();
            BccAddresses = new List<string>();
            DisplayNames = new List<string[]>();

            foreach (Recipient recipient in taskItem.Recipients)
            {
                // Distribution lists of Exchange type are dropped entirely rather than expanded
                // into members.
                if (recipient.AddressEntry.Type.ToUpper() == "EX" && (recipient.AddressEntry.AddressEntryUserType == OlAddressEntryUserType.olExchangeDistributionListAddressEntry || recipient.AddressEntry.AddressEntryUserType == OlAddressEntryUserType.olOutlookDistributionListAddressEntry))
                {
                    Marshal.ReleaseComObject(recipient);
                    continue;
                }
                string addr = string.Empty;
                // Contact entries of Exchange type are resolved through a new Recipient created
                // from their Address. If that throws, addr stays empty and the recipient is
                // dropped below.
                if (recipient.AddressEntry.Type.ToUpper() == "EX" && recipient.AddressEntry.AddressEntryUserType == OlAddressEntryUserType.olOutlookContactAddressEntry)
                {
                    var nameSpace = taskItem.Application.GetNamespace("MAPI");
                    if (nameSpace != null)
                    {
                        Recipient contactRecipient = null;

                        try
                        {
                            // Resolve the recipient for contacts with SMTP addresses.
                            contactRecipient = nameSpace.CreateRecipient(recipient.Address);
                            addr = Utilities.GetSmtpAddress(contactRecipient);
                        }
                        catch (System.Exception)
                        {
                            addr = string.Empty;
                        }
                        finally
                        {
                            if (contactRecipient != null)
                                Marshal.ReleaseComObject(contactRecipient);

                            Marshal.ReleaseComObject(nameSpace);
                        }
                    }
                }
                else
                {
                    addr = Utilities.GetSmtpAddress(recipient);
                }
                // A recipient whose SMTP address cannot be found is left out of every list.
                if (string.IsNullOrEmpty(addr))
                {
                    Marshal.ReleaseComObject(recipient);
                    continue;
                }
                // A Type other than To, Cc or Bcc matches no case, so the recipient is only
                // released.
                switch (recipient.Type)
                {
                    case (int)OlMailRecipientType.olTo:
                        ToAddresses.Add(addr.ToLower().Trim());
                        DisplayNames.Add(new string[2] { addr.ToLower().Trim(), recipient.Name });
                        break;

                    case (int)OlMailRecipientType.olCC:
                        CcAddresses.Add(addr.ToLower().Trim());
                        DisplayNames.Add(new string[2] { addr.ToLower().Trim(), recipient.Name });
                        break;

                    case (int)OlMailRecipientType.olBCC:
                        BccAddresses.Add(addr.ToLower().Trim());
                        DisplayNames.Add(new string[2] { addr.ToLower().Trim(), recipient.Name });
                        break;
                }
                Marshal.ReleaseComObject(recipient);
            }
        }

        /// <summary>
        /// Reopens the task by EntryId because the constructor released the original item. Does
        /// nothing when custom fields are disabled.
        /// </summary>
        public void SetImportedStatus(_Application outlookApp)
        {
            if (settings.DisableCustomFields) return;
            var nameSpace = outlookApp.GetNamespace("MAPI");
            TaskItem taskItem = (TaskItem)nameSpace.GetItemFromID(EntryId);
            // If no item comes back, only the namespace is released before returning.
            if (taskItem == null)
            {
                Marshal.ReleaseComObject(nameSpace);
                return;
            }

            UserProperty icomProp = null;
            UserProperty icomkey = null;

            try
            {
                var icomPropName = "AddedToIxtafen";
                // Finds the yes/no property, or creates it if it is missing.
                icomProp = taskItem.UserProperties.Find(icomPropName) ??
                           taskItem.UserProperties.Add(icomPropName, OlUserPropertyType.olYesNo);
                Utilities.SuppressPrint(icomProp);
                icomProp.Value = AddedToIxtafen;
                icomPropName = "icomkey";
                icomkey = taskItem.UserProperties.Find(icomPropName);
                // icomkey is created or written only when AddedToIxtafen is true. Otherwise an
                // existing icomkey keeps its old value.
                if (AddedToIxtafen)
                {
                    if (icomkey == null)
                        icomkey = taskItem.UserProperties.Add(icomPropName, OlUserPropertyType.olNumber);
                    Utilities.SuppressPrint(icomkey);
                    icomkey.Value = Icomkey;
                }

                // Property changes persist only once Save succeeds.
                taskItem.Save();
            }
            catch (System.UnauthorizedAccessException)
            {
                // On access denied, returns without saving, though the finally block still
                // releases all COM objects. Other exceptions propagate after that cleanup.
                return;
            }
            finally
            {
                if (icomProp != null)
                    Marshal.ReleaseComObject(icomProp);
                if (icomkey != null)
                    Marshal.ReleaseComObject(icomkey);
                Marshal.ReleaseComObject(taskItem);
                Marshal.ReleaseComObject(nameSpace);
            }
        }
    }
}
