// Stand-in for Outlook's interop assembly: item collections and filters, recipients, attachments, custom properties and MAPI properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>
    /// A folder's items (1-based), or a restricted view of them. ItemsEvent carries the folder's "ItemAdd",
    /// "ItemChange" and "ItemRemove" (source = the folder).
    /// </summary>
    public class StubItems : Items
    {
        private readonly StubFolder folder;
        private readonly List<StubItem> view;

        internal StubItems(StubFolder folder, List<StubItem> view)
        {
            this.folder = folder;
            this.view = view;
        }

        public event StubEventHandler ItemsEvent;

        public int Count
        {
            get { return Current().Count; }
        }

        public dynamic this[object Index]
        {
            get { return Current()[Convert.ToInt32(Index) - 1]; }
        }

        /// <summary>A new, unsaved item that goes to this folder when saved.</summary>
        public dynamic Add(object Type = null)
        {
            OlItemType type = Type is OlItemType || Type is int ? (OlItemType)Convert.ToInt32(Type) : folder.DefaultItemType;
            return folder.Application.NewItem(type, folder);
        }

        /// <summary>The items that match a filter such as "[Start] > '1/1/2024 10:00 AM' AND [Subject] = 'x'".</summary>
        public Items Restrict(string Filter)
        {
            // Only the bracketed Jet-style conditions are understood: an "@SQL=" DASL query or
            // NOT, both of which Outlook accepts, fails to parse here, and parentheses that group
            // several conditions are stripped only at the ends of each piece, so they no longer
            // group.
            Predicate<StubItem> test = ItemFilter.Parse(Filter);
            return new StubItems(folder, Current().FindAll(test));
        }

        public IEnumerator GetEnumerator()
        {
            return Current().GetEnumerator();
        }

        internal void Raise(string eventName, object argument)
        {
            StubEventHandler handler = ItemsEvent;
            if (handler != null)
            {
                handler(folder, eventName, argument, new StubCancel());
            }
        }

        private List<StubItem> Current()
        {
            return view ?? folder.Snapshot();
        }
    }

    /// <summary>
    /// Outlook's filter language as far as the add-in uses it: "[Property] op value" with =, &lt;&gt;, &lt;, &gt;, &lt;=, &gt;=,
    /// values in single or double quotes (dates in the current culture), joined by AND and OR.
    /// A property is an item property or else a custom property.
    /// </summary>
    internal static class ItemFilter
    {
        private static readonly Regex condition = new Regex("^\\s*\\[([^\\]]+)\\]\\s*(<>|<=|>=|=|<|>)\\s*(?:\"([^\"]*)\"|'([^']*)'|(\\S+))\\s*$");

        internal static Predicate<StubItem> Parse(string filter)
        {
            List<List<Predicate<StubItem>>> alternatives = new List<List<Predicate<StubItem>>>();
            foreach (string alternative in Regex.Split(filter, "\\s+OR\\s+", RegexOptions.IgnoreCase))
            {
                List<Predicate<StubItem>> conditions = new List<Predicate<StubItem>>();
                foreach (string text in Regex.Split(alternative, "\\s+AND\\s+", RegexOptions.IgnoreCase))
                {
                    conditions.Add(ParseCondition(text.Trim().TrimStart('(').TrimEnd(')')));
                }
                alternatives.Add(conditions);
            }
            return item => alternatives.Exists(conditions => conditions.TrueForAll(test => test(item)));
        }

        private static Predicate<StubItem> ParseCondition(string text)
        {
            Match match = condition.Match(text);
            if (!match.Success)
            {
                throw new COMException("Cannot parse condition. Error at \"" + text + "\".");
            }
            string name = match.Groups[1].Value;
            string op = match.Groups[2].Value;
            string literal = match.Groups[3].Success ? match.Groups[3].Value : match.Groups[4].Success ? match.Groups[4].Value : match.Groups[5].Value;
            return item =>
            {
                object value = ValueOf(item, name);
                if (value == null)
                {
                    return false;
                }
                int result = Compare(value, literal);
                switch (op)
                {
                    case "=":
                        return result == 0;
                    case "<>":
                        return result != 0;
                    case "<":
                        return result < 0;
                    case ">":
                        return result > 0;
                    case "<=":
                        return result <= 0;
                    default:
                        return result >= 0;
                }
            };
        }

        private static object ValueOf(StubItem item, string name)
        {
            PropertyInfo property = item.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
            if (property != null)
            {
                return property.GetValue(item, null);
            }
            UserProperty userProperty = item.UserProperties.Find(name);
            return userProperty == null ? null : (object)userProperty.Value;
        }

        private static int Compare(object value, string literal)
        {
            if (value is DateTime)
            {
                // Outlook compares dates to the minute.
                DateTime date = (DateTime)value;
                date = new DateTime(date.Year, date.Month, date.Day, date.Hour, date.Minute, 0);
                return date.CompareTo(DateTime.Parse(literal, CultureInfo.CurrentCulture));
            }
            if (value is bool)
            {
                bool flag = literal == "1" || literal == "-1" || string.Equals(literal, "true", StringComparison.OrdinalIgnoreCase);
                return ((bool)value).CompareTo(flag);
            }
            if (value is Enum || value is int || value is double || value is long || value is float || value is decimal)
            {
                return Convert.ToDouble(value).CompareTo(double.Parse(literal, CultureInfo.InvariantCulture));
            }
            return string.Compare(Convert.ToString(value), literal, StringComparison.OrdinalIgnoreCase);
        }
    }

    public class StubRecurrencePattern : RecurrencePattern
    {
        private readonly StubAppointmentItem master;

        internal StubRecurrencePattern(StubAppointmentItem master)
        {
            this.master = master;
        }

        /// <summary>The stand-in keeps no separate occurrences: the occurrence is the appointment itself.</summary>
        public AppointmentItem GetOccurrence(DateTime StartDate)
        {
            // StartDate is ignored: any date, even one on which the series has no occurrence,
            // gives the master appointment, whereas Outlook raises an error when there is no
            // occurrence at that start time.
            return master;
        }
    }

    public class StubRecipients : Recipients
    {
        private readonly StubItem owner;
        internal readonly List<StubRecipient> List = new List<StubRecipient>();

        internal StubRecipients(StubItem owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return List.Count; }
        }

        public Recipient this[object Index]
        {
            get { return List[Convert.ToInt32(Index) - 1]; }
        }

        /// <summary>A To recipient from "address", "Name &lt;address&gt;" or a contact's name (an appointment's required attendee).</summary>
        public Recipient Add(string Name)
        {
            StubRecipient recipient = new StubRecipient(owner.App, Name);
            List.Add(recipient);
            owner.Saved = false;
            if (owner is StubAppointmentItem)
            {
                // An attendee added to the appointment changes its RequiredAttendees.
                owner.RaiseItemEvent("PropertyChange", "RequiredAttendees");
            }
            return recipient;
        }

        public IEnumerator GetEnumerator()
        {
            return new List<StubRecipient>(List).GetEnumerator();
        }

        internal string Names(OlMailRecipientType type)
        {
            return string.Join("; ", List.FindAll(r => r.Type == (int)type).ConvertAll(r => r.Name));
        }

        internal string Addresses(OlMailRecipientType type)
        {
            return string.Join(";", List.FindAll(r => r.Type == (int)type).ConvertAll(r => r.Address));
        }

        internal void SetNames(OlMailRecipientType type, string names)
        {
            List.RemoveAll(r => r.Type == (int)type);
            foreach (string name in (names ?? "").Split(';', ','))
            {
                if (name.Trim().Length > 0)
                {
                    Add(name.Trim()).Type = (int)type;
                }
            }
        }
    }

    public class StubRecipient : Recipient
    {
        private readonly OutlookApplication application;

        internal StubRecipient(OutlookApplication application, string text)
        {
            this.application = application;
            text = (text ?? "").Trim();
            Match match = Regex.Match(text, "^(.*)<([^>]+)>$");
            if (match.Success)
            {
                Name = match.Groups[1].Value.Trim().Trim('"');
                Address = match.Groups[2].Value.Trim();
                if (Name == "")
                {
                    Name = Address;
                }
            }
            else
            {
                Name = text;
                Address = text.Contains("@") ? text : "";
            }
            Type = (int)OlMailRecipientType.olTo;
            PropertyAccessor = new StubPropertyAccessor(this);
            // Each recipient is resolved as soon as it is made, whereas Outlook leaves a newly
            // added recipient unresolved until Resolve or ResolveAll is called.
            Resolve();
        }

        public string Name { get; private set; }

        public string Address { get; private set; }

        public int Type { get; set; }

        public bool Resolved
        {
            get { return Address != ""; }
        }

        public AddressEntry AddressEntry
        {
            get { return new StubAddressEntry(Name, Address); }
        }

        public PropertyAccessor PropertyAccessor { get; }

        /// <summary>An address is resolved as it is; a name through the Contacts folder (full name or e-mail).</summary>
        public bool Resolve()
        {
            if (Address == "")
            {
                // Only the Contacts folder is searched, by full name and each contact's first
                // e-mail address, whereas Outlook resolves against the address lists it is set to
                // use, such as the Global Address List.
                foreach (StubItem item in application.NameSpace.Store.GetFolder(OlDefaultFolders.olFolderContacts).Snapshot())
                {
                    StubContactItem contact = item as StubContactItem;
                    if (contact != null && contact.Email1Address != "" && string.Equals(contact.FullName, Name, StringComparison.OrdinalIgnoreCase))
                    {
                        Address = contact.Email1Address;
                        break;
                    }
                }
            }
            return Resolved;
        }
    }

    /// <summary>An SMTP address entry (the stand-in has no Exchange users).</summary>
    public class StubAddressEntry : AddressEntry
    {
        internal StubAddressEntry(string name, string address)
        {
            Name = name;
            Address = address;
        }

        public string Address { get; }

        public OlAddressEntryUserType AddressEntryUserType
        {
            get { return OlAddressEntryUserType.olSmtpAddressEntry; }
        }

        public string Name { get; }

        public string Type
        {
            get { return "SMTP"; }
        }

        public ExchangeUser GetExchangeUser()
        {
            return null;
        }
    }

    public class StubAttachments : Attachments
    {
        private readonly StubItem owner;
        internal readonly List<StubAttachment> List = new List<StubAttachment>();

        internal StubAttachments(StubItem owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return List.Count; }
        }

        /// <summary>Attaches a copy of the file at Source; raises the item's "AttachmentAdd".</summary>
        public Attachment Add(object Source, object Type = null, object Position = null, object DisplayName = null)
        {
            // Source must be a file path here; Outlook also accepts an Outlook item, which it
            // attaches as an embedded item. Position is ignored here, whereas Outlook uses it to
            // place the attachment in a rich-text body.
            string path = (string)Source;
            OlAttachmentType type = Type is OlAttachmentType || Type is int ? (OlAttachmentType)Convert.ToInt32(Type) : OlAttachmentType.olByValue;
            // The file's bytes are copied whatever the type, so olByReference still gives a copy,
            // not a link to the file.
            StubAttachment attachment = new StubAttachment(this, Path.GetFileName(path), File.ReadAllBytes(path), type);
            if (DisplayName is string)
            {
                attachment.DisplayName = (string)DisplayName;
            }
            List.Add(attachment);
            owner.Saved = false;
            owner.RaiseItemEvent("AttachmentAdd", attachment);
            return attachment;
        }

        /// <summary>1-based.</summary>
        public Attachment Item(object Index)
        {
            return List[Convert.ToInt32(Index) - 1];
        }

        public IEnumerator GetEnumerator()
        {
            return new List<StubAttachment>(List).GetEnumerator();
        }

        internal void CopyFrom(StubAttachments other)
        {
            foreach (StubAttachment attachment in other.List)
            {
                List.Add(new StubAttachment(this, attachment.FileName, attachment.Content, attachment.Type) { DisplayName = attachment.DisplayName });
            }
        }
    }

    public class StubAttachment : Attachment
    {
        private readonly StubAttachments owner;
        internal readonly byte[] Content;

        internal StubAttachment(StubAttachments owner, string fileName, byte[] content, OlAttachmentType type)
        {
            this.owner = owner;
            FileName = fileName;
            DisplayName = fileName;
            Content = content;
            Type = type;
        }

        public string DisplayName { get; set; }

        public string FileName { get; }

        public int Index
        {
            get { return owner.List.IndexOf(this) + 1; }
        }

        public int Size
        {
            get { return Content.Length; }
        }

        public OlAttachmentType Type { get; }

        public void SaveAsFile(string Path)
        {
            File.WriteAllBytes(Path, Content);
        }
    }

    public class StubUserProperties : UserProperties
    {
        private readonly StubItem owner;
        internal readonly List<StubUserProperty> List = new List<StubUserProperty>();

        internal StubUserProperties(StubItem owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return List.Count; }
        }

        /// <summary>By 1-based index or by name (null when there is none).</summary>
        public UserProperty this[object Index]
        {
            get { return Index is string ? Find((string)Index) : List[Convert.ToInt32(Index) - 1]; }
        }

        /// <summary>A new custom property holding its type's empty value (the existing one if the name is taken).</summary>
        public UserProperty Add(string Name, OlUserPropertyType Type, object AddToFolderFields = null, object DisplayFormat = null)
        {
            // AddToFolderFields and DisplayFormat are ignored here; in Outlook the first also adds
            // the property as a field of the folder, which views and filters on the folder use.
            UserProperty existing = Find(Name);
            if (existing != null)
            {
                return existing;
            }
            StubUserProperty property = new StubUserProperty(owner, Name, Type);
            List.Add(property);
            owner.Saved = false;
            return property;
        }

        public UserProperty Find(string Name, object Custom = null)
        {
            // Custom is ignored and only custom properties are searched, as in Outlook when Custom
            // is true; with false, Outlook also searches the item's built-in properties.
            return List.Find(p => string.Equals(p.Name, Name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>1-based.</summary>
        public void Remove(int Index)
        {
            List.RemoveAt(Index - 1);
            owner.Saved = false;
        }

        public IEnumerator GetEnumerator()
        {
            return new List<StubUserProperty>(List).GetEnumerator();
        }

        internal void CopyFrom(StubUserProperties other)
        {
            foreach (StubUserProperty property in other.List)
            {
                List.Add(new StubUserProperty(owner, property.Name, property.Type) { StoredValue = property.StoredValue });
            }
        }
    }

    /// <summary>
    /// A custom property. Value is kept in the property's type as Outlook does: olNumber as double, olYesNo as bool,
    /// olDateTime as DateTime (4501-01-01 = none), olText as string. Setting it raises the item's "CustomPropertyChange".
    /// </summary>
    public class StubUserProperty : UserProperty
    {
        private readonly StubItem owner;
        internal object StoredValue;

        internal StubUserProperty(StubItem owner, string name, OlUserPropertyType type)
        {
            this.owner = owner;
            Name = name;
            Type = type;
            StoredValue = Coerce(type, null);
        }

        public string Name { get; }

        public OlUserPropertyType Type { get; }

        /// <summary>Whether the property prints with the item.</summary>
        public bool Printable { get; set; } = true;

        public dynamic Value
        {
            get { return StoredValue; }
            set
            {
                StoredValue = Coerce(Type, (object)value);
                owner.Saved = false;
                owner.RaiseItemEvent("CustomPropertyChange", Name);
            }
        }

        private static object Coerce(OlUserPropertyType type, object value)
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            switch (type)
            {
                case OlUserPropertyType.olNumber:
                    if (value == null)
                    {
                        return 0.0;
                    }
                    if (value is DateTime)
                    {
                        return ((DateTime)value).ToOADate();
                    }
                    return Convert.ToDouble(value, culture);
                case OlUserPropertyType.olYesNo:
                    if (value == null)
                    {
                        return false;
                    }
                    if (value is DateTime)
                    {
                        return ((DateTime)value).ToOADate() != 0;
                    }
                    bool flag;
                    if (value is string && bool.TryParse((string)value, out flag))
                    {
                        return flag;
                    }
                    return Convert.ToDouble(value, culture) != 0;
                case OlUserPropertyType.olDateTime:
                    if (value == null)
                    {
                        return new DateTime(4501, 1, 1);
                    }
                    if (value is double)
                    {
                        return DateTime.FromOADate((double)value);
                    }
                    return Convert.ToDateTime(value, culture);
                case OlUserPropertyType.olText:
                    return value == null ? "" : Convert.ToString(value, culture);
                default:
                    return value;
            }
        }
    }

    /// <summary>
    /// MAPI properties by schema name: PR_INTERNET_MESSAGE_ID (0x1035), PR_ACCESS_LEVEL (0x0FF7, always 1 = may modify),
    /// PR_SMTP_ADDRESS (0x39FE, recipients) and PR_SENDER_SMTP_ADDRESS (0x5D01, mail). Others are not found.
    /// </summary>
    public class StubPropertyAccessor : PropertyAccessor
    {
        private readonly object owner;

        internal StubPropertyAccessor(object owner)
        {
            this.owner = owner;
        }

        public dynamic GetProperty(string SchemaName)
        {
            // Only the first six characters of the tag after the last slash are compared, so the
            // property-type suffix is not checked, whereas Outlook reads the tag as both property
            // id and type.
            string tag = SchemaName.Substring(SchemaName.LastIndexOf('/') + 1).ToUpperInvariant();
            string id = tag.Length >= 6 ? tag.Substring(0, 6) : tag;
            StubItem item = owner as StubItem;
            if (id == "0X1035" && item != null)
            {
                return item.InternetMessageId;
            }
            if (id == "0X0FF7" && item != null)
            {
                return 1;
            }
            if (id == "0X39FE" && owner is StubRecipient)
            {
                return ((StubRecipient)owner).Address;
            }
            if (id == "0X5D01" && owner is StubMailItem)
            {
                return ((StubMailItem)owner).SenderEmailAddress;
            }
            throw new COMException("The property \"" + SchemaName + "\" is unknown or cannot be found.");
        }
    }
}
