// Stand-in for Outlook's interop assembly: mail, appointment, meeting, task and contact items that save, send, move and raise their events.
using System;
using System.Collections.Generic;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>
    /// What every item shares. ItemEvent carries the item's events ("Open", "Read", "Send", "Write", "AfterWrite",
    /// "Close", "Forward", "Reply", "ReplyAll", "PropertyChange", "CustomPropertyChange", "BeforeDelete",
    /// "AttachmentAdd", "Unload").
    /// </summary>
    public abstract class StubItem
    {
        private string body = "";
        private string htmlBody = "";
        private string subject;
        private OlImportance importance = OlImportance.olImportanceNormal;
        private StubInspector inspector;
        private readonly Dictionary<string, object> fields = new Dictionary<string, object>();

        protected StubItem(OutlookApplication application, OlItemType itemType)
        {
            App = application;
            ItemType = itemType;
            MessageClass = MessageClassOf(itemType);
            EntryID = "";
            CreationTime = DateTime.Now;
            LastModificationTime = CreationTime;
            UserProperties = new StubUserProperties(this);
            Attachments = new StubAttachments(this);
            Recipients = new StubRecipients(this);
            PropertyAccessor = new StubPropertyAccessor(this);
        }

        public event StubEventHandler ItemEvent;

        /// <summary>Raises an item event; false when a handler cancelled it.</summary>
        public bool RaiseItemEvent(string eventName, object argument = null)
        {
            StubEventHandler handler = ItemEvent;
            if (handler == null)
            {
                return true;
            }
            StubCancel cancel = new StubCancel();
            handler(this, eventName, argument, cancel);
            return !cancel.Cancel;
        }

        internal OutlookApplication App { get; }

        internal OlItemType ItemType { get; }

        /// <summary>The folder holding the item (null until it is saved).</summary>
        internal StubFolder Folder { get; set; }

        /// <summary>The folder a new item from Items.Add goes to when saved.</summary>
        internal StubFolder TargetFolder { get; set; }

        public Application Application
        {
            get { return App; }
        }

        public abstract OlObjectClass Class { get; }

        public string MessageClass { get; set; }

        /// <summary>"" until the item is first saved, sent or moved.</summary>
        public string EntryID { get; private set; }

        public DateTime CreationTime { get; set; }

        public DateTime LastModificationTime { get; set; }

        /// <summary>False after a change until the next save.</summary>
        public bool Saved { get; set; }

        /// <summary>Read through PropertyAccessor as PR_INTERNET_MESSAGE_ID; "" when none.</summary>
        public string InternetMessageId { get; set; } = "";

        /// <summary>The folder holding the item, or the one it will be saved to.</summary>
        public dynamic Parent
        {
            get { return Folder ?? TargetFolder ?? DefaultFolder(); }
        }

        internal StubUserProperties UserPropertiesList
        {
            get { return (StubUserProperties)UserProperties; }
        }

        public UserProperties UserProperties { get; }

        public Attachments Attachments { get; }

        public Recipients Recipients { get; }

        public PropertyAccessor PropertyAccessor { get; }

        public string Subject
        {
            get { return subject; }
            set { Set(ref subject, value); }
        }

        /// <summary>Plain text; setting it also sets HTMLBody.</summary>
        public string Body
        {
            get { return body; }
            set
            {
                body = value ?? "";
                htmlBody = "<html><body>" + WebUtility.HtmlEncode(body).Replace("\r\n", "<br>").Replace("\n", "<br>") + "</body></html>";
                Changed("Body");
            }
        }

        /// <summary>HTML; setting it also sets Body to its text.</summary>
        public string HTMLBody
        {
            get { return htmlBody; }
            set
            {
                htmlBody = value ?? "";
                body = HtmlToText(htmlBody);
                Changed("HTMLBody");
            }
        }

        public OlImportance Importance
        {
            get { return importance; }
            set { Set(ref importance, value); }
        }

        public Inspector GetInspector
        {
            get
            {
                if (inspector == null)
                {
                    inspector = new StubInspector(this);
                }
                return inspector;
            }
        }

        /// <summary>Opens the item's inspector: "Read" and "Open" (cancellable), then "InspectorActivate".</summary>
        public void Display(object Modal = null)
        {
            // The Modal argument is ignored. Outlook shows a modal window and waits when Modal is
            // true, but this call returns at once.
            StubInspector window = (StubInspector)GetInspector;
            if (!window.IsOpen)
            {
                window.Opening = true;
                RaiseItemEvent("Read");
                // A handler may cancel the opening or close the item while it opens.
                if (!RaiseItemEvent("Open") || !window.Opening)
                {
                    window.Opening = false;
                    return;
                }
                window.Opening = false;
                window.IsOpen = true;
            }
            App.InspectorOpened(window);
        }

        /// <summary>"Close" (cancellable), saves with olSave, closes the inspector ("InspectorClose"), then "Unload".</summary>
        public void Close(OlInspectorClose SaveMode)
        {
            if (!RaiseItemEvent("Close"))
            {
                return;
            }
            // olPromptForSave shows no prompt and, like olDiscard, does not save. olDiscard also
            // leaves the unsaved changes in this object, where Outlook would drop them.
            if (SaveMode == OlInspectorClose.olSave)
            {
                Save();
            }
            CloseInspector();
            RaiseItemEvent("Unload");
        }

        /// <summary>"Write" (cancellable), stores the item in its folder, "AfterWrite", then the folder's "ItemAdd"/"ItemChange".</summary>
        public void Save()
        {
            if (!RaiseItemEvent("Write"))
            {
                return;
            }
            LastModificationTime = DateTime.Now;
            Saved = true;
            bool isNew = Folder == null;
            if (isNew)
            {
                AssignEntryId();
            }
            RaiseItemEvent("AfterWrite");
            if (isNew)
            {
                (TargetFolder ?? DefaultFolder()).Put(this);
            }
            else
            {
                Folder.OwnItems.Raise("ItemChange", this);
            }
        }

        /// <summary>"BeforeDelete" (cancellable), then moves to Deleted Items (or removes it from there; an unsaved item is dropped).</summary>
        public void Delete()
        {
            if (!RaiseItemEvent("BeforeDelete", this))
            {
                return;
            }
            CloseInspector();
            if (Folder == null)
            {
                return;
            }
            StubFolder deleted = App.NameSpace.Store.GetFolder(OlDefaultFolders.olFolderDeletedItems);
            if (Folder == deleted)
            {
                deleted.Take(this);
                lock (App.ItemsById)
                {
                    App.ItemsById.Remove(EntryID);
                }
                return;
            }
            MoveTo(deleted);
        }

        /// <summary>Moves the item: the old folder raises "ItemRemove", the new one "ItemAdd".</summary>
        public object Move(MAPIFolder DestFldr)
        {
            // Returns this same object and keeps its EntryID. Outlook returns the item as it now
            // sits in the destination, and its EntryID can change when it moves to another store.
            MoveTo((StubFolder)DestFldr);
            return this;
        }

        internal void MoveTo(StubFolder destination)
        {
            AssignEntryId();
            if (Folder != null)
            {
                Folder.Take(this);
            }
            destination.Put(this);
        }

        internal void AssignEntryId()
        {
            if (EntryID != "")
            {
                return;
            }
            EntryID = OutlookApplication.NewId();
            lock (App.ItemsById)
            {
                App.ItemsById[EntryID] = this;
            }
        }

        internal void CloseInspector()
        {
            if (inspector == null)
            {
                return;
            }
            inspector.Opening = false;
            if (inspector.IsOpen)
            {
                inspector.IsOpen = false;
                App.InspectorClosed(inspector);
            }
        }

        internal StubFolder DefaultFolder()
        {
            return App.NameSpace.Store.GetFolder(DefaultFolderType);
        }

        protected abstract OlDefaultFolders DefaultFolderType { get; }

        /// <summary>Marks the item changed and raises "PropertyChange".</summary>
        protected void Changed(string name)
        {
            Saved = false;
            RaiseItemEvent("PropertyChange", name);
        }

        protected void Set<T>(ref T field, T value, [CallerMemberName] string name = null)
        {
            field = value;
            Changed(name);
        }

        protected string GetText([CallerMemberName] string name = null)
        {
            object value;
            return fields.TryGetValue(name, out value) ? (string)value : "";
        }

        protected void SetText(string value, [CallerMemberName] string name = null)
        {
            fields[name] = value ?? "";
            Changed(name);
        }

        internal static string MessageClassOf(OlItemType type)
        {
            switch (type)
            {
                case OlItemType.olAppointmentItem:
                    return "IPM.Appointment";
                case OlItemType.olContactItem:
                    return "IPM.Contact";
                case OlItemType.olTaskItem:
                    return "IPM.Task";
                default:
                    return "IPM.Note";
            }
        }

        private static string HtmlToText(string html)
        {
            string text = Regex.Replace(html, @"<(head|style|script)[^>]*>.*?</\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<br\s*/?>|</p>|</div>|</tr>", "\r\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, "<[^>]*>", "");
            return WebUtility.HtmlDecode(text).Trim();
        }
    }

    public class StubMailItem : StubItem, MailItem
    {
        private string sentOnBehalfOfName = "";

        public StubMailItem(OutlookApplication application)
            : base(application, OlItemType.olMailItem)
        {
        }

        public override OlObjectClass Class
        {
            get { return OlObjectClass.olMail; }
        }

        public string To
        {
            get { return RecipientsList.Names(OlMailRecipientType.olTo); }
            set { RecipientsList.SetNames(OlMailRecipientType.olTo, value); Changed("To"); }
        }

        public string CC
        {
            get { return RecipientsList.Names(OlMailRecipientType.olCC); }
            set { RecipientsList.SetNames(OlMailRecipientType.olCC, value); Changed("CC"); }
        }

        public string BCC
        {
            get { return RecipientsList.Names(OlMailRecipientType.olBCC); }
            set { RecipientsList.SetNames(OlMailRecipientType.olBCC, value); Changed("BCC"); }
        }

        public string SentOnBehalfOfName
        {
            get { return sentOnBehalfOfName; }
            set { Set(ref sentOnBehalfOfName, value); }
        }

        public bool Sent { get; set; }

        public DateTime SentOn { get; set; }

        public string SenderName { get; set; } = "";

        public string SenderEmailAddress { get; set; } = "";

        /// <summary>Null unless the mail was received.</summary>
        public string ReceivedByName { get; set; }

        /// <summary>Null when the mail has no sender address.</summary>
        public AddressEntry Sender
        {
            get { return string.IsNullOrEmpty(SenderEmailAddress) ? null : new StubAddressEntry(SenderName, SenderEmailAddress); }
        }

        internal StubRecipients RecipientsList
        {
            get { return (StubRecipients)Recipients; }
        }

        protected override OlDefaultFolders DefaultFolderType
        {
            get { return OlDefaultFolders.olFolderDrafts; }
        }

        /// <summary>
        /// "ItemSend" on the application and "Send" on the item (both cancellable); then the mail is sent from the
        /// current user, its inspector closes and it moves to Sent Items.
        /// </summary>
        public void Send()
        {
            if (!App.RaiseAppEvent("ItemSend", this) || !RaiseItemEvent("Send"))
            {
                return;
            }
            // Sending here is immediate. There is no Outbox step and no check that the mail has
            // any recipients. The mail goes straight to Sent Items, which Outlook does only after
            // its transport has sent it.
            Recipient user = App.Session.CurrentUser;
            Sent = true;
            SentOn = DateTime.Now;
            SenderName = user.Name;
            SenderEmailAddress = user.Address;
            if (InternetMessageId == "")
            {
                InternetMessageId = "<" + Guid.NewGuid().ToString("N") + "@" + user.Address.Substring(user.Address.IndexOf('@') + 1) + ">";
            }
            Saved = true;
            CloseInspector();
            MoveTo(App.NameSpace.Store.GetFolder(OlDefaultFolders.olFolderSentMail));
        }

        /// <summary>A new mail with the body, attachments and custom properties; "Forward" (cancellable, null then).</summary>
        public MailItem Forward()
        {
            StubMailItem forward = Respond("FW: ");
            ((StubAttachments)forward.Attachments).CopyFrom((StubAttachments)Attachments);
            forward.UserPropertiesList.CopyFrom(UserPropertiesList);
            return RaiseItemEvent("Forward", forward) ? forward : null;
        }

        /// <summary>A new mail to the sender; "Reply" (cancellable, null then).</summary>
        public MailItem Reply()
        {
            StubMailItem reply = Respond("RE: ");
            reply.To = SenderEmailAddress;
            return RaiseItemEvent("Reply", reply) ? reply : null;
        }

        /// <summary>A new mail to the sender and the other recipients; "ReplyAll" (cancellable, null then).</summary>
        public MailItem ReplyAll()
        {
            StubMailItem reply = Respond("RE: ");
            string self = App.Session.CurrentUser.Address;
            List<string> to = new List<string>();
            foreach (string address in new[] { SenderEmailAddress, RecipientsList.Addresses(OlMailRecipientType.olTo), RecipientsList.Addresses(OlMailRecipientType.olCC) })
            {
                foreach (string one in address.Split(';'))
                {
                    if (one.Trim().Length > 0 && !string.Equals(one.Trim(), self, StringComparison.OrdinalIgnoreCase))
                    {
                        to.Add(one.Trim());
                    }
                }
            }
            // Every address lands on the To line. Outlook's ReplyAll keeps the original CC
            // recipients on the CC line.
            reply.To = string.Join(";", to);
            return RaiseItemEvent("ReplyAll", reply) ? reply : null;
        }

        private StubMailItem Respond(string prefix)
        {
            StubMailItem response = new StubMailItem(App);
            response.Subject = prefix + Subject;
            // The original HTML is copied as it is, without the header block that Outlook places
            // above the quoted message.
            response.HTMLBody = HTMLBody;
            response.Importance = Importance;
            return response;
        }
    }

    public class StubAppointmentItem : StubItem, AppointmentItem
    {
        private DateTime start;
        private DateTime end;
        private string location = "";
        private OlMeetingStatus meetingStatus = OlMeetingStatus.olNonMeeting;

        public StubAppointmentItem(OutlookApplication application)
            : base(application, OlItemType.olAppointmentItem)
        {
            DateTime now = DateTime.Now;
            start = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute >= 30 ? 30 : 0, 0).AddMinutes(30);
            end = start.AddMinutes(30);
            GlobalAppointmentID = "040000008200E00074C5B7101A82E008" + Guid.NewGuid().ToString("N").ToUpperInvariant();
        }

        public override OlObjectClass Class
        {
            get { return OlObjectClass.olAppointment; }
        }

        public DateTime Start
        {
            get { return start; }
            set { Set(ref start, value); }
        }

        public DateTime End
        {
            get { return end; }
            set { Set(ref end, value); }
        }

        public DateTime StartUTC
        {
            get { return start.ToUniversalTime(); }
        }

        public string Location
        {
            get { return location; }
            set { Set(ref location, value); }
        }

        public OlMeetingStatus MeetingStatus
        {
            get { return meetingStatus; }
            set { Set(ref meetingStatus, value); }
        }

        public string GlobalAppointmentID { get; }

        public bool IsRecurring { get; set; }

        protected override OlDefaultFolders DefaultFolderType
        {
            get { return OlDefaultFolders.olFolderCalendar; }
        }

        public RecurrencePattern GetRecurrencePattern()
        {
            return new StubRecurrencePattern(this);
        }

        /// <summary>Sends the meeting: "ItemSend" and "Send" (cancellable), then it is kept in its folder.</summary>
        public void Send()
        {
            if (!App.RaiseAppEvent("ItemSend", this) || !RaiseItemEvent("Send"))
            {
                return;
            }
            Saved = true;
            CloseInspector();
            if (Folder == null)
            {
                MoveTo(TargetFolder ?? DefaultFolder());
            }
        }
    }

    /// <summary>A meeting request as received in the Inbox.</summary>
    public class StubMeetingItem : StubItem, MeetingItem
    {
        public StubMeetingItem(OutlookApplication application)
            : base(application, OlItemType.olMailItem)
        {
            MessageClass = "IPM.Schedule.Meeting.Request";
        }

        public override OlObjectClass Class
        {
            get { return OlObjectClass.olMeetingRequest; }
        }

        protected override OlDefaultFolders DefaultFolderType
        {
            get { return OlDefaultFolders.olFolderInbox; }
        }
    }

    public class StubTaskItem : StubItem, TaskItem
    {
        /// <summary>Outlook's "no date".</summary>
        public static readonly DateTime NoDate = new DateTime(4501, 1, 1);

        private DateTime startDate = NoDate;
        private DateTime dueDate = NoDate;
        private bool complete;

        public StubTaskItem(OutlookApplication application)
            : base(application, OlItemType.olTaskItem)
        {
        }

        public override OlObjectClass Class
        {
            get { return OlObjectClass.olTask; }
        }

        public DateTime StartDate
        {
            get { return startDate; }
            set { Set(ref startDate, value); }
        }

        public DateTime DueDate
        {
            get { return dueDate; }
            set { Set(ref dueDate, value); }
        }

        public bool Complete
        {
            get { return complete; }
            set { Set(ref complete, value); }
        }

        protected override OlDefaultFolders DefaultFolderType
        {
            get { return OlDefaultFolders.olFolderTasks; }
        }
    }

    public class StubContactItem : StubItem, ContactItem
    {
        public StubContactItem(OutlookApplication application)
            : base(application, OlItemType.olContactItem)
        {
        }

        public override OlObjectClass Class
        {
            get { return OlObjectClass.olContact; }
        }

        public string Title { get { return GetText(); } set { SetText(value); } }
        public string FirstName { get { return GetText(); } set { SetText(value); } }
        public string LastName { get { return GetText(); } set { SetText(value); } }
        public string CompanyName { get { return GetText(); } set { SetText(value); } }
        public string JobTitle { get { return GetText(); } set { SetText(value); } }
        public string Email1Address { get { return GetText(); } set { SetText(value); } }
        public string BusinessAddressStreet { get { return GetText(); } set { SetText(value); } }
        public string BusinessAddressCity { get { return GetText(); } set { SetText(value); } }
        public string BusinessAddressState { get { return GetText(); } set { SetText(value); } }
        public string BusinessAddressPostalCode { get { return GetText(); } set { SetText(value); } }
        public string BusinessAddressCountry { get { return GetText(); } set { SetText(value); } }
        public string BusinessTelephoneNumber { get { return GetText(); } set { SetText(value); } }
        public string Business2TelephoneNumber { get { return GetText(); } set { SetText(value); } }
        public string BusinessFaxNumber { get { return GetText(); } set { SetText(value); } }
        public string MobileTelephoneNumber { get { return GetText(); } set { SetText(value); } }

        public string FullName
        {
            // Built from first and last name only, and read-only. Outlook's FullName also includes
            // title, middle name and suffix, and it can be set.
            get { return (FirstName + " " + LastName).Trim(); }
        }

        /// <summary>The whole business address, built from its parts unless set.</summary>
        public string BusinessAddress
        {
            get
            {
                string address = GetText();
                if (address != "")
                {
                    return address;
                }
                string cityLine = (BusinessAddressCity + ", " + BusinessAddressState + " " + BusinessAddressPostalCode).Trim(' ', ',');
                List<string> lines = new List<string>();
                foreach (string line in new[] { BusinessAddressStreet, cityLine, BusinessAddressCountry })
                {
                    if (line != "")
                    {
                        lines.Add(line);
                    }
                }
                return string.Join("\r\n", lines);
            }
            set { SetText(value); }
        }

        protected override OlDefaultFolders DefaultFolderType
        {
            get { return OlDefaultFolders.olFolderContacts; }
        }
    }
}
