// Stand-in for Outlook's interop assembly: the object model's interfaces, shaped as the add-in uses them.
using System;
using System.Collections;

namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>
    /// Outlook's Application interface names a coclass, so it can be created with new. This one
    /// cannot. Neither it nor the item interfaces here declare Outlook's event members.
    /// </summary>
    public interface _Application
    {
        Explorers Explorers { get; }
        NameSpace Session { get; }
        Explorer ActiveExplorer();
        Inspector ActiveInspector();
        dynamic ActiveWindow();
        dynamic CreateItem(OlItemType ItemType);
        NameSpace GetNamespace(string Type);
    }

    public interface Application : _Application
    {
    }

    public interface NameSpace
    {
        Recipient CurrentUser { get; }
        Store DefaultStore { get; }
        OlExchangeConnectionMode ExchangeConnectionMode { get; }
        Stores Stores { get; }
        Recipient CreateRecipient(string RecipientName);
        MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType);
        MAPIFolder GetFolderFromID(string EntryIDFolder, object EntryIDStore = null);
        dynamic GetItemFromID(string EntryIDItem, object EntryIDStore = null);
    }

    public interface Store
    {
        string DisplayName { get; }
        OlExchangeStoreType ExchangeStoreType { get; }
        bool IsCachedExchange { get; }
        string StoreID { get; }
        MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType);
        MAPIFolder GetRootFolder();
    }

    public interface Stores : IEnumerable
    {
        int Count { get; }
        Store this[object Index] { get; }
    }

    public interface MAPIFolder
    {
        OlObjectClass Class { get; }
        OlItemType DefaultItemType { get; }
        string DefaultMessageClass { get; }
        string EntryID { get; }
        string FolderPath { get; }
        Folders Folders { get; }
        Items Items { get; }
        string Name { get; }
        string StoreID { get; }
    }

    public interface Folder : MAPIFolder
    {
    }

    public interface Folders : IEnumerable
    {
        int Count { get; }
        MAPIFolder this[object Index] { get; }
        MAPIFolder Add(string Name, object Type = null);
    }

    /// <summary>
    /// Outlook's Items also has Find, Sort, GetFirst and GetNext, and raises ItemAdd, ItemChange
    /// and ItemRemove as events. Here it can only count, index, add, restrict and enumerate.
    /// </summary>
    public interface Items : IEnumerable
    {
        int Count { get; }
        dynamic this[object Index] { get; }
        dynamic Add(object Type = null);
        Items Restrict(string Filter);
    }

    public interface Explorer
    {
        string Caption { get; }
        Folder CurrentFolder { get; }
        Selection Selection { get; }
        OlWindowState WindowState { get; }
        void Activate();
        void Close();
    }

    /// <summary>
    /// Only a count and enumeration. Outlook's Explorers can also index and add explorers, and it
    /// raises NewExplorer.
    /// </summary>
    public interface Explorers : IEnumerable
    {
        int Count { get; }
    }

    public interface Selection : IEnumerable
    {
        int Count { get; }
        dynamic this[object Index] { get; }
    }

    public interface Inspector
    {
        string Caption { get; }
        dynamic CurrentItem { get; }
        OlEditorType EditorType { get; }
        dynamic WordEditor { get; }
        void Activate();
        void Close(OlInspectorClose SaveMode);
    }

    /// <summary>
    /// Outlook's MailItem also carries the item events (Send, Write, Open and the rest) as .NET
    /// events. Here they are absent, and StubItem.ItemEvent delivers them by string name instead.
    /// </summary>
    public interface MailItem
    {
        Application Application { get; }
        Attachments Attachments { get; }
        string BCC { get; set; }
        string Body { get; set; }
        string CC { get; set; }
        OlObjectClass Class { get; }
        string EntryID { get; }
        Inspector GetInspector { get; }
        string HTMLBody { get; set; }
        OlImportance Importance { get; set; }
        string MessageClass { get; set; }
        dynamic Parent { get; }
        PropertyAccessor PropertyAccessor { get; }
        string ReceivedByName { get; }
        Recipients Recipients { get; }
        AddressEntry Sender { get; }
        string SenderEmailAddress { get; }
        string SenderName { get; }
        bool Sent { get; }
        DateTime SentOn { get; }
        string SentOnBehalfOfName { get; set; }
        string Subject { get; set; }
        string To { get; set; }
        UserProperties UserProperties { get; }
        void Close(OlInspectorClose SaveMode);
        void Delete();
        void Display(object Modal = null);
        MailItem Forward();
        object Move(MAPIFolder DestFldr);
        MailItem Reply();
        MailItem ReplyAll();
        void Save();
        void Send();
    }

    public interface AppointmentItem
    {
        Application Application { get; }
        Attachments Attachments { get; }
        string Body { get; set; }
        OlObjectClass Class { get; }
        DateTime End { get; set; }
        string EntryID { get; }
        Inspector GetInspector { get; }
        string GlobalAppointmentID { get; }
        OlImportance Importance { get; set; }
        bool IsRecurring { get; }
        DateTime LastModificationTime { get; }
        string Location { get; set; }
        OlMeetingStatus MeetingStatus { get; set; }
        string MessageClass { get; set; }
        PropertyAccessor PropertyAccessor { get; }
        Recipients Recipients { get; }
        DateTime Start { get; set; }
        DateTime StartUTC { get; }
        string Subject { get; set; }
        UserProperties UserProperties { get; }
        void Close(OlInspectorClose SaveMode);
        void Delete();
        void Display(object Modal = null);
        RecurrencePattern GetRecurrencePattern();
        object Move(MAPIFolder DestFldr);
        void Save();
        void Send();
    }

    public interface MeetingItem
    {
        Application Application { get; }
        string Body { get; set; }
        OlObjectClass Class { get; }
        string EntryID { get; }
        string MessageClass { get; set; }
        Recipients Recipients { get; }
        string Subject { get; set; }
        UserProperties UserProperties { get; }
        void Close(OlInspectorClose SaveMode);
        void Delete();
        void Display(object Modal = null);
        object Move(MAPIFolder DestFldr);
        void Save();
    }

    public interface TaskItem
    {
        Application Application { get; }
        Attachments Attachments { get; }
        string Body { get; set; }
        OlObjectClass Class { get; }
        bool Complete { get; set; }
        DateTime DueDate { get; set; }
        string EntryID { get; }
        Inspector GetInspector { get; }
        OlImportance Importance { get; set; }
        DateTime LastModificationTime { get; }
        string MessageClass { get; set; }
        PropertyAccessor PropertyAccessor { get; }
        Recipients Recipients { get; }
        DateTime StartDate { get; set; }
        string Subject { get; set; }
        UserProperties UserProperties { get; }
        void Close(OlInspectorClose SaveMode);
        void Delete();
        void Display(object Modal = null);
        object Move(MAPIFolder DestFldr);
        void Save();
    }

    public interface ContactItem
    {
        Application Application { get; }
        string Business2TelephoneNumber { get; set; }
        string BusinessAddress { get; set; }
        string BusinessAddressCity { get; set; }
        string BusinessAddressCountry { get; set; }
        string BusinessAddressPostalCode { get; set; }
        string BusinessAddressState { get; set; }
        string BusinessAddressStreet { get; set; }
        string BusinessFaxNumber { get; set; }
        string BusinessTelephoneNumber { get; set; }
        OlObjectClass Class { get; }
        string CompanyName { get; set; }
        string Email1Address { get; set; }
        string EntryID { get; }
        string FirstName { get; set; }
        string FullName { get; }
        Inspector GetInspector { get; }
        string JobTitle { get; set; }
        DateTime LastModificationTime { get; }
        string LastName { get; set; }
        string MessageClass { get; set; }
        string MobileTelephoneNumber { get; set; }
        string Title { get; set; }
        UserProperties UserProperties { get; }
        void Close(OlInspectorClose SaveMode);
        void Delete();
        void Display(object Modal = null);
        object Move(MAPIFolder DestFldr);
        void Save();
    }

    /// <summary>
    /// Empty here. Outlook's NoteItem has members such as Body, Subject and Save.
    /// </summary>
    public interface NoteItem
    {
    }

    public interface RecurrencePattern
    {
        AppointmentItem GetOccurrence(DateTime StartDate);
    }

    public interface Recipient
    {
        string Address { get; }
        AddressEntry AddressEntry { get; }
        string Name { get; }
        PropertyAccessor PropertyAccessor { get; }
        bool Resolved { get; }
        int Type { get; set; }
        bool Resolve();
    }

    public interface Recipients : IEnumerable
    {
        int Count { get; }
        Recipient this[object Index] { get; }
        Recipient Add(string Name);
    }

    public interface AddressEntry
    {
        string Address { get; }
        OlAddressEntryUserType AddressEntryUserType { get; }
        string Name { get; }
        string Type { get; }
        ExchangeUser GetExchangeUser();
    }

    public interface ExchangeUser : AddressEntry
    {
        string PrimarySmtpAddress { get; }
    }

    public interface Attachment
    {
        string DisplayName { get; set; }
        string FileName { get; }
        int Index { get; }
        int Size { get; }
        OlAttachmentType Type { get; }
        void SaveAsFile(string Path);
    }

    public interface Attachments : IEnumerable
    {
        int Count { get; }
        Attachment Add(object Source, object Type = null, object Position = null, object DisplayName = null);
        Attachment Item(object Index);
    }

    public interface UserProperties : IEnumerable
    {
        int Count { get; }
        UserProperty this[object Index] { get; }
        UserProperty Add(string Name, OlUserPropertyType Type, object AddToFolderFields = null, object DisplayFormat = null);
        UserProperty Find(string Name, object Custom = null);
        void Remove(int Index);
    }

    public interface UserProperty
    {
        string Name { get; }
        OlUserPropertyType Type { get; }
        dynamic Value { get; set; }
    }

    /// <summary>
    /// Only reads properties. Outlook's PropertyAccessor can also set and delete properties and
    /// convert between binary and string forms.
    /// </summary>
    public interface PropertyAccessor
    {
        dynamic GetProperty(string SchemaName);
    }
}
