/*
 * Loads one stored Outlook add-in job through the API client in the constructor, copies its
 * columns into private fields, then turns it into Outlook items: it can fill an open mail, make a
 * BCC-only mail, create an appointment or a task, merge a Word document, or, in Run, send one mail
 * per contact in the job's contact XML. Attachments are fetched as blobs and written to a temp
 * images folder under cleaned file names that are checked to stay inside it. They are attached and
 * then deleted; PDFs may first be stamped with per-contact watermark text into an
 * images\watermarks subfolder. Subjects and bodies are HTML-decoded, img style sizes are copied
 * into attributes, and {element} tokens are replaced from each contact. Other members only make
 * sense when the constructor found the job, as JobGuidExists reports.
 */
using ZennoRel.Common;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Xml.Linq;
using Font = iTextSharp.text.Font;
using Rectangle = iTextSharp.text.Rectangle;
using ApiClient = ZennoRel.Common.ApiClient;
using Utilities = ZennoRel.Common.Utilities;
using Outlook = Microsoft.Office.Interop.Outlook;
using Word = Microsoft.Office.Interop.Word;

namespace ZennoRel.Models
{
    /// <summary>
    /// Runs an email template, creating emails, calendar items, and tasks as necessary
    /// </summary>
    public class EmailTemplateRun
    {
        /// <summary>
        /// Contains the job GUID for this Email Template Run.
        /// </summary>
        private string _jobGuid;

        /// <summary>
        /// Contains the Api Client for this Email Template Run.
        /// </summary>
        private ApiClient _apiClient;

        // The values being used from Outlook_AddIn_Job
        private int _detailFormKey;
        private string _subject;
        private string _body;
        /// <summary>
        /// XML whose child elements are contacts; each contact's child elements are field values
        /// whose names also serve as {name} tokens in the subject, body and watermark text.
        /// </summary>
        private string _contactXml;
        private string _cc;
        private string _bcc;
        private bool _importance;
        /// <summary>
        /// Semicolon-separated numeric attachment keys shared by every mail the job produces.
        /// </summary>
        private string _attachmentKeys;
        private bool _addActivity;
        /// <summary>
        /// Compared with the current Exchange user's primary address to decide whether mail is sent
        /// on behalf of this address.
        /// </summary>
        private string _fromEmailAddress;
        /// <summary>
        /// Null unless the job has non-empty watermark text; AddAttachments uses it to stamp PDF
        /// attachments.
        /// </summary>
        private Watermark _watermark;
        /// <summary>
        /// When true, Run collects the pcontact.iconkey of each sent contact and reports them at
        /// the end; _mailingType and _mailingDateSent are set only in that case.
        /// </summary>
        private bool _mailTracking;
        private string _mailingType;
        private DateTime _mailingDateSent;
        private string _location;
        /// <summary>
        /// Null when the job has no start date, in which case the appointment or task start is left
        /// unset.
        /// </summary>
        private DateTime? _startDate;
        private DateTime? _endDate;
        private string _to;
        private string _mergeDocCategory;
        private string _mergeDocName;

        /// <summary>
        /// The parent application object.
        /// </summary>
        private AddinModule _parentApplication;

        /// <summary>
        /// Gets whether the given Job Guid exists.
        /// </summary>
        public bool JobGuidExists { get; private set; }

        /// <summary>
        /// Get the count of how many sent emails there were.
        /// </summary>
        public int SentCount { get; private set; }

        /// <summary>
        /// Get the count of how many activities were added.
        /// </summary>
        public int ActivityCount { get; private set; }

        /// <summary>
        /// Get the count of how many errors there were.
        /// </summary>
        public int ErrorCount { get; private set; }

        /// <summary>
        /// Get the errors data table.
        /// </summary>
        public DataTable ErrorsDataTable { get; private set; }

        /// <summary>
        /// Loads the job row for the GUID and copies its columns into fields, turning DBNull into
        /// empty strings, -1 or null. When no row comes back it sets JobGuidExists to false and
        /// stops, leaving every field at its default (strings null, flags false), so JobGuidExists
        /// must be checked before any other member is used.
        /// </summary>
        public EmailTemplateRun(AddinModule parentApplication, ApiClient apiClient, string jobGuid)
        {
            _jobGuid = jobGuid;
            _parentApplication = parentApplication;
            _apiClient = apiClient;

            // Retrieve the Outlook_AddIn_Job
            DataSet dsJob = _apiClient.GetOutlookAddInJob(_jobGuid);

            if (dsJob.Tables[0].Rows.Count == 0)
            {
                JobGuidExists = false;
                return;
            }

            // Only the first row of the first table is read; any further rows are ignored.
            JobGuidExists = true;

            // Populating this object with the Outlook_AddIn_Job values
            _detailFormKey = dsJob.Tables[0].Rows[0]["DetailFormKey"] == DBNull.Value
                ? -1
                : Convert.ToInt32(dsJob.Tables[0].Rows[0]["DetailFormKey"]);
            _subject = dsJob.Tables[0].Rows[0]["Subject"] == DBNull.Value
                ? string.Empty
                : dsJob.Tables[0].Rows[0]["Subject"].ToString();
            _body = dsJob.Tables[0].Rows[0]["Body"] == DBNull.Value
                ? string.Empty
                : dsJob.Tables[0].Rows[0]["Body"].ToString();
            _contactXml = dsJob.Tables[0].Rows[0]["ContactXml"] == DBNull.Value
                ? string.Empty
                : dsJob.Tables[0].Rows[0]["ContactXml"].ToString();
            _to = dsJob.Tables[0].Rows[0]["To"] == DBNull.Value
                ? string.Empty
                : dsJob.Tables[0].Rows[0]["To"].ToString();
            _cc = dsJob.Tables[0].Rows[0]["Cc"] == DBNull.Value
                ? string.Empty
                : dsJob.Tables[0].Rows[0]["Cc"].ToString();
            _bcc = dsJob.Tables[0].Rows[0]["Bcc"] == DBNull.Value
                ? string.Empty
                : dsJob.Tables[0].Rows[0]["Bcc"].ToString();
            // Importance is converted without a DBNull check, so the column must hold a value.
            _importance = Convert.ToBoolean(dsJob.Tables[0].Rows[0]["Importance"]);
            _attachmentKeys = dsJob.Tables[0].Rows[0]["AttachmentKeys"] == DBNull.Value
                ? string.Empty
                : dsJob.Tables[0].Rows[0]["AttachmentKeys"].ToString();
            // A DBNull AddActivity counts as false.
            _addActivity = dsJob.Tables[0].Rows[0]["AddActivity"] != DBNull.Value &&
            Convert.ToBoolean(dsJob.Tables[0].Rows[0]["AddActivity"]);
            _fromEmailAddress = dsJob.Tables[0].Rows[0]["FromEmailAddress"] == DBNull.Value
                                ? string.Empty
                                : dsJob.Tables[0].Rows[0]["FromEmailAddress"].ToString();

            // The watermark is built only when WatermarkText is present and non-empty. The other
            // watermark columns are then read without DBNull checks, and the position flags go
            // through ToString, so each must read as True or False.
            if (dsJob.Tables[0].Rows[0]["WatermarkText"] != DBNull.Value && !string.IsNullOrEmpty(dsJob.Tables[0].Rows[0]["WatermarkText"].ToString()))
            {
                // There is a watermark on this
                string text = dsJob.Tables[0].Rows[0]["WatermarkText"].ToString();
                string font = dsJob.Tables[0].Rows[0]["WatermarkFont"].ToString();
                int fontSize = Convert.ToInt32(dsJob.Tables[0].Rows[0]["WatermarkFontSize"]);
                int opacity = Convert.ToInt32(dsJob.Tables[0].Rows[0]["WatermarkOpacity"]);
                string color = dsJob.Tables[0].Rows[0]["WatermarkColor"].ToString();
                bool positionTop = Convert.ToBoolean(dsJob.Tables[0].Rows[0]["WatermarkPositionTop"].ToString());
                bool positionBottom = Convert.ToBoolean(dsJob.Tables[0].Rows[0]["WatermarkPositionBottom"].ToString());
                bool positionCenter = Convert.ToBoolean(dsJob.Tables[0].Rows[0]["WatermarkPositionCenter"].ToString());
                bool positionDiagonal = Convert.ToBoolean(dsJob.Tables[0].Rows[0]["WatermarkPositionDiagonal"].ToString());

                _watermark = new Watermark(text, font, fontSize, opacity, color, positionTop, positionBottom,
                                           positionCenter, positionDiagonal);
            }

            _mailTracking = false;
            // Mailing type and date are read only when tracking is on; otherwise _mailingType
            // stays null, which the error report in Run tolerates.
            if (dsJob.Tables[0].Rows[0]["MailTracking"] != DBNull.Value && Convert.ToBoolean(dsJob.Tables[0].Rows[0]["MailTracking"]))
            {
                _mailTracking = true;
                _mailingType = dsJob.Tables[0].Rows[0]["MailingType"].ToString();
                _mailingDateSent = Convert.ToDateTime(dsJob.Tables[0].Rows[0]["MailingDateSent"]);
            }

            _location = dsJob.Tables[0].Rows[0]["Location"] == DBNull.Value
                ? string.Empty
                : dsJob.Tables[0].Rows[0]["Location"].ToString();
            // The null test is on StartDate while the value comes from StartDateNoTimeZone; when
            // StartDate is DBNull the field stays null. The end date follows the same pattern.
            if (dsJob.Tables[0].Rows[0]["StartDate"] != DBNull.Value)
            {
                _startDate = Convert.ToDateTime(dsJob.Tables[0].Rows[0]["StartDateNoTimeZone"]);
            }
            if (dsJob.Tables[0].Rows[0]["EndDate"] != DBNull.Value)
            {
                _endDate = Convert.ToDateTime(dsJob.Tables[0].Rows[0]["EndDateNoTimeZone"]);
            }
            _mergeDocCategory = dsJob.Tables[0].Rows[0]["MergeDocCategory"] == DBNull.Value
                ? string.Empty
                : dsJob.Tables[0].Rows[0]["MergeDocCategory"].ToString();
            _mergeDocName = dsJob.Tables[0].Rows[0]["MergeDocName"] == DBNull.Value
                ? string.Empty
                : dsJob.Tables[0].Rows[0]["MergeDocName"].ToString();
        }

        /// <summary>
        /// Opens the email template in Outlook.
        /// </summary>
        /// <param name="mailItem"></param>
        public void OpenInOutlook(Outlook.MailItem mailItem)
        {
            // Fills the given mail with the raw template. Tokens are not replaced, no watermark is
            // applied, and To, CC and BCC come straight from the job.
            mailItem.Subject = HttpUtility.HtmlDecode(_subject);
            mailItem.HTMLBody = ReformatImages(HttpUtility.HtmlDecode(_body));
            mailItem.Importance = _importance ? Outlook.OlImportance.olImportanceHigh : Outlook.OlImportance.olImportanceNormal;
            mailItem.To = _to;
            mailItem.CC = _cc;
            mailItem.BCC = _bcc;

            // Empty keys from a trailing or doubled ';' are skipped by GetAttachments. Each file
            // is attached at position 1 under its cleaned file name, and the temp copies are
            // removed only after all attachments have been added.
            List<string> attachmentKeys = _attachmentKeys.Split(';').ToList(); // Split the attachments
            List<KeyValuePair<string, string>> attachments = GetAttachments(attachmentKeys.ToList());
            foreach (KeyValuePair<string, string> attachment in attachments)
            {
                mailItem.Attachments.Add(attachment.Key, Outlook.OlAttachmentType.olByValue, 1, attachment.Value);
            }
            DeleteAttachments(attachments);
        }

        /// <summary>
        /// Clears the subject, plain body and To, and sets only the job's BCC list, leaving a blank
        /// mail addressed to the BCC recipients.
        /// </summary>
        public void MailMergeBcc(Outlook.MailItem mailItem)
        {
            mailItem.Subject = "";
            mailItem.Body = "";
            mailItem.To = "";
            mailItem.BCC = _bcc;
        }

        /// <summary>
        /// Creates and shows a new appointment from the job. It sets start and end when present, a
        /// plain-text body, the CC addresses as attendees and the shared attachments. Unless custom
        /// fields are disabled, it also adds four user properties that tie the item back to the
        /// job. The typed COM references it obtains are released in finally, even if a step throws.
        /// </summary>
        public void AddToOutlookCalendar()
        {
            Outlook.AppointmentItem appItem = null;
            Outlook.UserProperty iconkeyUserProperty = null;
            Outlook.UserProperty origStartDateUserProperty = null;
            Outlook.UserProperty origEndDateUserProperty = null;
            Outlook.UserProperty addedToIxtafenUserProperty = null;
            try
            {
                appItem = (Outlook.AppointmentItem)_parentApplication.OutlookApp.CreateItem(Outlook.OlItemType.olAppointmentItem);
                if (_startDate != null)
                {
                    appItem.Start = (DateTime)_startDate;
                }
                if (_endDate != null)
                {
                    appItem.End = (DateTime)_endDate;
                }
                appItem.Subject = HttpUtility.HtmlDecode(_subject);
                appItem.Location = HttpUtility.HtmlDecode(_location);
                // The body is plain text: images are resized first, HTML is stripped, and entities
                // left by the stripping are decoded a second time.
                string parsedBody = ReformatImages(HttpUtility.HtmlDecode(_body));
                appItem.Body = HttpUtility.HtmlDecode(Utilities.StripOffHtml(parsedBody));
                appItem.Importance = _importance
                                         ? Outlook.OlImportance.olImportanceHigh
                                         : Outlook.OlImportance.olImportanceNormal;

                // Check and add recipients
                if (!string.IsNullOrEmpty(_cc))
                {
                    // The CC list is used as the attendee list, so the appointment becomes a
                    // meeting only when there is at least one address. Blank entries are skipped.
                    appItem.MeetingStatus = Outlook.OlMeetingStatus.olMeeting;
                    foreach (string recipient in _cc.Split(';').Where(r => r.Trim() != ""))
                    {
                        appItem.Recipients.Add(recipient);
                    }
                }

                // Through the item's Word editor, the whole content is selected and the selection
                // is then moved one wdStory unit, to the end of the document, before attachments
                // are added.
                dynamic inspector = appItem.GetInspector.WordEditor;
                dynamic docSel = inspector.Windows[1].Selection;
                docSel.Document.Content.Select();
                docSel.Move(Word.WdUnits.wdStory, 1);

                List<string> attachmentKeys = _attachmentKeys.Split(';').ToList(); // Split the attachments
                List<KeyValuePair<string, string>> attachments = GetAttachments(attachmentKeys.ToList());
                foreach (KeyValuePair<string, string> attachment in attachments)
                {
                    appItem.Attachments.Add(attachment.Key, Outlook.OlAttachmentType.olByValue, 1, attachment.Value);
                }
                DeleteAttachments(attachments);

                // Each property is looked up first and added only when absent, so an item that
                // already carries it reuses it. SuppressPrint is applied before the value is set.
                if (!_parentApplication.settings.DisableCustomFields)
                {
                    //Add infor to custom properties
                    iconkeyUserProperty = appItem.UserProperties.Find("icomkey");
                    if (iconkeyUserProperty == null)
                    {
                        iconkeyUserProperty = appItem.UserProperties.Add("icomkey", Outlook.OlUserPropertyType.olNumber);
                    }

                    Utilities.SuppressPrint(iconkeyUserProperty);

                    // This is -1 when the job had no DetailFormKey.
                    iconkeyUserProperty.Value = _detailFormKey;

                    //Add original start date
                    origStartDateUserProperty = appItem.UserProperties.Find("StartDatePrevious");
                    if (origStartDateUserProperty == null)
                    {
                        origStartDateUserProperty = appItem.UserProperties.Add("StartDatePrevious", Outlook.OlUserPropertyType.olDateTime);
                    }

                    Utilities.SuppressPrint(origStartDateUserProperty);

                    // Read back from the item after Start and End were assigned, so it records the
                    // item's actual times even when the job had no dates.
                    origStartDateUserProperty.Value = appItem.Start;

                    //Add end date
                    origEndDateUserProperty = appItem.UserProperties.Find("EndDatePrevious");
                    if (origEndDateUserProperty == null)
                    {
                        origEndDateUserProperty = appItem.UserProperties.Add("EndDatePrevious", Outlook.OlUserPropertyType.olDateTime);
                    }
                    Utilities.SuppressPrint(origEndDateUserProperty);
                    origEndDateUserProperty.Value = appItem.End;

                    addedToIxtafenUserProperty = appItem.UserProperties.Find("AddedToIxtafen");
                    if (addedToIxtafenUserProperty == null)
                    {
                        addedToIxtafenUserProperty = appItem.UserProperties.Add("AddedToIxtafen", Outlook.OlUserPropertyType.olYesNo);
                    }
                    Utilities.SuppressPrint(addedToIxtafenUserProperty);
                    addedToIxtafenUserProperty.Value = true;
                }
                // Display(false) shows the item without blocking; the item is not saved or sent
                // here.
                appItem.Display(false);
            }
            finally
            {
                // Each reference is released only if it was obtained, so a failure midway releases
                // only what exists so far.
                if (iconkeyUserProperty != null)
                {
                    Marshal.ReleaseComObject(iconkeyUserProperty);
                }
                if (origStartDateUserProperty != null)
                {
                    Marshal.ReleaseComObject(origStartDateUserProperty);
                }
                if (origEndDateUserProperty != null)
                {
                    Marshal.ReleaseComObject(origEndDateUserProperty);
                }
                if (addedToIxtafenUserProperty != null)
                {
                    Marshal.ReleaseComObject(addedToIxtafenUserProperty);
                }
                if (appItem != null)
                {
                    Marshal.ReleaseComObject(appItem);
                }
            }
        }

        /// <summary>
        /// Works like the appointment but is simpler: the job's dates become start and due date,
        /// the body is plain text, and importance is set. There are no attachments, recipients or
        /// custom properties.
        /// </summary>
        public void AddTaskToOutlook()
        {
            Outlook.TaskItem taskItem = null;

            try
            {
                taskItem = (Outlook.TaskItem)_parentApplication.OutlookApp.CreateItem(Outlook.OlItemType.olTaskItem);

                if (_startDate != null)
                {
                    taskItem.StartDate = (DateTime)_startDate;
                }
                if (_endDate != null)
                {
                    taskItem.DueDate = (DateTime)_endDate;
                }
                taskItem.Subject = HttpUtility.HtmlDecode(_subject);
                string parsedBody = ReformatImages(HttpUtility.HtmlDecode(_body));
                taskItem.Body = HttpUtility.HtmlDecode(Utilities.StripOffHtml(parsedBody));
                taskItem.Importance = _importance ? Outlook.OlImportance.olImportanceHigh : Outlook.OlImportance.olImportanceNormal;

                taskItem.Display(false);
            }
            finally
            {
                if (taskItem != null)
                {
                    Marshal.ReleaseComObject(taskItem);
                }
            }
        }

        /// <summary>
        /// Opens the template and merges fields, then re-saves it.
        /// </summary>
        public void MergeDocument()
        {
            // Only the first row of the merge-document lookup is used, and the indexer throws when
            // there is none. Merge fields come from the contact identified by _detailFormKey.
            WordHelper wordHelper = new WordHelper();

            byte[] mergeDocContent = (byte[])_apiClient.GetMergeDocument(_mergeDocCategory, _mergeDocName).Tables[0].Rows[0]["doc_content"];

            DataTable dtMergeFields = _apiClient.GetContactMergeFields(_detailFormKey).Tables[0];

            wordHelper.MergeDocument(_mergeDocName, mergeDocContent, dtMergeFields);
        }


        /// <summary>
        /// Runs the email template.
        /// </summary>
        public void Run()
        {
            // Exceptions not caught per contact land in the outer catch, which shows an error form
            // instead of rethrowing. These include unparseable contact XML, a failing shared
            // attachment fetch and a failing limit check.
            try
            {
                // Ensure we can actually run this
                var emailTemplateDelay = _apiClient.EmailTemplateDelay;
                // The role and limit check runs only when the API client reports no delay value.
                if (!emailTemplateDelay.HasValue)
                {
                    _apiClient.CheckRolesAndLimits();
                }

                // Parse through all the passed in contacts
                XElement contactElement = XElement.Parse(_contactXml);

                // Split the cc and bcc recipients up
                List<string> ccRecipients = _cc.Split(';').ToList();
                // Blank entries produced by these splits are skipped when recipients are added.
                List<string> bccRecipients = _bcc.Split(';').ToList();

                // Split the attachment keys up
                List<string> attachmentKeys = _attachmentKeys.Split(';').ToList();
                // Shared attachments are fetched and written once for the whole run and deleted
                // after the loop.
                List<KeyValuePair<string, string>> attachments = GetAttachments(attachmentKeys);

                // Check whether we need to replace the sent on behalf of
                string sendOnBehaf = GetSendOnBehalf();

                // Counters and the error table are reset on each call, so a repeated Run reports
                // only its own results.
                List<int> contactkeys = new List<int>();
                SentCount = 0;
                ErrorCount = 0;
                ActivityCount = 0;

                ErrorsDataTable = new DataTable();
                ErrorsDataTable.Columns.Add(new DataColumn
                {
                    ColumnName = "FullName",
                    DataType = Type.GetType("System.String")
                });
                ErrorsDataTable.Columns.Add(new DataColumn
                {
                    ColumnName = "Email",
                    DataType = Type.GetType("System.String")
                });
                ErrorsDataTable.Columns.Add(new DataColumn
                {
                    ColumnName = "Error",
                    DataType = Type.GetType("System.String")
                });

                // Each child of the root element is one contact. A failure inside this loop is
                // recorded for that contact, and the loop moves on to the next one.
                foreach (XElement contact in contactElement.Elements())
                {
                    Outlook.MailItem mailItem = null;
                    Outlook.Recipients newMailRecipients = null;
                    Outlook.Recipient r = null;

                    try
                    {
                        mailItem = (Outlook.MailItem)_parentApplication.OutlookApp.CreateItem(Outlook.OlItemType.olMailItem);
                        // The pcontact.ccemail element is required. If it is missing, Value throws
                        // and the contact is logged as an error.
                        mailItem.To = contact.Element("pcontact.ccemail").Value;

                        // Replace all subject tokens with the given value
                        string subject = _subject;
                        foreach (XElement contactElem in contact.Elements())
                        {
                            // Tokens are the contact's element names in braces: if a
                            // pcontact.cfirst element holds A, then 'Hi {pcontact.cfirst}' becomes
                            // 'Hi A'. Tokens with no matching element stay as written.
                            subject = subject.Replace($"{{{contactElem.Name}}}", HttpUtility.HtmlDecode(contactElem.Value));
                        }
                        // Values are decoded as they are inserted, and the whole subject is
                        // decoded again afterwards.
                        mailItem.Subject = HttpUtility.HtmlDecode(subject);

                        // Reformat the body and replace all the tokens as well
                        mailItem.HTMLBody = ParseBody(ReformatImages(HttpUtility.HtmlDecode(_body)), contact);

                        mailItem.Importance = _importance ? Outlook.OlImportance.olImportanceHigh : Outlook.OlImportance.olImportanceNormal;

                        // Set only when GetSendOnBehalf found that the job's from address differs
                        // from the current Exchange user's.
                        if (!string.IsNullOrEmpty(sendOnBehaf))
                        {
                            // Send the mail on behalf of another user
                            mailItem.SentOnBehalfOfName = sendOnBehaf;
                        }

                        // Add cc/bcc recipients to the email
                        newMailRecipients = mailItem.Recipients;
                        // CC recipients from the job are added first, then BCC, then any
                        // per-contact extra addresses as CC; each type is set right after the Add.
                        foreach (string recipient in ccRecipients)
                        {
                            if (!string.IsNullOrEmpty(recipient.Trim()))
                            {
                                r = newMailRecipients.Add(recipient);
                                r.Type = (int)Outlook.OlMailRecipientType.olCC;
                            }
                        }
                        foreach (string recipient in bccRecipients)
                        {
                            if (!string.IsNullOrEmpty(recipient.Trim()))
                            {
                                r = newMailRecipients.Add(recipient);
                                r.Type = (int)Outlook.OlMailRecipientType.olBCC;
                            }
                        }

                        // Check for aditional contact email address and add
                        XElement additionalContactsEmails = contact.Element("AdditionalContactsEmails");
                        // AdditionalContactsEmails is optional; its ';'-separated addresses become
                        // extra CC recipients for this contact's mail only.
                        if (additionalContactsEmails != null)
                        {
                            foreach (string recipient in additionalContactsEmails.Value.Split(';'))
                            {
                                if (!string.IsNullOrEmpty(recipient.Trim()))
                                {
                                    r = newMailRecipients.Add(recipient);
                                    r.Type = (int)Outlook.OlMailRecipientType.olCC;
                                }
                            }
                        }

                        // Add the attachments
                        XElement contactKeys = contact.Element("AttachmentKeys");
                        List<KeyValuePair<string, string>> documentSpecificAttachments = new List<KeyValuePair<string, string>>();
                        // Per-contact attachments are fetched for each mail and deleted right
                        // after it is sent.
                        if (contactKeys != null)
                        {
                            documentSpecificAttachments = GetDocumentSpecificAttachments(contactKeys.Value);
                        }

                        // Shared attachments go first, then this contact's own; PDFs among either
                        // may be stamped with this contact's watermark text.
                        AddAttachments(attachments, contact, mailItem);
                        AddAttachments(documentSpecificAttachments, contact, mailItem);

                        // SentCount rises once Send returns. A later failure in this block, such
                        // as a missing pcontact.iconkey with tracking on, still adds an error row,
                        // so a contact can count as both sent and failed.
                        mailItem.Send();
                        DeleteAttachments(documentSpecificAttachments);
                        SentCount++;

                        // Keys are gathered only for mails that were sent, and each iconkey must
                        // parse as an int.
                        if (_mailTracking)
                        {
                            // Grab the contact key if they want mail tracking
                            string contactKey = contact.Element("pcontact.iconkey").Value;
                            contactkeys.Add(Convert.ToInt32(contactKey));
                        }

                        // The delay is read again for each contact. A null or zero value means no
                        // pause; a value of 5 sleeps 5000 ms.
                        emailTemplateDelay = _apiClient.EmailTemplateDelay;
                        if (emailTemplateDelay > 0)
                        {
                            // Wait the specified length of seconds before continuing onto the next contact
                            emailTemplateDelay = _apiClient.EmailTemplateDelay;
                            Thread.Sleep((int)emailTemplateDelay * 1000);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Name and email use null-conditional lookups, so a contact missing those
                        // elements still gets a row with blank parts rather than throwing here.
                        DataRow newRow = ErrorsDataTable.NewRow();
                        newRow["FullName"] = $"{contact.Element("pcontact.cfirst")?.Value} {contact.Element("pcontact.clast")?.Value}";
                        newRow["Email"] = contact.Element("pcontact.ccemail")?.Value ?? string.Empty;
                        newRow["Error"] = ex.Message;
                        ErrorsDataTable.Rows.Add(newRow);
                        ErrorCount++;
                    }
                    finally
                    {
                        // Only references that were obtained are released; this runs for sent and
                        // failed contacts alike.
                        if (r != null)
                        {
                            Marshal.ReleaseComObject(r);
                        }

                        if (newMailRecipients != null)
                        {
                            Marshal.ReleaseComObject(newMailRecipients);
                        }

                        if (mailItem != null)
                        {
                            Marshal.ReleaseComObject(mailItem);
                        }
                    }
                }

                // Shared temp files are removed only after every contact has been processed,
                // because each contact attaches them again.
                DeleteAttachments(attachments);

                // Finish off by adding an activity and recording mail tracking
                if (_addActivity)
                {
                    // One activity is added per run, not per contact, so ActivityCount is at most
                    // 1.
                    _apiClient.AddEmailTemplateActivity(_jobGuid);
                    ActivityCount++;
                }
                if (_mailTracking)
                {
                    // Sent contact keys are joined with commas, so keys 12 and 40 give "12,40".
                    // With none sent, the string is empty.
                    _apiClient.AddEmailTemplateMailTracking(_jobGuid, String.Join(",", contactkeys.ToArray()));
                }
            }
            catch (Exception ex)
            {
                // The error context always lists the job GUID and the tracking flag, and lists
                // mailing type and attachment keys only when they are set.
                _parentApplication.templateInfo = "Job GUID: " + _jobGuid + "\r\n";
                _parentApplication.templateInfo +=
                    string.IsNullOrEmpty(_mailingType)
                        ? ""
                        : "Mailing Type: " + _mailingType + "\r\n";
                _parentApplication.templateInfo += "Mailing Tracking Enabled: " + _mailTracking + "\r\n";
                _parentApplication.templateInfo += string.IsNullOrEmpty(_attachmentKeys)
                                                       ? ""
                                                       : "Attachment Keys: " + _attachmentKeys + "\r\n";
                _parentApplication.ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Gets the email address of the user who sent the Outlook_AddIn_Job, this is here in case the user is running it on behalf of someone else.
        /// </summary>
        /// <returns></returns>
        private string GetSendOnBehalf()
        {
            // Returns the job's from address when the current user is an Exchange user whose
            // primary SMTP address differs from it, compared trimmed and lower-cased. Otherwise it
            // returns an empty string, which Run treats as sending as the current user. That
            // includes non-Exchange accounts and any exception.
            string sendOnBehalfOfName = string.Empty;
            Outlook.ExchangeUser exchangeUser = null;
            try
            {
                exchangeUser =
                    _parentApplication.OutlookApp.Session.CurrentUser.AddressEntry.GetExchangeUser();
                if (exchangeUser != null &&
                    exchangeUser.PrimarySmtpAddress.ToLower().Trim() != _fromEmailAddress.ToLower().Trim())
                {
                    // Send on whoever it came from
                    sendOnBehalfOfName = _fromEmailAddress;
                }
            }
            catch
            {
                //ignore
            }
            finally
            {
                if (exchangeUser != null)
                {
                    Marshal.ReleaseComObject(exchangeUser);
                }
            }

            return sendOnBehalfOfName;
        }

        /// <summary>
        /// Retrieves the blobs of attachments as files we can reference.
        /// </summary>
        /// <param name="idocembkeys"></param>
        /// <returns></returns>
        private List<KeyValuePair<string, string>> GetAttachments(List<string> idocembkeys)
        {
            // Both folders are created up front because CreateWatermark and AddAttachments later
            // write and read files in the watermarks subfolder.
            if (!Directory.Exists(Path.GetTempPath() + @"images\"))
            {
                // Determine whether the directory exists.
                Directory.CreateDirectory(Path.GetTempPath() + @"images\");
            }
            if (!Directory.Exists(Path.GetTempPath() + @"images\watermarks\"))
            {
                // Determine whether the directory exists.
                Directory.CreateDirectory(Path.GetTempPath() + @"images\watermarks\");
            }

            string saveFolder = Path.GetTempPath() + @"images\";
            List<KeyValuePair<string, string>> attachmentPaths = new List<KeyValuePair<string, string>>();
            // Keys must be numeric, since int.Parse throws otherwise; keys with no stored row are
            // skipped without notice.
            foreach (string idocemkey in idocembkeys)
            {
                if (!string.IsNullOrEmpty(idocemkey))
                {
                    DataSet ds = _apiClient.GetAttachment(int.Parse(idocemkey));

                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Each returned pair holds the full temp path as Key and the cleaned file
                        // name as Value. The Value is the attachment's display name and is used to
                        // rebuild paths in AddAttachments and DeleteAttachments.
                        byte[] rawBytes = (byte[])ds.Tables[0].Rows[0]["mdocument"];
                        string path = FormatDocumentPath(ds.Tables[0].Rows[0]["mdocpath"].ToString());
                        string attachmentPath = saveFolder + path;
                        // The check runs before the write, so a name resolving outside the folder
                        // throws instead of writing there.
                        EnsureInsideFolder(saveFolder, attachmentPath);
                        // Two attachments that clean to the same name share one temp file; the
                        // later write replaces the earlier.
                        File.WriteAllBytes(attachmentPath, rawBytes);

                        attachmentPaths.Add(new KeyValuePair<string, string>(attachmentPath, path));
                    }
                }
            }

            return attachmentPaths;
        }


        /// <summary>
        /// Retrieves the blobs of attachments as files we can reference.
        /// </summary>
        /// <param name="documentSpecificAttachmentKeys"></param>
        /// <returns></returns>
        private List<KeyValuePair<string, string>> GetDocumentSpecificAttachments(string documentSpecificAttachmentKeys)
        {
            // Does the same work as GetAttachments but takes the raw ';'-separated string from a
            // contact's AttachmentKeys element.
            List<KeyValuePair<string, string>> attachmentPaths = new List<KeyValuePair<string, string>>();

            if (!Directory.Exists(Path.GetTempPath() + @"images\"))
            {
                // Determine whether the directory exists.
                Directory.CreateDirectory(Path.GetTempPath() + @"images\");
            }
            if (!Directory.Exists(Path.GetTempPath() + @"images\watermarks\"))
            {
                // Determine whether the directory exists.
                Directory.CreateDirectory(Path.GetTempPath() + @"images\watermarks\");
            }

            string saveFolder = Path.GetTempPath() + @"images\";

            // As in GetAttachments, empty keys are skipped, so a trailing ";" adds nothing.
            List<string> attachmentKeys = documentSpecificAttachmentKeys.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            foreach (string attachmentKey in attachmentKeys)
            {
                // Each key must parse as an int, and keys with no stored row add nothing.
                DataSet ds = _apiClient.GetAttachment(int.Parse(attachmentKey));

                if (ds.Tables[0].Rows.Count > 0)
                {
                    byte[] rawBytes = (byte[])ds.Tables[0].Rows[0]["mdocument"];
                    string path = FormatDocumentPath(ds.Tables[0].Rows[0]["mdocpath"].ToString());
                    string attachmentPath = saveFolder + path;
                    EnsureInsideFolder(saveFolder, attachmentPath);
                    File.WriteAllBytes(attachmentPath, rawBytes);

                    attachmentPaths.Add(new KeyValuePair<string, string>(attachmentPath, path));
                }
            }

            return attachmentPaths;
        }

        /// <summary>
        /// Verifies that the given file path resolves to a location within the given folder.
        /// </summary>
        /// <param name="folder"></param>
        /// <param name="filePath"></param>
        private static void EnsureInsideFolder(string folder, string filePath)
        {
            // Both paths are made absolute, so '..' segments are resolved before comparing.
            string folderPath = Path.GetFullPath(folder);
            // The trailing separator stops a sibling folder such as imagesX from passing the
            // prefix test.
            if (!folderPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                folderPath += Path.DirectorySeparatorChar;
            }
            string fullPath = Path.GetFullPath(filePath);
            // For example, a stored name of '..' cleans to '..' because it contains no slashes to
            // replace. It gives images\.., which resolves to the temp folder itself and fails the
            // test.
            if (!fullPath.StartsWith(folderPath, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException("The attachment name resolves to a location outside the attachment folder.");
            }
        }

        /// <summary>
        /// Given a path, cleans it up for it to be used as a file name.
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private string FormatDocumentPath(string path)
        {
            // Names that look like web addresses skip the reduction to a file name, but not the
            // character replacement.
            if (!path.StartsWith("www") && !path.StartsWith("http://") && !path.StartsWith("https://"))
            {
                // The test is LastIndexOf > 0, so a single leading backslash is kept here and
                // turned into '_' by the replace below. For example, C:\docs\a&b.pdf becomes
                // a&b.pdf, then a_b.pdf.
                if (path.LastIndexOf(@"\") > 0)
                {
                    path = path.Substring(path.LastIndexOf(@"\") + 1);
                }
            }

            // Remove dissallowed characters from the path name
            path = Regex.Replace(path, @"[\\/:*?""<>|&]", "_");

            return path;
        }

        /// <summary>
        /// Adds a list of attachments to the given mail item
        /// </summary>
        /// <param name="attachments"></param>
        /// <param name="contactElement"></param>
        /// <param name="mailItem"></param>
        private void AddAttachments(List<KeyValuePair<string, string>> attachments, XElement contactElement, Outlook.MailItem mailItem)
        {
            // Key is the temp path of the unstamped file, and Value is the file name used for
            // display and for the watermark copy.
            foreach (KeyValuePair<string, string> attachment in attachments)
            {
                // Only PDFs, judged by the extension of Value ignoring case, are stamped, and only
                // when watermark text is set.
                if (_watermark != null &&
                    !string.IsNullOrEmpty(_watermark.Text) &&
                    attachment.Value.ToLower().EndsWith(".pdf"))
                {
                    // There is a watermark to apply so we will apply it
                    string convertedWatermarkText = _watermark.Text;

                    foreach (XElement contactElem in contactElement.Elements())
                    {
                        // Tokens are replaced the same way as in the subject, so watermark text
                        // can carry the contact's values.
                        convertedWatermarkText = convertedWatermarkText.Replace("{" + contactElem.Name + "}", HttpUtility.HtmlDecode(contactElem.Value));
                    }

                    // The stamp is always made from the unstamped file, so each contact's copy
                    // carries only its own text. The copy in the watermarks folder is overwritten
                    // for each contact.
                    CreateWatermark(attachment.Key, attachment.Value, convertedWatermarkText);

                    string attachmentPath =
                        $"{Path.GetTempPath()}images\\watermarks\\{attachment.Value}";
                    mailItem.Attachments.Add(attachmentPath, Outlook.OlAttachmentType.olByValue, 1, attachment.Value);
                }
                else
                {
                    mailItem.Attachments.Add(attachment.Key, Outlook.OlAttachmentType.olByValue, 1, attachment.Value);
                }
            }
        }

        /// <summary>
        /// Deletes the attachments after their purpose is complete.
        /// </summary>
        /// <param name="attachments"></param>
        private void DeleteAttachments(List<KeyValuePair<string, string>> attachments)
        {
            // For each name, both the temp copy and the watermarked copy are deleted. File.Delete
            // does not throw for an absent file, so non-PDFs and unstamped files pass through.
            string saveFolder = $"{Path.GetTempPath()}images";
            string saveFolderWatermark = $"{Path.GetTempPath()}images\\watermarks";
            foreach (KeyValuePair<string, string> attachment in attachments)
            {
                File.Delete($"{saveFolder}\\{attachment.Value}");
                File.Delete($"{saveFolderWatermark}\\{attachment.Value}");
            }
        }

        /// <summary>
        /// This cleans up image tags and inserts the height and width parameters because Outlook doesn't handle style very well for this.
        /// </summary>
        /// <param name="body"></param>
        /// <returns></returns>
        private string ReformatImages(string body)
        {
            // Group 1 is the tag text before style=, and group 4 is the pixel number. The
            // replacement inserts height="N" between them and keeps the style. The tag must end in
            // /> and the style must be written like height:40px.
            string heightPattern = @"(<img[^>]*)(style=[^>]*(height:(\d+)px;?)[^>]*/>{1}?)";
            string heightReplacement = "$1 height=\"$4\" $2";
            string widthPattern = @"(<img[^>]*)(style=[^>]*(width:(\d+)px;?)[^>]*/>{1}?)";
            string widthReplacement = "$1 width=\"$4\" $2";
            // For example, <img src="a.png" style="height:40px;width:60px;" /> gains height="40"
            // before style in the first pass and width="60" in the second. The style itself is
            // kept.
            body = Regex.Replace(body, heightPattern, heightReplacement);
            body = Regex.Replace(body, widthPattern, widthReplacement);

            return body;
        }

        /// <summary>
        /// We decided that lines that only contain address tokens with bad info should not be shown, ex: {busaddress.caddress2} is null, should not display that line
        /// </summary>
        /// <param name="body"></param>
        /// <param name="contact"></param>
        /// <returns></returns>
        private string ParseBody(string body, XContainer contact)
        {
            // The body is processed one line at a time, so a token split across lines is not
            // replaced.
            StringBuilder newBody = new StringBuilder("");
            // Split body by the new lines
            using (StringReader reader = new StringReader(body))
            {
                string line;
                do
                {
                    line = reader.ReadLine();
                    if (line != null)
                    {
                        // The flag depends only on the line's original text. The check runs before
                        // any replacement on the loop's first pass, so it stays set after the
                        // token itself is replaced. A contact with no child elements leaves every
                        // line untouched and kept.
                        bool hasAddressToken = false;
                        foreach (XElement contactElem in contact.Elements())
                        {
                            if (line.Contains("{busaddress.caddress2}") ||
                                line.Contains("{busaddress.caddress3}") ||
                                line.Contains("{contactaddress.caddress2}") ||
                                line.Contains("{contactaddress.caddress3}"))
                            {
                                // There is an address 2 token in the line
                                hasAddressToken = true;
                            }

                            // Values are decoded as they are inserted, as in the subject.
                            line = line.Replace($"{{{contactElem.Name}}}", HttpUtility.HtmlDecode(contactElem.Value));
                        }

                        // A line with one of these address tokens is dropped when the replaced
                        // result is blank or only a <br/>. Lines without such tokens are always
                        // kept, each followed by a line break.
                        if( hasAddressToken == false ||
                           (line.Trim().Length > 0 && line.Trim() != "<br/>" && line.Trim() != "<br />" && line.Trim() != "\n" ))
                        {
                            // For example, with an empty caddress2 element,
                            // '{busaddress.caddress2}<br/>' becomes '<br/>' and is dropped. If the
                            // element is missing, the token stays, so the line is kept.
                            newBody.AppendLine(line);
                        }
                    }
                } while (line != null);
            }
            // Lines are rejoined with AppendLine, so the result uses the platform newline and ends
            // with one.
            return newBody.ToString();
        }

        /// <summary>
        /// Reads in a given PDF, creates a watermark and adds it to the document.
        /// Stores the result in a temp folder awaiting deletion
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="fileName"></param>
        /// <param name="convertedWatermarkText"></param>
        private void CreateWatermark(string filePath, string fileName, string convertedWatermarkText)
        {
            FileInfo fi = new FileInfo(filePath);
            if (fi.Length == 0)
            {
                return; // PDF Reader will die if the file is empty
            }

            PdfReader reader = new PdfReader(filePath);
            FileStream fs = new FileStream($"{filePath}.temp", FileMode.Create);
            PdfStamper stamper = null;

            try
            {
                stamper = new PdfStamper(reader, fs);
                // Registers the standard font folders so that _watermark.Font can be looked up by
                // name.
                FontFactory.RegisterDirectories();
                // Color is an HTML color string such as #FF0000, converted to RGB components for
                // iText.
                Color colorNetFormat = ColorTranslator.FromHtml(_watermark.Color);
                BaseColor specifiedColor = new BaseColor(Convert.ToInt32(colorNetFormat.R), Convert.ToInt32(colorNetFormat.G), Convert.ToInt32(colorNetFormat.B));
                Font font = new Font(FontFactory.GetFont(_watermark.Font, _watermark.FontSize, Font.NORMAL, specifiedColor));

                Phrase myText = new Phrase(convertedWatermarkText, font);

                // iText page numbers start at 1.
                for (int pageNumber = 1; pageNumber <= reader.NumberOfPages; pageNumber++)
                {
                    Rectangle rectangle = reader.GetPageSize(pageNumber);
                    PdfContentByte overContent = stamper.GetOverContent(pageNumber);
                    // Opacity is a percentage, so 30 gives a FillOpacity of 0.3.
                    PdfGState gState = new PdfGState { FillOpacity = _watermark.Opacity / 100.0f, };
                    overContent.SetGState(gState);

                    ColumnText ct = new ColumnText(overContent);
                    // Each position re-adds the phrase with SetSimpleColumn because Go, simulated
                    // or not, uses up the column's text. Leading is 1.5 times the font size, for
                    // example 60 for size 40. For Top, a full-page column is filled from its top
                    // edge, centred horizontally.
                    if (_watermark.PositionTop)
                    {
                        // Top
                        ct.SetSimpleColumn(myText, 0, 0, rectangle.Width, rectangle.Height, (_watermark.FontSize * 1.5f), Element.ALIGN_CENTER);
                        ct.Go();
                    }

                    if (_watermark.PositionBottom)
                    {
                        // Bottom
                        ct.SetSimpleColumn(myText, 0, 0, rectangle.Width, rectangle.Height, (_watermark.FontSize * 1.5f), Element.ALIGN_CENTER);
                        // Go(true) only measures: YLine is where the text would end when laid out
                        // from the top of the page.
                        ct.Go(true);
                        float descentPoint = ct.YLine + font.BaseFont.GetDescentPoint(convertedWatermarkText, _watermark.FontSize);
                        // Lowering the column top by that amount plus the descent, which is
                        // negative for descenders, moves the block down so its last line sits at
                        // the bottom of the page.
                        ct.SetSimpleColumn(myText, 0, 0, rectangle.Width, rectangle.Height - descentPoint, (_watermark.FontSize * 1.5f), Element.ALIGN_CENTER);
                        ct.Go();
                    }

                    if (_watermark.PositionCenter)
                    {
                        // Middle
                        ct.SetSimpleColumn(myText, 0, 0, rectangle.Width, rectangle.Height, (_watermark.FontSize * 1.5f), Element.ALIGN_CENTER);
                        ct.Go(true);
                        // For Centre, the text height is the distance from the top to where the
                        // dry run ended. A page height of 792 and a text height of 60 give a
                        // column from 366 to 426.
                        float textHeight = rectangle.Height - ct.YLine;
                        ct.SetSimpleColumn(myText, 0, (rectangle.Height - textHeight) / 2, rectangle.Width, (rectangle.Height + textHeight) / 2, (_watermark.FontSize * 1.5f), Element.ALIGN_CENTER);
                        ct.Go();
                    }

                    if (_watermark.PositionDiagonal)
                    {
                        // Diagonal
                        ct.SetSimpleColumn(myText, 0, 0, rectangle.Width, rectangle.Height, (_watermark.FontSize * 1.5f), Element.ALIGN_CENTER);
                        ct.Go(true);
                        // For Diagonal, the text height including the descent sets the size of a
                        // template that the text is drawn into; the template is then placed
                        // rotated.
                        float textHeight = rectangle.Height - ct.YLine - font.BaseFont.GetDescentPoint(convertedWatermarkText, _watermark.FontSize);

                        PdfTemplate m_template = overContent.CreateTemplate(rectangle.Width, textHeight);
                        ct = new ColumnText(m_template);
                        ct.SetSimpleColumn(0, 0, rectangle.Width, textHeight);
                        ct.AddElement(myText);
                        ct.Go();
                        // The matrix (√2/2, √2/2, -√2/2, √2/2) rotates the template 45°
                        // counterclockwise. A line of FilledWidth L then spans L/√2 both across
                        // and up. Starting it at page centre minus L/(2√2) therefore puts its
                        // midpoint on the centre; with L of 200, both offsets move back by about
                        // 70.7.
                        overContent.AddTemplate(m_template, (float)Math.Sqrt(2) / 2, (float)Math.Sqrt(2) / 2, -(float)Math.Sqrt(2) / 2, (float)Math.Sqrt(2) / 2, (rectangle.Width / 2) - (ct.FilledWidth / (2 * (float)Math.Sqrt(2))), (rectangle.Height / 2) - (ct.FilledWidth / (2 * (float)Math.Sqrt(2))));
                    }
                }

                // Close writes the stamped PDF to the .temp file, which must happen before the
                // file is moved.
                stamper.Close();

                string attachmentWatermarkPath = $"{Path.GetTempPath()}images\\watermarks\\{fileName}";
                // File.Move fails when the target exists, so a copy left by an earlier contact is
                // deleted first.
                if (File.Exists(attachmentWatermarkPath))
                {
                    File.Delete(attachmentWatermarkPath);
                }
                File.Move($"{filePath}.temp", attachmentWatermarkPath);
            }
            catch (Exception)
            {
                // The caller would otherwise attach a missing or stale watermark file.
                throw;
            }
            finally
            {
                // The reader and the stream are closed even on failure, so the source file and the
                // .temp file are not left open.
                reader.Close();
                stamper?.Close();
                fs.Close();
                fs.Dispose();
            }
        }
    }
}
