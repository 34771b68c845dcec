// Stand-in for Outlook's interop assembly: the application, its one session and store, folders, explorer and inspectors.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace Microsoft.Office.Interop.Outlook
{
    /// <summary>Set Cancel in a handler to cancel a cancellable event.</summary>
    public class StubCancel
    {
        public bool Cancel;
    }

    public delegate void StubEventHandler(object source, string eventName, object argument, StubCancel cancel);

    /// <summary>
    /// Outlook: one session with one store holding the default folders. AppEvent carries the application
    /// events ("ItemSend", "ExplorerSelectionChange", "InspectorActivate", "InspectorClose", "ExplorerClose").
    /// </summary>
    public class OutlookApplication : Application
    {
        private readonly StubNameSpace session;
        private readonly StubExplorers explorers;
        private readonly List<StubInspector> inspectors = new List<StubInspector>();
        private StubInspector activeInspector;
        internal readonly Dictionary<string, StubItem> ItemsById = new Dictionary<string, StubItem>();
        internal readonly Dictionary<string, StubFolder> FoldersById = new Dictionary<string, StubFolder>();

        public OutlookApplication(string userName = "Outlook User", string userAddress = "user@example.com")
        {
            session = new StubNameSpace(this, userName, userAddress);
            explorers = new StubExplorers(new StubExplorer(this, session.Store.GetFolder(OlDefaultFolders.olFolderInbox)));
        }

        /// <summary>
        /// One event with a name string stands in for Outlook's separate typed events
        /// (Application.ItemSend, Explorer.SelectionChange, Inspector.Activate and the rest), so a
        /// handler must switch on eventName; StubCancel.Cancel takes the place of the Cancel
        /// parameter that events such as ItemSend pass.
        /// </summary>
        public event StubEventHandler AppEvent;

        public Explorers Explorers
        {
            get { return explorers; }
        }

        public NameSpace Session
        {
            get { return session; }
        }

        public Explorer ActiveExplorer()
        {
            // Outlook gives the topmost explorer window; here it is always the first in the list,
            // and null once the single explorer made in the constructor has been closed.
            return explorers.List.Count == 0 ? null : explorers.List[0];
        }

        public Inspector ActiveInspector()
        {
            return activeInspector;
        }

        /// <summary>The active inspector when one is open, otherwise the explorer.</summary>
        public dynamic ActiveWindow()
        {
            if (activeInspector != null)
            {
                return activeInspector;
            }
            return ActiveExplorer();
        }

        /// <summary>A new, unsaved item of the type.</summary>
        public dynamic CreateItem(OlItemType ItemType)
        {
            return NewItem(ItemType, null);
        }

        /// <summary>
        /// Type is ignored and the one session comes back for any value, whereas Outlook documents
        /// "MAPI" as the only value it supports.
        /// </summary>
        public NameSpace GetNamespace(string Type)
        {
            return session;
        }

        /// <summary>
        /// For the host: puts an item straight into a folder (as delivered or imported), gives it an
        /// EntryID and raises the folder's "ItemAdd". A mail put anywhere but Drafts, Outbox or Sent Items
        /// counts as received: Sent is set, SentOn defaults to now and ReceivedByName to the current user.
        /// </summary>
        public StubItem AddItem(MAPIFolder folder, StubItem item)
        {
            StubFolder target = (StubFolder)folder;
            StubMailItem mail = item as StubMailItem;
            if (mail != null && target != session.Store.GetFolder(OlDefaultFolders.olFolderDrafts)
                && target != session.Store.GetFolder(OlDefaultFolders.olFolderOutbox)
                && target != session.Store.GetFolder(OlDefaultFolders.olFolderSentMail))
            {
                mail.Sent = true;
                if (mail.SentOn == default(DateTime))
                {
                    mail.SentOn = DateTime.Now;
                }
                if (mail.ReceivedByName == null)
                {
                    mail.ReceivedByName = session.CurrentUser.Name;
                }
            }
            item.Saved = true;
            item.MoveTo(target);
            return item;
        }

        internal StubNameSpace NameSpace
        {
            get { return session; }
        }

        internal bool RaiseAppEvent(string eventName, object argument)
        {
            StubEventHandler handler = AppEvent;
            if (handler == null)
            {
                return true;
            }
            StubCancel cancel = new StubCancel();
            handler(this, eventName, argument, cancel);
            return !cancel.Cancel;
        }

        internal static string NewId()
        {
            return "00000000" + Guid.NewGuid().ToString("N").ToUpperInvariant();
        }

        /// <summary>The same id for the same text on every start, as Outlook keeps its stores' and folders' ids.</summary>
        internal static string IdOf(string text)
        {
            using (MD5 md5 = MD5.Create())
            {
                return "00000000" + BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", "");
            }
        }

        internal StubItem NewItem(OlItemType type, StubFolder folder)
        {
            StubItem item;
            switch (type)
            {
                case OlItemType.olAppointmentItem:
                    item = new StubAppointmentItem(this);
                    break;
                case OlItemType.olContactItem:
                    item = new StubContactItem(this);
                    break;
                case OlItemType.olTaskItem:
                    item = new StubTaskItem(this);
                    break;
                // Any other type, such as a note, post or distribution list, becomes a mail item
                // here, whereas Outlook creates an item of the type asked for.
                default:
                    item = new StubMailItem(this);
                    break;
            }
            item.TargetFolder = folder;
            return item;
        }

        internal void InspectorOpened(StubInspector inspector)
        {
            lock (inspectors)
            {
                if (!inspectors.Contains(inspector))
                {
                    inspectors.Add(inspector);
                }
            }
            activeInspector = inspector;
            RaiseAppEvent("InspectorActivate", inspector);
        }

        internal void InspectorClosed(StubInspector inspector)
        {
            lock (inspectors)
            {
                inspectors.Remove(inspector);
                if (activeInspector == inspector)
                {
                    activeInspector = inspectors.Count == 0 ? null : inspectors[inspectors.Count - 1];
                }
            }
            RaiseAppEvent("InspectorClose", inspector);
        }

        internal void ExplorerClosed(StubExplorer explorer)
        {
            explorers.List.Remove(explorer);
            RaiseAppEvent("ExplorerClose", explorer);
        }
    }

    public class StubNameSpace : NameSpace
    {
        private readonly OutlookApplication application;
        private readonly StubRecipient currentUser;
        internal readonly StubStore Store;

        internal StubNameSpace(OutlookApplication application, string userName, string userAddress)
        {
            this.application = application;
            currentUser = new StubRecipient(application, userName + " <" + userAddress + ">");
            Store = new StubStore(application, userAddress);
        }

        public Recipient CurrentUser
        {
            get { return currentUser; }
        }

        public Store DefaultStore
        {
            get { return Store; }
        }

        public OlExchangeConnectionMode ExchangeConnectionMode
        {
            // Fixed value here; Outlook reports the connection mode the profile really has, and
            // olNoExchange when there is no Exchange account.
            get { return OlExchangeConnectionMode.olCachedConnectedFull; }
        }

        public Stores Stores
        {
            // Lists only the session's one store, whereas Outlook lists every store in the
            // profile, such as data files, archives and other mailboxes that have been added.
            get { return new StubStores(Store); }
        }

        public Recipient CreateRecipient(string RecipientName)
        {
            return new StubRecipient(application, RecipientName);
        }

        public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType)
        {
            return Store.GetDefaultFolder(FolderType);
        }

        public MAPIFolder GetFolderFromID(string EntryIDFolder, object EntryIDStore = null)
        {
            StubFolder folder;
            lock (application.FoldersById)
            {
                // EntryIDStore is ignored and the id is looked up across all folders created in
                // this application, whereas Outlook uses it to pick the store.
                if (EntryIDFolder != null && application.FoldersById.TryGetValue(EntryIDFolder, out folder))
                {
                    return folder;
                }
            }
            throw new COMException("The operation failed. An object could not be found.");
        }

        public dynamic GetItemFromID(string EntryIDItem, object EntryIDStore = null)
        {
            StubItem item;
            lock (application.ItemsById)
            {
                if (!string.IsNullOrEmpty(EntryIDItem) && application.ItemsById.TryGetValue(EntryIDItem, out item))
                {
                    return item;
                }
            }
            throw new COMException("The operation failed. An object could not be found.");
        }
    }

    public class StubStore : Store
    {
        private readonly StubFolder root;
        private readonly Dictionary<OlDefaultFolders, StubFolder> defaultFolders = new Dictionary<OlDefaultFolders, StubFolder>();

        internal StubStore(OutlookApplication application, string displayName)
        {
            DisplayName = displayName;
            StoreID = OutlookApplication.IdOf(displayName);
            root = new StubFolder(application, this, null, displayName, OlItemType.olMailItem);
            AddDefault(OlDefaultFolders.olFolderInbox, "Inbox", OlItemType.olMailItem);
            AddDefault(OlDefaultFolders.olFolderSentMail, "Sent Items", OlItemType.olMailItem);
            AddDefault(OlDefaultFolders.olFolderOutbox, "Outbox", OlItemType.olMailItem);
            AddDefault(OlDefaultFolders.olFolderCalendar, "Calendar", OlItemType.olAppointmentItem);
            AddDefault(OlDefaultFolders.olFolderContacts, "Contacts", OlItemType.olContactItem);
            AddDefault(OlDefaultFolders.olFolderTasks, "Tasks", OlItemType.olTaskItem);
            AddDefault(OlDefaultFolders.olFolderDeletedItems, "Deleted Items", OlItemType.olMailItem);
            AddDefault(OlDefaultFolders.olFolderDrafts, "Drafts", OlItemType.olMailItem);
        }

        public string DisplayName { get; }

        public OlExchangeStoreType ExchangeStoreType
        {
            // Fixed values: every store here presents as a cached primary Exchange mailbox,
            // whereas Outlook reports what the store is (a PST data file, for example, is not an
            // Exchange store and is not cached).
            get { return OlExchangeStoreType.olPrimaryExchangeMailbox; }
        }

        public bool IsCachedExchange
        {
            get { return true; }
        }

        public string StoreID { get; }

        public MAPIFolder GetDefaultFolder(OlDefaultFolders FolderType)
        {
            return GetFolder(FolderType);
        }

        public MAPIFolder GetRootFolder()
        {
            return root;
        }

        internal StubFolder GetFolder(OlDefaultFolders type)
        {
            StubFolder folder;
            if (!defaultFolders.TryGetValue(type, out folder))
            {
                // Only the eight folders made in the constructor exist, so asking for other
                // default folders an Outlook mailbox has, such as Junk E-mail, Notes or Journal,
                // throws here.
                throw new COMException("The default folder is not available.");
            }
            return folder;
        }

        private void AddDefault(OlDefaultFolders type, string name, OlItemType itemType)
        {
            defaultFolders[type] = root.AddFolder(name, itemType);
        }
    }

    public class StubStores : Stores
    {
        private readonly List<Store> list = new List<Store>();

        internal StubStores(Store store)
        {
            list.Add(store);
        }

        public int Count
        {
            get { return list.Count; }
        }

        public Store this[object Index]
        {
            get { return list[Convert.ToInt32(Index) - 1]; }
        }

        public IEnumerator GetEnumerator()
        {
            return list.GetEnumerator();
        }
    }

    /// <summary>A folder of the store; its Items raise "ItemAdd", "ItemChange" and "ItemRemove".</summary>
    public class StubFolder : Folder
    {
        private readonly OutlookApplication application;
        private readonly StubFolder parent;
        private readonly StubStore store;
        private readonly StubFolders folders;
        private readonly StubItems items;
        internal readonly List<StubItem> Contents = new List<StubItem>();

        internal StubFolder(OutlookApplication application, StubStore store, StubFolder parent, string name, OlItemType itemType)
        {
            this.application = application;
            this.store = store;
            this.parent = parent;
            Name = name;
            DefaultItemType = itemType;
            EntryID = OutlookApplication.IdOf(store.StoreID + FolderPath);
            folders = new StubFolders(this);
            items = new StubItems(this, null);
            lock (application.FoldersById)
            {
                application.FoldersById[EntryID] = this;
            }
        }

        public OlObjectClass Class
        {
            get { return OlObjectClass.olFolder; }
        }

        public OlItemType DefaultItemType { get; }

        public string DefaultMessageClass
        {
            get { return StubItem.MessageClassOf(DefaultItemType); }
        }

        public string EntryID { get; }

        public string FolderPath
        {
            get { return parent == null ? "\\\\" + Name : parent.FolderPath + "\\" + Name; }
        }

        public Folders Folders
        {
            get { return folders; }
        }

        public Items Items
        {
            get { return items; }
        }

        public string Name { get; }

        public string StoreID
        {
            get { return store.StoreID; }
        }

        public MAPIFolder Parent
        {
            get { return parent; }
        }

        internal OutlookApplication Application
        {
            get { return application; }
        }

        internal StubItems OwnItems
        {
            get { return items; }
        }

        internal StubFolder AddFolder(string name, OlItemType itemType)
        {
            StubFolder folder = new StubFolder(application, store, this, name, itemType);
            folders.List.Add(folder);
            return folder;
        }

        internal List<StubItem> Snapshot()
        {
            lock (Contents)
            {
                return new List<StubItem>(Contents);
            }
        }

        internal void Put(StubItem item)
        {
            lock (Contents)
            {
                Contents.Add(item);
            }
            item.Folder = this;
            items.Raise("ItemAdd", item);
        }

        internal void Take(StubItem item)
        {
            bool removed;
            lock (Contents)
            {
                removed = Contents.Remove(item);
            }
            if (removed)
            {
                item.Folder = null;
                items.Raise("ItemRemove", null);
            }
        }
    }

    public class StubFolders : Folders
    {
        private readonly StubFolder owner;
        internal readonly List<StubFolder> List = new List<StubFolder>();

        internal StubFolders(StubFolder owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return List.Count; }
        }

        /// <summary>By 1-based index or by name.</summary>
        public MAPIFolder this[object Index]
        {
            get
            {
                if (Index is string)
                {
                    StubFolder found = List.Find(f => string.Equals(f.Name, (string)Index, StringComparison.OrdinalIgnoreCase));
                    if (found == null)
                    {
                        throw new COMException("The attempted operation failed. An object could not be found.");
                    }
                    return found;
                }
                return List[Convert.ToInt32(Index) - 1];
            }
        }

        /// <summary>A subfolder; Type (an OlDefaultFolders value) sets what it holds, by default what the parent holds.</summary>
        public MAPIFolder Add(string Name, object Type = null)
        {
            OlItemType itemType = owner.DefaultItemType;
            if (Type is OlDefaultFolders || Type is int)
            {
                switch ((OlDefaultFolders)Convert.ToInt32(Type))
                {
                    case OlDefaultFolders.olFolderCalendar:
                        itemType = OlItemType.olAppointmentItem;
                        break;
                    case OlDefaultFolders.olFolderContacts:
                        itemType = OlItemType.olContactItem;
                        break;
                    case OlDefaultFolders.olFolderTasks:
                        itemType = OlItemType.olTaskItem;
                        break;
                    default:
                        itemType = OlItemType.olMailItem;
                        break;
                }
            }
            return owner.AddFolder(Name, itemType);
        }

        public IEnumerator GetEnumerator()
        {
            return new List<StubFolder>(List).GetEnumerator();
        }
    }

    /// <summary>The explorer window: CurrentFolder and Selection; Select raises "ExplorerSelectionChange".</summary>
    public class StubExplorer : Explorer
    {
        private readonly OutlookApplication application;
        private readonly StubSelection selection = new StubSelection();
        private MAPIFolder currentFolder;

        internal StubExplorer(OutlookApplication application, MAPIFolder folder)
        {
            this.application = application;
            currentFolder = folder;
        }

        public string Caption
        {
            get { return currentFolder.Name + " - Outlook"; }
        }

        /// <summary>Setting the folder clears the selection.</summary>
        public MAPIFolder CurrentFolder
        {
            get { return currentFolder; }
            set
            {
                currentFolder = value;
                selection.List.Clear();
            }
        }

        Folder Explorer.CurrentFolder
        {
            get { return (Folder)currentFolder; }
        }

        public Selection Selection
        {
            get { return selection; }
        }

        public OlWindowState WindowState { get; set; } = OlWindowState.olMaximized;

        /// <summary>
        /// Empty here; in Outlook this brings the explorer window to the front.
        /// </summary>
        public void Activate()
        {
        }

        public void Close()
        {
            application.ExplorerClosed(this);
        }

        public void Select(params object[] items)
        {
            selection.List.Clear();
            selection.List.AddRange(items);
            application.RaiseAppEvent("ExplorerSelectionChange", this);
        }
    }

    public class StubExplorers : Explorers
    {
        internal readonly List<StubExplorer> List = new List<StubExplorer>();

        internal StubExplorers(StubExplorer explorer)
        {
            List.Add(explorer);
        }

        public int Count
        {
            get { return List.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return new List<StubExplorer>(List).GetEnumerator();
        }
    }

    public class StubSelection : Selection
    {
        internal readonly List<object> List = new List<object>();

        public int Count
        {
            get { return List.Count; }
        }

        public dynamic this[object Index]
        {
            get { return List[Convert.ToInt32(Index) - 1]; }
        }

        public IEnumerator GetEnumerator()
        {
            return new List<object>(List).GetEnumerator();
        }
    }

    /// <summary>An item's window; WordEditor is a Word document holding the item's body as text.</summary>
    public class StubInspector : Inspector
    {
        private readonly StubItem item;
        private Word.Document wordEditor;

        internal StubInspector(StubItem item)
        {
            this.item = item;
        }

        /// <summary>The window is on screen (Display was called and it is not closed).</summary>
        public bool IsOpen { get; internal set; }

        internal bool Opening { get; set; }

        public string Caption
        {
            get { return item.Subject; }
        }

        public dynamic CurrentItem
        {
            get { return item; }
        }

        public OlEditorType EditorType
        {
            get { return OlEditorType.olEditorWord; }
        }

        public dynamic WordEditor
        {
            get
            {
                if (wordEditor == null)
                {
                    wordEditor = new Word.Document(item.Body);
                }
                return wordEditor;
            }
        }

        public void Activate()
        {
            if (IsOpen)
            {
                item.App.InspectorOpened(this);
            }
        }

        public void Close(OlInspectorClose SaveMode)
        {
            item.Close(SaveMode);
        }
    }
}
