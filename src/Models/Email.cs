/*
 * Wraps an Outlook mail item as an activity record. The constructor copies dates, importance,
 * subject, bodies, sender, recipients, attachments and the Internet message ID off the COM object,
 * releasing the COM objects it takes out along the way. PopulateAddresses fills the address lists
 * and the header lists, and BuildHeaderInfo then joins those into a header text. Both
 * CreateActivityXml overloads turn the stored values into a "tables" XML element with a ptickler
 * row, and CreateEmailUpdatedXml builds a smaller row for an existing icomkey. SetImportedStatus
 * writes AddedToIxtafen and Icomkey back onto the Outlook item as user properties.
 */
using Microsoft.Office.Interop.Outlook;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Linq;
using System.Xml.XPath;
using Attachment = Microsoft.Office.Interop.Outlook.Attachment;
using Exception = System.Exception;
using ZennoRel.Common;

namespace ZennoRel.Models
{
    /// <summary>
    /// Every property is filled once in the constructor. The XML builders only read them, apart
    /// from what callers change after construction.
    /// </summary>
    public class Email : IActivity
    {
        /// <summary>
        /// Static, so it is shared by every instance in the process. It is written into each
        /// activity row as cactivity.
        /// </summary>
        public static string emailWord;
        /// <summary>
        /// These three header lists hold resolved SMTP addresses plus the display names of
        /// distribution lists. The public ToAddresses, CcAddresses and BccAddresses lists hold only
        /// resolved addresses.
        /// </summary>
        private List<string> headerToAddresses;
        private List<string> headerCcAddresses;
        private List<string> headerBccAddresses;
        /// <summary>
        /// Converts an Outlook MAipItem into an Email Item, to be passed to the CRM REST api
        /// </summary>
        /// <param name="mailItem"></param>
        /// <param name="apiClient"></param>
        /// <param name="set"></param>
        public Email(MailItem mailItem, ApiClient apiClient, Settings set)
        {
            MailItemObj = mailItem;
            settings = set;
            // Only the first Email built fetches the word from the API. If the API returns null or
            // empty, the next instance fetches it again.
            if (string.IsNullOrEmpty(emailWord))
            {
                emailWord = apiClient.GetEmailWord();
            }
            EntryId = mailItem.EntryID;
            // A sent item takes its dates from SentOn. An unsent one takes the current local time
            // and a null UTC start, which later formats as an empty ditemutcstartdate.
            if (mailItem.Sent)
            {
                StartDate = mailItem.SentOn;
                EndDate = mailItem.SentOn;
                ItemUtcStartDate = mailItem.SentOn.ToUniversalTime();
            }
            else
            {
                StartDate = DateTime.Now;
                EndDate = DateTime.Now;
                ItemUtcStartDate = null;
            }
            // Only olImportanceHigh counts as important. Normal and low importance both give
            // false.
            Important = mailItem.Importance == OlImportance.olImportanceHigh;
            // Complete is always true here, so both CreateActivityXml overloads add dclosed unless
            // a caller resets it first.
            Complete = true;
            Subject = mailItem.Subject;

            HtmlBody = mailItem.HTMLBody;
            Body = mailItem.Body;

            SenderAddress = Utilities.GetSmtpAddressForSender(mailItem);

            // PopulateAddresses creates DisplayNames, so it must run before the sender pair is
            // appended. The sender's pair ends up after all the recipients' pairs.
            PopulateAddresses(mailItem);

            DisplayNames.Add(new[] { SenderAddress, mailItem.SenderName });
            // BuildHeaderInfo reads StartDate, SenderAddress, Subject and the header lists, so
            // every one of them must already be set at this point.
            HeaderInfo = BuildHeaderInfo();
            var app = mailItem.Application;
            // If the item has no Sender, it stays Outbound. Otherwise the sender's address is
            // compared with the session's current user address, and only an exact match counts as
            // Outbound.
            Direction = "Outbound"; //By default
            if (mailItem.Sender!=null)
            {
                Direction = mailItem.Sender.Address == app.Session.CurrentUser.Address
                    ? "Outbound"
                    : "Inbound";
            }

            // Attachment metadata goes into a DataTable built by Utilities. The raw bytes are
            // collected separately in the loop below.
            Attachments = Utilities.GetAttachments(mailItem.Attachments, apiClient);
            AttachmentBytes = new Dictionary<string, byte[]>();
            foreach (Attachment attachment in mailItem.Attachments)
            {
                if (attachment.Type == OlAttachmentType.olOLE)
                {
                    // Skip OLE attachments
                    Marshal.ReleaseComObject(attachment);
                    continue;
                }
                // The key joins file name and index, e.g. "report.pdf:2". Two attachments with the
                // same file name therefore get distinct keys.
                AttachmentBytes.Add(attachment.FileName + ":" + attachment.Index, Utilities.GetAttachmentBytes(attachment));
                Marshal.ReleaseComObject(attachment);
            }
            var accessor = mailItem.PropertyAccessor;
            // Reads the Internet message ID through the MAPI property accessor and keeps it as a
            // string. It is sent as cemailid by every XML builder.
            InternetMessageId = accessor.GetProperty("http://schemas.microsoft.com/mapi/proptag/0x1035001E").ToString();
            Marshal.ReleaseComObject(accessor);
            // Custom fields are read only from sent items, and only when they are not disabled.
            // Otherwise AddedToIxtafen stays false and Icomkey stays 0.
            if (mailItem.Sent)
            {
                if (!settings.DisableCustomFields)
                {
                    var userProperty = mailItem.UserProperties.Find("AddedToIxtafen");
                    // A missing property gives false. Likewise, a missing icomkey gives 0 below.
                    AddedToIxtafen = userProperty != null && userProperty.Value;

                    userProperty = mailItem.UserProperties.Find("icomkey");
                    Icomkey = userProperty != null ? userProperty.Value : 0;
                }
                // The mail item is released only on this sent path. MailItemObj still holds the
                // same reference afterwards.
                Marshal.ReleaseComObject(mailItem);
            }
        }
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
        public List<string[]> DisplayNames { get; set; }

        public DataTable Attachments { get; set; }

        public Dictionary<string, byte[]> AttachmentBytes { get; set; }

        public bool AddedToIxtafen { get; set; }

        public double Icomkey { get; set; }

        public string HeaderInfo { get; set; }

        public string Direction { get; set; }

        public string InternetMessageId { get; set; }
        /// <summary>
        /// Holds the mail item passed to the constructor.
        /// </summary>
        public MailItem MailItemObj { get; set; }
        /// <summary>
        /// Set only in the constructor. It is checked there and in SetImportedStatus to decide
        /// whether custom user properties are touched.
        /// </summary>
        private Settings settings { get; }

        /// <summary>
        /// Builds the activity XML linked to contacts. dtContacts must have the columns chkAttach,
        /// rdoPrimary, iconkey, Name and ibuskey, with chkAttach and rdoPrimary non-null in every
        /// row.
        /// </summary>
        public XElement CreateActivityXml(DataTable dtContacts, ApiClient apiClient)
        {

            // Field<bool> throws on DBNull, so every row needs a non-null chkAttach value. The
            // primary row is taken even when it is not ticked.
            var selectedRows = dtContacts.AsEnumerable().Where(a => a.Field<bool>("chkAttach") || a.Field<bool>("rdoPrimary")).ToList();

            // Each selected contact becomes a row with icomkey -1 and lprimary 0. The primary row
            // is flipped to 1 further down.
            var contactsXml = new XElement("pticklercontacts",
                from m in selectedRows
                select new XElement("row",
                    new XElement("icomkey", "-1"),
                    new XElement("iconkey", m.Field<int>("iconkey").ToString(System.Globalization.CultureInfo.InvariantCulture)),
                    new XElement("ccontact", m.Field<string>("Name")),
                    new XElement("lprimary", "0")
                )
            );

            // These defaults are used when no row is selected. In that case the ptickler row gets
            // ibuskey 0, iconkey 0 and an empty ccontact.
            var iBusKey = 0;
            var iCon = 0;
            var cContact = string.Empty;
            if (selectedRows.Any())
            {
                // Throws if no row has rdoPrimary set.
                var primaryRow = dtContacts.AsEnumerable().First(row => row.Field<bool>("rdoPrimary"));
                // The primary row supplies both the contact key and the business key written into
                // ptickler.
                iCon = Convert.ToInt32(primaryRow["iconkey"]);
                iBusKey = Convert.ToInt32(primaryRow["ibuskey"]);

                //need to change the primary record
                var path = string.Format("//iconkey[text()='{0}']/..", iCon);
                // The XPath picks the parent row of the iconkey element whose text equals iCon;
                // for iCon 42 the path is "//iconkey[text()='42']/..". Only the first match is
                // changed, so if two selected rows share an iconkey, only the first one becomes
                // primary.
                contactsXml.XPathSelectElement(path + "/lprimary").Value = "1";

                // Reads the contact name back from the same XML row rather than from the
                // DataTable.
                cContact = contactsXml.XPathSelectElement(path + "/ccontact").Value;

            }

            // The "en" culture keeps the AM/PM designator in English whatever the machine culture
            // is.
            var culture = new System.Globalization.CultureInfo("en");
            // The hour pattern comes from Utilities, and minutes are appended to it. For example,
            // if it returns "h", 15:05 becomes "3:05".
            var dateFormat = Utilities.GetHourFormat() + ":mm";
            // Booleans are lowercased to "true"/"false", and the subject is cut to 180 characters.
            // A null ItemUtcStartDate formats as an empty string. mcomment uses HtmlBody when it
            // is non-null and falls back to Body.
            var xml = new XElement("tables",
                new XElement("ptickler",
                    new XElement("row",
                        new XElement("icomkey", "-1"),
                        new XElement("ibuskey", iBusKey.ToString(System.Globalization.CultureInfo.InvariantCulture)),
                        new XElement("crep", apiClient.Username),
                        new XElement("cactivity", emailWord),
                        new XElement("cproduct"),
                        new XElement("lclosed", Complete.ToString().ToLower()),
                        new XElement("dcomment", string.Format("{0:yyyy-MM-dd}", StartDate)),
                        new XElement("lbill", "false"),
                        new XElement("ybill", "0"),
                        new XElement("ctime", StartDate.ToString(dateFormat)),
                        new XElement("campm", StartDate.ToString("tt", culture)),
                        new XElement("denddate", string.Format("{0:yyyy-MM-dd}", StartDate)),
                        new XElement("cendtime", StartDate.ToString(dateFormat)),
                        new XElement("cendampm", EndDate.ToString("tt", culture)),
                        new XElement("ditemutcstartdate", string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss:fff}", ItemUtcStartDate)),
                        new XElement("lhot", Important.ToString().ToLower()),
                        new XElement("ccontact", cContact),
                        new XElement("iconkey", iCon.ToString(System.Globalization.CultureInfo.InvariantCulture)),
                        new XElement("cnoteudf3", string.IsNullOrEmpty(Subject) ? string.Empty : Subject.Substring(0, Math.Min(Subject.Length, 180))),
                        new XElement("cemailheaderinfo", HeaderInfo),
                        new XElement("cemailid", InternetMessageId),
                        new XElement("cdirection", Direction),//Inbound and outbound fields
                        new XElement("denterdate", string.Format("{0:yyyy-MM-d}",
                            DateTime.Today)),
                        new XElement("mcomment", Utilities.CleanBody(HtmlBody ?? Body, false)),
                        new XElement("dcreated", string.Format("{0:yyyy-MM-dd}",
                            DateTime.Today))
                        )
                )
            );

            // dclosed is appended after the other fields, so it comes last in the row, before any
            // privacy fields.
            if (Complete)
            {
                xml.Element("ptickler").Element("row").Add(new XElement("dclosed", string.Format("{0:yyyy-MM-d}", EndDate)));
            }
            // Privacy scope and team name are added only when the scope is anything other than
            // "Global".
            if (apiClient.ActivityPrivacyScope != "Global")
            {
                xml.Element("ptickler").Element("row").Add(new XElement("cprivacyscope", apiClient.ActivityPrivacyScope));
                xml.Element("ptickler").Element("row").Add(new XElement("cteamname", apiClient.TeamName));
            }

            // The contacts table becomes a sibling placed after ptickler inside tables, not a
            // child of it.
            xml.Element("ptickler")?.AddAfterSelf(contactsXml);
            return xml;
        }
        /// <summary>
        /// Builds the activity XML for a known business key, with no contacts. iconkey and ccontact
        /// are empty, and ditemutcstartdate is kept only to the minute.
        /// </summary>
        public XElement CreateActivityXml(int ibuskey, ApiClient apiClient)
        {
            var culture = new System.Globalization.CultureInfo("en");
            var dateFormat = Utilities.GetHourFormat() + ":mm";
            var cContact = string.Empty;
            var xml = new XElement("tables",
                new XElement("ptickler",
                    new XElement("row",
                        new XElement("icomkey", "-1"),
                        new XElement("ibuskey", ibuskey.ToString(System.Globalization.CultureInfo.InvariantCulture)),
                        new XElement("crep", apiClient.Username),
                        new XElement("cactivity", emailWord),
                        new XElement("cproduct"),
                        new XElement("lclosed", Complete.ToString().ToLower()),
                        new XElement("dcomment", string.Format("{0:yyyy-MM-dd}", StartDate)),
                        new XElement("lbill", "false"),
                        new XElement("ybill", "0"),
                        new XElement("ctime", StartDate.ToString(dateFormat)),
                        new XElement("campm", StartDate.ToString("tt", culture)),
                        new XElement("denddate", string.Format("{0:yyyy-MM-dd}", StartDate)),
                        new XElement("cendtime", StartDate.ToString(dateFormat)),
                        new XElement("cendampm", EndDate.ToString("tt", culture)),
                        new XElement("ditemutcstartdate", string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm}", ItemUtcStartDate)),
                        new XElement("lhot", Important.ToString().ToLower()),
                        new XElement("ccontact", cContact),
                        new XElement("iconkey", ""),
                        new XElement("cnoteudf3", string.IsNullOrEmpty(Subject) ? string.Empty : Subject.Substring(0, Math.Min(Subject.Length, 180))),
                        new XElement("cemailheaderinfo", HeaderInfo),
                        new XElement("cemailid", InternetMessageId),
                        new XElement("cdirection", Direction),//Inbound and outbound fields
                        new XElement("denterdate", string.Format("{0:yyyy-MM-d}",
                            DateTime.Today)),
                        new XElement("mcomment", Utilities.CleanBody(HtmlBody ?? Body, false)),
                        new XElement("dcreated", string.Format("{0:yyyy-MM-dd}",
                            DateTime.Today))
                        )
                )
            );

            // Same closing-date rule as the contacts overload, using EndDate with an unpadded day.
            if (Complete)
            {
                xml.Element("ptickler").Element("row").Add(new XElement("dclosed", string.Format("{0:yyyy-MM-d}", EndDate)));
            }
            // Same privacy rule as the contacts overload.
            if (apiClient.ActivityPrivacyScope != "Global")
            {
                xml.Element("ptickler").Element("row").Add(new XElement("cprivacyscope", apiClient.ActivityPrivacyScope));
                xml.Element("ptickler").Element("row").Add(new XElement("cteamname", apiClient.TeamName));
            }


            // Unlike the contacts overload, no pticklercontacts element is added.
            return xml;
        }

        /// <summary>
        /// Builds an update row for an existing activity, keyed by icomkey. The sent date is
        /// converted to UTC with seconds precision. A DateTime of unspecified kind is treated as
        /// local by ToUniversalTime.
        /// </summary>
        public static XElement CreateEmailUpdatedXml(int icomkey, DateTime sentDate, string cemailid)
        {
            return new XElement("tables",
                new XElement("ptickler",
                    new XElement("row",
                        new XElement("icomkey", icomkey.ToString(System.Globalization.CultureInfo.InvariantCulture)),
                        new XElement("cemailid", cemailid),
                        new XElement("ditemutcstartdate", string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss}", sentDate.ToUniversalTime()))

                    )
                )
            );
        }
        private string BuildHeaderInfo()
        {
            var strToAddresses = string.Join(";", headerToAddresses.ToArray());
            var strCCArray = string.Join(";", headerCcAddresses.ToArray());
            var strBCCArray = string.Join(";", headerBccAddresses.ToArray());

            var s = new StringBuilder(string.Format("Date: {0:dddd, MMMM dd, yyyy h:mm:ss tt}\n", StartDate));
            s.AppendFormat("From: {0}\n", SenderAddress);
            s.AppendFormat("Subject: {0}\n", Subject);
            s.AppendFormat("To: {0}\n", strToAddresses);
            s.AppendFormat("CC: {0}\n", strCCArray);
            s.AppendFormat("BCC: {0}\n\n", strBCCArray);
            return s.ToString();
        }

        /// <summary>
        /// Every list is recreated here, so calling this again discards earlier contents instead of
        /// appending to them.
        /// </summary>
        private void PopulateAddresses(MailItem mailItem)
        {
            ToAddresses = new List<string>();
            CcAddresses = new List<string>();
            BccAddresses = new List<string>();
            DisplayNames = new List<string[]>();
            headerToAddresses = new List<string>();
            headerCcAddresses = new List<string>();
            headerBccAddresses = new List<string>();
            foreach (Recipient recipient in mailItem.Recipients)
            {
                //check if it's a distribution list
                if (recipient.AddressEntry.Type.ToUpper() == "EX")
                {
                    // Distribution lists are not expanded. Only their display name goes into the
                    // matching header list, and they are left out of the address lists and
                    // DisplayNames.
                    if (recipient.AddressEntry.AddressEntryUserType == OlAddressEntryUserType.olExchangeDistributionListAddressEntry
                        ||
                        recipient.AddressEntry.AddressEntryUserType == OlAddressEntryUserType.olOutlookDistributionListAddressEntry)
                    {
                        // recipient.Type is an int, so the enum values are cast for the cases. Any
                        // other type adds nothing.
                        switch (recipient.Type)
                        {
                            case (int)OlMailRecipientType.olTo:
                                headerToAddresses.Add(recipient.Name);
                                break;
                            case (int)OlMailRecipientType.olCC:
                                headerCcAddresses.Add(recipient.Name);
                                break;
                            case (int)OlMailRecipientType.olBCC:
                                headerBccAddresses.Add(recipient.Name);
                                break;
                        }

                        Marshal.ReleaseComObject(recipient);
                        continue;
                    }

                }
                // Outlook contact entries of type EX are resolved by creating a fresh recipient
                // from their Address through the MAPI namespace. Any exception there leaves
                // smtpAddr empty.
                var smtpAddr = string.Empty;
                if (recipient.AddressEntry.Type.ToUpper() == "EX" &&
                        recipient.AddressEntry.AddressEntryUserType == OlAddressEntryUserType.olOutlookContactAddressEntry)
                {

                    var ns = mailItem.Application.GetNamespace("MAPI");
                    Recipient newRecipient = null;
                    if (ns != null)
                    {
                        try
                        {
                            newRecipient = ns.CreateRecipient(recipient.Address);
                            smtpAddr = Utilities.GetSmtpAddress(newRecipient);
                        }
                        catch (Exception)
                        {
                            smtpAddr = string.Empty;
                        }
                        finally
                        {
                            if (newRecipient != null)
                                Marshal.ReleaseComObject(newRecipient);
                            // The namespace and any temporary recipient are released in finally,
                            // whether or not resolution succeeded.
                            Marshal.ReleaseComObject(ns);
                        }
                    }
                }
                else
                {
                    // All other recipients are resolved directly by Utilities.
                    smtpAddr = Utilities.GetSmtpAddress(recipient);
                }

                // A recipient with no resolvable SMTP address is dropped from every list,
                // including the header lists, and then released.
                if (string.IsNullOrEmpty(smtpAddr))
                {
                    Marshal.ReleaseComObject(recipient);
                    continue;
                }
                switch (recipient.Type)
                {
                    case (int)OlMailRecipientType.olTo:
                        // Addresses are lowercased and trimmed so that case or spacing differences
                        // compare equal. Duplicates are not removed.
                        ToAddresses.Add(smtpAddr.ToLower().Trim());
                        DisplayNames.Add(new[] { smtpAddr.ToLower().Trim(), recipient.Name });
                        headerToAddresses.Add(smtpAddr.ToLower().Trim());
                        break;
                    case (int)OlMailRecipientType.olCC:
                        CcAddresses.Add(smtpAddr.ToLower().Trim());
                        DisplayNames.Add(new[] { smtpAddr.ToLower().Trim(), recipient.Name });
                        headerCcAddresses.Add(smtpAddr.ToLower().Trim());
                        break;
                    case (int)OlMailRecipientType.olBCC:
                        BccAddresses.Add(smtpAddr.ToLower().Trim());
                        DisplayNames.Add(new[] { smtpAddr.ToLower().Trim(), recipient.Name });
                        headerBccAddresses.Add(smtpAddr.ToLower().Trim());
                        break;
                }
                // Each recipient is released once its values are copied.
                Marshal.ReleaseComObject(recipient);
            }

        }




        /// <summary>
        /// Writes the import flags back to the Outlook item. Nothing happens when custom fields are
        /// disabled or there is no EntryId.
        /// </summary>
        public void SetImportedStatus(_Application outlookApp)
        {
            if (settings.DisableCustomFields)
                return;
            if (EntryId == null)
                return;
            var ns = outlookApp.GetNamespace("MAPI");

            // The item is looked up again by EntryId, so this works on a fresh COM reference
            // rather than MailItemObj.
            var originalMailItem = (MailItem)ns.GetItemFromID(EntryId);
            if (originalMailItem == null)
            {
                Marshal.ReleaseComObject(ns);
                return;
            }

            UserProperty addedToIxtafenProperty = null;
            UserProperty icomkeyProperty = null;
            try
            {
                // Find returns null when the property is absent, in which case a yes/no property
                // is added instead.
                addedToIxtafenProperty = originalMailItem.UserProperties.Find("AddedToIxtafen") ??
                                    originalMailItem.UserProperties.Add("AddedToIxtafen", OlUserPropertyType.olYesNo);
                // SuppressPrint is applied to each property before its value is set.
                Utilities.SuppressPrint(addedToIxtafenProperty);
                addedToIxtafenProperty.Value = AddedToIxtafen;

                // icomkey is created or updated only when AddedToIxtafen is true. An existing one
                // is otherwise left as it is.
                icomkeyProperty = originalMailItem.UserProperties.Find("icomkey");
                if (AddedToIxtafen)
                {
                    if (icomkeyProperty == null)
                    {
                        icomkeyProperty = originalMailItem.UserProperties.Add("icomkey", OlUserPropertyType.olNumber);
                    }
                    Utilities.SuppressPrint(icomkeyProperty);
                    icomkeyProperty.Value = Icomkey;
                }
                // Save persists the property changes. Without it the values set above would not be
                // stored on the item.
                originalMailItem.Save();
            }
            catch (UnauthorizedAccessException)
            {

                //may not be able to added this field dynamically due to permissions of active user
            }
            finally
            {
                // The finally block releases every COM object taken in this method, including when
                // the access error above is swallowed. Other exceptions still propagate after the
                // release.
                if (addedToIxtafenProperty != null)
                    Marshal.ReleaseComObject(addedToIxtafenProperty);
                if (icomkeyProperty != null)
                    Marshal.ReleaseComObject(icomkeyProperty);

                Marshal.ReleaseComObject(originalMailItem);
                Marshal.ReleaseComObject(ns);
            }
        }
    }
}
