/*
 * Copies an Outlook AppointmentItem into a plain object and turns it into "tables" XML for a
 * ptickler row, optionally with pticklercontacts rows. The constructor reads times, importance,
 * subject, both bodies, recipients, attachments and, unless custom fields are disabled, the
 * AddedToIxtafen and icomkey user properties. The two CreateActivityXml overloads build a new row
 * from that state, while the static builders produce update rows from values the caller passes.
 * SetImportedStatus and SetPreviousDatesAndAddedToIxtafen write user properties back onto Outlook
 * items. Every COM object these methods obtain along the way is released with
 * Marshal.ReleaseComObject.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using System.Xml.XPath;
using Microsoft.Office.Interop.Outlook;
using ZennoRel.Common;

namespace ZennoRel.Models
{
    /// <summary>
    /// Holds one appointment's data between reading it from Outlook and sending it as XML; the
    /// instance keeps the Settings it was built with so SetImportedStatus can honour
    /// DisableCustomFields later.
    /// </summary>
    public class Appointment : IActivity
    {
        public string EntryId { get; set; }
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        /// <summary>
        /// Null when Outlook gives no UTC start; string.Format then renders it as an empty string
        /// in ditemutcstartdate.
        /// </summary>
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
        /// Pairs of lowercased address and recipient name, plus one trailing empty pair added by
        /// the constructor.
        /// </summary>
        public List<string[]> DisplayNames { get; set; }
        public DataTable Attachments { get; set; }
        /// <summary>
        /// Keyed by file name, a colon and the attachment index, so two attachments with the same
        /// file name still get distinct keys.
        /// </summary>
        public Dictionary<string, byte[]> AttachmentBytes { get; set; }
        public bool AddedToIxtafen { get; set; }
        /// <summary>
        /// Stays 0 unless the icomkey user property is found; it is a double because that property
        /// is created as an Outlook number.
        /// </summary>
        public double Icomkey { get; set; }
        public string InternetMessageId { get; set; }
		/// <summary>
		/// Get-only, so it can only be set in the constructor.
		/// </summary>
		private Settings settings {get; }

        public Appointment(AppointmentItem appointmentItem, ApiClient apiClient, Settings set)
        {
            settings = set;
            EntryId = appointmentItem.EntryID;
            StartDate = appointmentItem.Start;
            EndDate = appointmentItem.End;
            ItemUtcStartDate = appointmentItem.StartUTC;
            Important = appointmentItem.Importance == OlImportance.olImportanceHigh;
            // Complete means the appointment has already ended. For an end of 14:00 today, a clock
            // reading 15:30 gives true and 13:00 gives false; an end exactly at the current time
            // counts as complete because the test is <=.
            if (EndDate.Date < DateTime.Today)
            {
                Complete = true;
            }
            else if (EndDate.Date > DateTime.Today)
            {
                Complete = false;
            }
            else
            {
                if (EndDate.TimeOfDay <= DateTime.Now.TimeOfDay)
                {
                    Complete = true;
                }
                else
                {
                    Complete = false;
                }
            }
            Subject = appointmentItem.Subject;
            HtmlBody = Utilities.GetAppointmentItemBody(appointmentItem);
            Body = appointmentItem.Body;
            // Appointments carry no sender here, so an empty string is stored rather than null.
            SenderAddress = "";
            // Must run before the next line, because PopulateAddresses is what creates the
            // DisplayNames list.
            PopulateAddresses(appointmentItem);
            DisplayNames.Add(new[] { "", "" });
            Attachments = Utilities.GetAttachments(appointmentItem.Attachments, apiClient);
            AttachmentBytes = new Dictionary<string, byte[]>();
            // OLE attachments get no byte entry; each attachment is released whether it is kept or
            // skipped. Dictionary.Add throws if two attachments produce the same key.
            foreach (Attachment att in appointmentItem.Attachments)
            {
                if (att.Type == OlAttachmentType.olOLE)
                {
                    Marshal.ReleaseComObject(att);
                    continue;
                }
                AttachmentBytes.Add(att.FileName + ":" + att.Index, Utilities.GetAttachmentBytes(att));
                Marshal.ReleaseComObject(att);
            }
            InternetMessageId = appointmentItem.GlobalAppointmentID;

            // When custom fields are disabled, AddedToIxtafen stays false and Icomkey stays 0.
            if (!settings.DisableCustomFields)
            {
                UserProperty p = appointmentItem.UserProperties.Find("AddedToIxtafen", Type.Missing);
                // The casts unbox the stored values, so a property holding another type would
                // throw here.
                AddedToIxtafen = p != null && (bool) p.Value;
                p = appointmentItem.UserProperties.Find("icomkey", Type.Missing);
                Icomkey = p != null ? (double) p.Value : 0;
            }
        }

        // this is for appointment where the user clicks "Also Save to Ixtafen" and needs contact selection
        public XElement CreateActivityXml(DataTable dtContacts, ApiClient apiClient)
        {
            // Rows with chkAttach set, and the primary row, become pticklercontacts rows; each one
            // starts as non-primary and gets icomkey -1.
            List<DataRow> attachList =
                dtContacts.AsEnumerable().Where(a => a.Field<bool>("chkAttach") || a.Field<bool>("rdoPrimary")).ToList();
            // Every selected contact starts with lprimary 0; the block below flips the primary one
            // to 1 once it is known.
            var xContact = new XElement("pticklercontacts",
                from contact in attachList
                select new XElement("row",
                    new XElement("icomkey", "-1"),
                    new XElement("iconkey", contact.Field<int>("iconkey").ToString(CultureInfo.InvariantCulture)),
                    new XElement("ccontact", contact.Field<string>("Name")),
                    new XElement("lprimary", "0"))
                );

            // With no contact selected, the ptickler row keeps ibuskey 0, iconkey 0 and an empty
            // ccontact.
            int ibuskey = 0;
            int iconkey = 0;
            string ccontact = string.Empty;
            if (attachList.Any()) {
                // Runs only when at least one contact is selected for attaching. First throws if
                // no row has rdoPrimary set.
                DataRow primaryContact =
                dtContacts.AsEnumerable()
                    .First(row => row.Field<bool>("rdoPrimary"));
                iconkey = Convert.ToInt32(primaryContact["iconkey"]);
                ibuskey = Convert.ToInt32(primaryContact["ibuskey"]);
                // The XPath matches on the iconkey text, so two selected rows with the same
                // iconkey both match, and only the first gets lprimary set to 1.
                var primaryContactNode = string.Format("//iconkey[text()='{0}']/..", iconkey);
                // Worked case: rows A (chkAttach), B (rdoPrimary) and C (neither) give two contact
                // rows; B's iconkey, say 42, selects the row whose iconkey text is 42, and B
                // supplies ibuskey, iconkey and the ccontact name.
                xContact.XPathSelectElement(primaryContactNode + "/lprimary").Value = "1";
                ccontact = xContact.XPathSelectElement(primaryContactNode + "/ccontact").Value;
            }
                
            
            // The English culture makes "tt" yield AM or PM regardless of the user's locale, and
            // campm/cendampm carry that marker separately from ctime/cendtime.
            var cul = new CultureInfo("en");
            var fmt = Utilities.GetHourFormat() + ":mm";
            XElement xml = new XElement("tables",
                new XElement("ptickler",
                    new XElement("row",
                        new XElement("icomkey", "-1"),
                        new XElement("ibuskey", ibuskey.ToString(CultureInfo.InvariantCulture)),
                        new XElement("crep", apiClient.Username),
                        new XElement("cactivity", "Appointment"),
                        new XElement("cproduct"),
                        new XElement("lclosed", Complete.ToString().ToLower()),
                        new XElement("dcomment", string.Format("{0:yyyy-MM-dd}", StartDate)),
                        new XElement("lbill", "false"),
                        new XElement("ybill", "0"),
                        new XElement("ctime", StartDate.ToString(fmt)),
                        new XElement("campm", StartDate.ToString("tt", cul)),
                        new XElement("denddate", string.Format("{0:yyyy-MM-dd}", EndDate)),
                        new XElement("cendtime", EndDate.ToString(fmt)),
                        new XElement("cendampm", EndDate.ToString("tt", cul)),
                        new XElement("ditemutcstartdate",
                            string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss:fff}",
                                ItemUtcStartDate)),
                        new XElement("lhot", Important.ToString().ToLower()),
                        new XElement("ccontact", ccontact),
                        new XElement("iconkey", iconkey.ToString(CultureInfo.InvariantCulture)),
                        new XElement("cnoteudf3",
                            string.IsNullOrEmpty(Subject)
                                ? string.Empty
                                : Subject.Substring(0, Math.Min(Subject.Length, 180))),
                        new XElement("denterdate", string.Format("{0:yyyy-MM-d}", DateTime.Today)),
                        new XElement("mcomment", Utilities.CleanBody(HtmlBody, true)),
                        new XElement("cemailid", InternetMessageId),
                        new XElement("dcreated", string.Format("{0:yyyy-MM-dd}", DateTime.Today)))));
            // dclosed is appended only for completed appointments, after the fixed fields, so it
            // ends up last in the row or just before the privacy fields.
            if (Complete)
            {
                xml.Element("ptickler")
                    .Element("row")
                    .Add(new XElement("dclosed", string.Format("{0:yyyy-MM-d}", EndDate)));
            }
            // Any value other than exactly "Global", including null or a different casing, adds
            // the privacy scope and team name.
            if (apiClient.ActivityPrivacyScope != "Global")
            {
                xml.Element("ptickler")
                    .Element("row")
                    .Add(
                        new XElement("cprivacyscope", apiClient.ActivityPrivacyScope),
                        new XElement("cteamname", apiClient.TeamName));
            }
            // Places pticklercontacts as a sibling after ptickler inside tables, giving tables,
            // ptickler, pticklercontacts. The null check cannot fail here, since ptickler was
            // built just above.
            XElement row = xml.Element("ptickler");
            if (row != null)
                row.AddAfterSelf(xContact);
            return xml;
        }

        // this is for appointments where we have the ibuskey and can add the icomkey to the pendingitem module when it is imported
        public XElement CreateActivityXml(int ibuskey, ApiClient apiClient)
        {
            // Same row layout as the contact overload, except the caller supplies ibuskey, the
            // contact fields are empty, no pticklercontacts element is added and the UTC start is
            // written only to the minute.
            var cul = new CultureInfo("en");
            var fmt = Utilities.GetHourFormat() + ":mm";
            XElement xml = new XElement("tables",
                new XElement("ptickler",
                    new XElement("row",
                        new XElement("icomkey", "-1"),
                        new XElement("ibuskey", ibuskey.ToString(CultureInfo.InvariantCulture)),
                        new XElement("crep", apiClient.Username),
                        new XElement("cactivity", "Appointment"),
                        new XElement("cproduct"),
                        new XElement("lclosed", Complete.ToString().ToLower()),
                        new XElement("dcomment", string.Format("{0:yyyy-MM-dd}", StartDate)),
                        new XElement("lbill", "false"),
                        new XElement("ybill", "0"),
                        new XElement("ctime", StartDate.ToString(fmt)),
                        new XElement("campm", StartDate.ToString("tt", cul)),
                        new XElement("denddate", string.Format("{0:yyyy-MM-dd}", EndDate)),
                        new XElement("cendtime", EndDate.ToString(fmt)),
                        new XElement("cendampm", EndDate.ToString("tt", cul)),
                        new XElement("ditemutcstartdate",
                            string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm}", ItemUtcStartDate)),
                        new XElement("lhot", Important.ToString().ToLower()),
                        new XElement("ccontact", string.Empty),
                        new XElement("iconkey", string.Empty),
                        new XElement("cnoteudf3",
                            string.IsNullOrEmpty(Subject)
                                ? string.Empty
                                : Subject.Substring(0, Math.Min(Subject.Length, 180))),
                        new XElement("denterdate", string.Format("{0:yyyy-MM-d}", DateTime.Today)),
                        new XElement("mcomment", Utilities.CleanBody(HtmlBody, true)),
                        new XElement("cemailid", InternetMessageId),
                        new XElement("dcreated", string.Format("{0:yyyy-MM-dd}", DateTime.Today)))));
            // Same closing-date and privacy-scope additions as in the contact overload.
            if (Complete)
            {
                xml.Element("ptickler")
                    .Element("row")
                    .Add(new XElement("dclosed", string.Format("{0:yyyy-MM-d}", EndDate)));
            }
            if (apiClient.ActivityPrivacyScope != "Global")
            {
                xml.Element("ptickler")
                    .Element("row")
                    .Add(
                        new XElement("cprivacyscope", apiClient.ActivityPrivacyScope),
                        new XElement("cteamname", apiClient.TeamName));
            }
            return xml;
        }

        // this is for appointments where we only have the icomkey (well, the pticklerkey, but that is for the pendingitem module)
        // in this case we are updating information for an existing pendingitems record
        public static XElement CreateUpdateAppointmentXml(string icomkey, DateTime startDate, DateTime endDate, string body, string subject)
        {
            // Builds a partial row keyed by the given icomkey, carrying only the date, time, body
            // and subject fields; nothing from an instance is used.
            var cul = new CultureInfo("en");
            var fmt = Utilities.GetHourFormat() + ":mm";
            // A null body becomes an empty mcomment instead of being passed to CleanBody; subject
            // is cut to its first 180 characters, so a 250-character subject keeps 180 and "Hi"
            // stays "Hi".
            var xml = new XElement("tables",
                new XElement("ptickler",
                    new XElement("row",
                        new XElement("icomkey", icomkey),
                        new XElement("dcomment", string.Format("{0:yyyy-MM-dd}", startDate)),
                        new XElement("ctime", startDate.ToString(fmt)),
                        new XElement("campm", startDate.ToString("tt", cul)),
                        new XElement("denddate", string.Format("{0:yyyy-MM-dd}", endDate)),
                        new XElement("cendtime", endDate.ToString(fmt)),
                        new XElement("cendampm", endDate.ToString("tt", cul)),
                        new XElement("mcomment", body == null ? string.Empty : Utilities.CleanBody(body, true)),
                        new XElement("cnoteudf3",
                            string.IsNullOrEmpty(subject) ? string.Empty : subject.Substring(0, Math.Min(subject.Length, 180)))
            )));
            return xml;
        }

        /// <summary>
        /// Rebuilds all four lists from scratch, so calling it again discards earlier entries. Each
        /// recipient is released on every path through the loop.
        /// </summary>
        private void PopulateAddresses(AppointmentItem appointmentItem)
        {
            ToAddresses = new List<string>();
            CcAddresses = new List<string>();
            BccAddresses = new List<string>();
            DisplayNames = new List<string[]>();
            foreach (Recipient r in appointmentItem.Recipients)
            {
                // Exchange distribution lists, whether Exchange or Outlook ones, are dropped
                // entirely and contribute no address.
                if (r.AddressEntry.Type.ToUpper() == "EX")
                {
                    if (r.AddressEntry.AddressEntryUserType == OlAddressEntryUserType.olExchangeDistributionListAddressEntry
                        ||
                        r.AddressEntry.AddressEntryUserType == OlAddressEntryUserType.olOutlookDistributionListAddressEntry)
                    {
                        Marshal.ReleaseComObject(r);
                        continue;
                    }
                }

                string address = string.Empty;
                // Exchange entries that point at an Outlook contact are resolved again through the
                // MAPI namespace, and that recipient's SMTP address is used.
                if (r.AddressEntry.Type.ToUpper() == "EX" &&
                r.AddressEntry.AddressEntryUserType == OlAddressEntryUserType.olOutlookContactAddressEntry)
                {
                    var ns = appointmentItem.Application.GetNamespace("MAPI");
                    if (ns == null)
                    {
                        Marshal.ReleaseComObject(r);
                        continue;
                    }
                    Recipient recip = null;
                    try
                    {
                        recip = ns.CreateRecipient(r.Address);
                        address = Utilities.GetSmtpAddress(recip);
                    }
                    catch (System.Exception)
                    {
                        address = string.Empty;
                    }
                    finally
                    {
                        if (recip != null)
                            Marshal.ReleaseComObject(recip);
                        // The namespace is fetched and released once per such recipient rather
                        // than once per call.
                        Marshal.ReleaseComObject(ns);
                    }
                }
                else
                {
                    address = Utilities.GetSmtpAddress(r);
                }
                // Recipients without a usable SMTP address are left out of every list.
                if (string.IsNullOrEmpty(address))
                {
                    Marshal.ReleaseComObject(r);
                    continue;
                }
                // Addresses are stored lowercased and trimmed, and duplicates are kept. A
                // recipient whose Type matches none of the three cases is dropped without an
                // entry.
                switch (r.Type)
                {
                    case (int)OlMailRecipientType.olTo:
                        ToAddresses.Add(address.ToLower().Trim());
                        DisplayNames.Add(new[] { address.ToLower().Trim(), r.Name });
                        break;
                    case (int)OlMailRecipientType.olCC:
                        CcAddresses.Add(address.ToLower().Trim());
                        DisplayNames.Add(new[] { address.ToLower().Trim(), r.Name });
                        break;
                    case (int)OlMailRecipientType.olBCC:
                        BccAddresses.Add(address.ToLower().Trim());
                        DisplayNames.Add(new[] { address.ToLower().Trim(), r.Name });
                        break;
                }
                Marshal.ReleaseComObject(r);
            }
        }

        /// <summary>
        /// Reloads the item by EntryId instead of reusing the constructor's item. When the pending
        /// property reads 1, it writes AddedToIxtafen, the icomkey when AddedToIxtafen is true, and
        /// the current start and end into StartDatePrevious and EndDatePrevious, then saves.
        /// </summary>
        public void SetImportedStatus(_Application outlookApp)
        {
            if (settings.DisableCustomFields)
			    return;
            NameSpace outlookNameSpace = outlookApp.GetNamespace("MAPI");
            AppointmentItem appointmentItem = (AppointmentItem)outlookNameSpace.GetItemFromID(EntryId, Type.Missing);
            // For a recurring series, the occurrence at the series' Start is the one updated; a
            // non-recurring item is its own occurrence, so occurrenceItem and appointmentItem are
            // then the same object.
            RecurrencePattern recurrencePattern = appointmentItem.IsRecurring ? appointmentItem.GetRecurrencePattern() : null;
            AppointmentItem occurrenceItem = appointmentItem.IsRecurring
                ? recurrencePattern.GetOccurrence(appointmentItem.Start)
                : appointmentItem;
            // With no occurrence found, everything obtained so far is released and nothing is
            // written.
            if (occurrenceItem == null)
            {
                if (recurrencePattern != null)
                    Marshal.ReleaseComObject(recurrencePattern);
                Marshal.ReleaseComObject(appointmentItem);
                Marshal.ReleaseComObject(outlookNameSpace);
                return;
            }

            UserProperty addedToIxtafenUp = null;
            UserProperty icomkeyUp = null;
            UserProperty startDatePreviousUp = null;
            UserProperty endDatePreviousUp = null;
            try
            {
                // Unlike the static method below, a failure reading this MAPI property is not
                // caught here, so it propagates after the finally block releases the objects.
                int pending = (int)Convert.ToInt32(occurrenceItem.PropertyAccessor.GetProperty("http://schemas.microsoft.com/mapi/proptag/0x0FF70003"));
                if (pending == 1)
                {
                    // Each user property is looked up first and created only if missing, so
                    // repeated calls reuse the same fields instead of adding new ones.
                    addedToIxtafenUp = occurrenceItem.UserProperties.Find("AddedToIxtafen", Type.Missing) ??
                                      occurrenceItem.UserProperties.Add("AddedToIxtafen",
                                          OlUserPropertyType.olYesNo, Type.Missing,
                                          Type.Missing);
                    Utilities.SuppressPrint(addedToIxtafenUp);
                    addedToIxtafenUp.Value = AddedToIxtafen;
                    icomkeyUp = occurrenceItem.UserProperties.Find("icomkey", Type.Missing);
                    // When AddedToIxtafen is false, an existing icomkey property keeps its old
                    // value and no new one is created.
                    if (AddedToIxtafen)
                    {
                        if (icomkeyUp == null)
                        {
                            icomkeyUp = occurrenceItem.UserProperties.Add("icomkey",
                                OlUserPropertyType.olNumber, Type.Missing,
                                Type.Missing);
                        }
                        Utilities.SuppressPrint(icomkeyUp);
                        icomkeyUp.Value = Icomkey;
                    }
                    startDatePreviousUp = occurrenceItem.UserProperties.Find("StartDatePrevious", Type.Missing) ??
                                          occurrenceItem.UserProperties.Add("StartDatePrevious",
                                              OlUserPropertyType.olDateTime, Type.Missing,
                                              Type.Missing);
                    Utilities.SuppressPrint(startDatePreviousUp);
                    // Records the occurrence's own Start and End at save time, which can differ
                    // from the values held in this instance.
                    startDatePreviousUp.Value = occurrenceItem.Start;
                    endDatePreviousUp = occurrenceItem.UserProperties.Find("EndDatePrevious", Type.Missing) ??
                                        occurrenceItem.UserProperties.Add("EndDatePrevious",
                                            OlUserPropertyType.olDateTime, Type.Missing,
                                            Type.Missing);
                    Utilities.SuppressPrint(endDatePreviousUp);
                    endDatePreviousUp.Value = occurrenceItem.End;
                    occurrenceItem.Save();
                }
            }
            catch (System.UnauthorizedAccessException)
            {
                // swallow
            }
            finally
            {
                // Release runs in the reverse order of acquisition: properties first, then the
                // occurrence, the pattern, the item and finally the namespace.
                if (addedToIxtafenUp != null)
                    Marshal.ReleaseComObject(addedToIxtafenUp);
                if (icomkeyUp != null)
                    Marshal.ReleaseComObject(icomkeyUp);
                if (startDatePreviousUp != null)
                    Marshal.ReleaseComObject(startDatePreviousUp);
                if (endDatePreviousUp != null)
                    Marshal.ReleaseComObject(endDatePreviousUp);
                Marshal.ReleaseComObject(occurrenceItem);
                if (recurrencePattern != null)
                    Marshal.ReleaseComObject(recurrencePattern);
                Marshal.ReleaseComObject(appointmentItem);
                Marshal.ReleaseComObject(outlookNameSpace);
            }

        }

        public static XElement CreateAppointmentUpdatedXml(int icomkey, DateTime startDate, DateTime endDate)
        {
            var cul = new CultureInfo("en");
            var fmt = Utilities.GetHourFormat() + ":mm";
            var xml = new XElement("tables",
                new XElement("ptickler",
                    new XElement("row",
                        new XElement("icomkey", icomkey.ToString(CultureInfo.InvariantCulture)),
                        new XElement("dcomment", string.Format("{0:yyyy-MM-dd}", startDate)),
                        new XElement("ctime", startDate.ToString(fmt)),
                        new XElement("campm", startDate.ToString("tt", cul)),
                        new XElement("denddate", string.Format("{0:yyyy-MM-dd}", endDate)),
                        new XElement("cendtime", endDate.ToString(fmt)),
                        new XElement("cendampm", endDate.ToString("tt", cul)))));
            return xml;
        }

        /// <summary>
        /// Works on an item the caller supplies and keeps owning, so the item itself is not
        /// released here. It marks the item as added and records its current start and end, but
        /// only when the pending property reads 1.
        /// </summary>
        public static void SetPreviousDatesAndAddedToIxtafen(_Application outlookApp, AppointmentItem appointmentItem, Settings settings)
        {
            if (settings.DisableCustomFields)
			   return;
            UserProperty startDatePreviousUp = null;
            UserProperty endDatePreviousUp = null;
            UserProperty addedToIxtafenUp = null ;
            try
            {
                // If reading the property throws for any reason, pending stays 0 and nothing is
                // written or saved.
                int pending = 0;
                try
                {
                    pending = (int)Convert.ToInt32(appointmentItem.PropertyAccessor.GetProperty("http://schemas.microsoft.com/mapi/proptag/0x0FF70003"));
                }
                catch (System.Exception)
                {
                    // swallow
                }
                if (pending == 1)
                {
                    startDatePreviousUp = appointmentItem.UserProperties.Find("StartDatePrevious", Type.Missing) ??
                                          appointmentItem.UserProperties.Add("StartDatePrevious",
                                              Microsoft.Office.Interop.Outlook.OlUserPropertyType.olDateTime,
                                              Type.Missing,
                                              Type.Missing);
                    Utilities.SuppressPrint(startDatePreviousUp);
                    startDatePreviousUp.Value = appointmentItem.Start;
                    endDatePreviousUp = appointmentItem.UserProperties.Find("EndDatePrevious", Type.Missing) ??
                                        appointmentItem.UserProperties.Add("EndDatePrevious",
                                            Microsoft.Office.Interop.Outlook.OlUserPropertyType.olDateTime, Type.Missing,
                                            Type.Missing);
                    Utilities.SuppressPrint(endDatePreviousUp);
                    endDatePreviousUp.Value = appointmentItem.End;
                    addedToIxtafenUp = appointmentItem.UserProperties.Find("AddedToIxtafen", Type.Missing) ?? appointmentItem.UserProperties.Add("AddedToIxtafen",
                                      Microsoft.Office.Interop.Outlook.OlUserPropertyType.olYesNo, Type.Missing,
                                      Type.Missing);
                    Utilities.SuppressPrint(addedToIxtafenUp);
                    // Set to true unconditionally, unlike SetImportedStatus, which copies the
                    // instance's AddedToIxtafen value; no icomkey is written here.
                    addedToIxtafenUp.Value = true;
                    appointmentItem.Save();
                }
            }
            catch (System.UnauthorizedAccessException)
            {
                // swallow
            }
            finally
            {
                if (startDatePreviousUp != null)
                    Marshal.ReleaseComObject(startDatePreviousUp);
                if (endDatePreviousUp != null)
                    Marshal.ReleaseComObject(endDatePreviousUp);
                if (addedToIxtafenUp != null)
                    Marshal.ReleaseComObject(addedToIxtafenUp);
            }
        }
    }
}
