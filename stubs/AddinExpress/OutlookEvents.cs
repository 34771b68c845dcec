// Stand-in for the add-in host framework's Outlook event components and item/items event sinks (AddinExpress.MSO).
using System;
using System.ComponentModel;
using Microsoft.Office.Interop.Outlook;

namespace AddinExpress.MSO
{
    public delegate void ADXOlExplorer_EventHandler(object sender, object explorer);

    public delegate void ADXOlInspector_EventHandler(object sender, object inspector, string folderName);

    public delegate void ADXOlItemSend_EventHandler(object sender, ADXOlItemSendEventArgs e);

    public class ADXOlItemSendEventArgs : EventArgs
    {
        public ADXOlItemSendEventArgs(object item)
        {
            Item = item;
        }

        public object Item { get; }

        public bool Cancel { get; set; }
    }

    // Values are Outlook's OlDefaultFolders.
    public enum ADXOlDefaultFolders
    {
        /// <summary>
        /// Only the sent-mail folder is defined in this stub, while Add-in Express's
        /// ADXOlDefaultFolders also lists Outlook's other default folders, such as the inbox.
        /// </summary>
        olFolderSentMail = 5
    }

    public class ADXOutlookAppEvents : Component
    {
        private ADXAddinModule module;
        private OutlookApplication application;

        public ADXOutlookAppEvents(IContainer container)
        {
            container?.Add(this);
        }

        public event ADXOlExplorer_EventHandler ExplorerClose;

        public event ADXOlExplorer_EventHandler ExplorerSelectionChange;

        public event ADXOlInspector_EventHandler InspectorActivate;

        public event ADXOlInspector_EventHandler InspectorClose;

        public event ADXOlItemSend_EventHandler ItemSend;

        internal void StubConnect(ADXAddinModule owner, OutlookApplication outlook)
        {
            StubDisconnect();
            module = owner;
            application = outlook;
            application.AppEvent += OnAppEvent;
        }

        internal void StubDisconnect()
        {
            if (application != null)
            {
                application.AppEvent -= OnAppEvent;
                application = null;
            }
        }

        private void OnAppEvent(object source, string eventName, object argument, StubCancel cancel)
        {
            switch (eventName)
            {
                case "ItemSend":
                    var e = new ADXOlItemSendEventArgs(argument);
                    ADXAddinModule.StubInvoke(module, () => ItemSend?.Invoke(this, e));
                    if (e.Cancel && cancel != null)
                    {
                        cancel.Cancel = true;
                    }
                    break;
                case "ExplorerSelectionChange":
                    ADXAddinModule.StubInvoke(module, () => ExplorerSelectionChange?.Invoke(this, argument));
                    break;
                case "ExplorerClose":
                    ADXAddinModule.StubInvoke(module, () => ExplorerClose?.Invoke(this, argument));
                    break;
                case "InspectorActivate":
                    string activateFolder = FolderName(argument);
                    ADXAddinModule.StubInvoke(module, () => InspectorActivate?.Invoke(this, argument, activateFolder));
                    break;
                case "InspectorClose":
                    string closeFolder = FolderName(argument);
                    ADXAddinModule.StubInvoke(module, () => InspectorClose?.Invoke(this, argument, closeFolder));
                    break;
            }
        }

        // Name of the folder holding the inspector's item, or "".
        private static string FolderName(object inspector)
        {
            try
            {
                object item = (inspector as Inspector)?.CurrentItem;
                if (item == null)
                {
                    return "";
                }
                object parent = item is MailItem mail ? mail.Parent : ((dynamic)item).Parent;
                return (parent as MAPIFolder)?.Name ?? "";
            }
            catch (System.Exception)
            {
                return "";
            }
        }
    }

    public abstract class ADXOutlookItemEvents
    {
        private readonly ADXAddinModule module;
        private StubItem stubItem;

        protected ADXOutlookItemEvents(ADXAddinModule module)
        {
            this.module = module;
        }

        public bool IsConnected { get; private set; }

        public object ItemObj { get; private set; }

        /// <summary>
        /// This stub ignores eventClassReleasesComObject; in Add-in Express, passing true makes the
        /// event class release the item's COM object when the connection is removed.
        /// </summary>
        public void ConnectTo(object item, bool eventClassReleasesComObject)
        {
            RemoveConnection();
            ItemObj = item;
            IsConnected = item != null;
            stubItem = item as StubItem;
            if (stubItem != null)
            {
                stubItem.ItemEvent += OnItemEvent;
            }
        }

        public void RemoveConnection()
        {
            if (stubItem != null)
            {
                stubItem.ItemEvent -= OnItemEvent;
                stubItem = null;
            }
            ItemObj = null;
            IsConnected = false;
        }

        private void OnItemEvent(object source, string eventName, object argument, StubCancel cancel)
        {
            var e = new ADXCancelEventArgs();
            ADXAddinModule.StubInvoke(module, () => Dispatch(eventName, argument, e));
            if (e.Cancel && cancel != null)
            {
                cancel.Cancel = true;
            }
        }

        private void Dispatch(string eventName, object argument, ADXCancelEventArgs e)
        {
            switch (eventName)
            {
                case "Open": ProcessOpen(e); break;
                case "Read": ProcessRead(); break;
                case "BeforeRead": ProcessBeforeRead(); break;
                case "Send": ProcessSend(e); break;
                case "Write": ProcessWrite(e); break;
                case "AfterWrite": ProcessAfterWrite(); break;
                case "Close": ProcessClose(e); break;
                case "Forward": ProcessForward(argument, e); break;
                case "Reply": ProcessReply(argument, e); break;
                case "ReplyAll": ProcessReplyAll(argument, e); break;
                case "PropertyChange": ProcessPropertyChange(argument as string); break;
                case "CustomPropertyChange": ProcessCustomPropertyChange(argument as string); break;
                case "BeforeDelete": ProcessBeforeDelete(argument, e); break;
                case "BeforeCheckNames": ProcessBeforeCheckNames(e); break;
                case "BeforeAutoSave": ProcessBeforeAutoSave(e); break;
                case "AttachmentAdd": ProcessAttachmentAdd(argument); break;
                case "AttachmentRead": ProcessAttachmentRead(argument); break;
                case "AttachmentRemove": ProcessAttachmentRemove(argument); break;
                case "BeforeAttachmentAdd": ProcessBeforeAttachmentAdd(argument, e); break;
                case "BeforeAttachmentPreview": ProcessBeforeAttachmentPreview(argument, e); break;
                case "BeforeAttachmentRead": ProcessBeforeAttachmentRead(argument, e); break;
                case "BeforeAttachmentSave": ProcessBeforeAttachmentSave(argument, e); break;
                case "BeforeAttachmentWriteToTempFile": ProcessBeforeAttachmentWriteToTempFile(argument, e); break;
                case "Unload": ProcessUnload(); break;
            }
        }

        public virtual void ProcessAfterWrite()
        {
        }

        public virtual void ProcessAttachmentAdd(object attachment)
        {
        }

        public virtual void ProcessAttachmentRead(object attachment)
        {
        }

        public virtual void ProcessAttachmentRemove(object attachment)
        {
        }

        public virtual void ProcessBeforeAttachmentAdd(object attachment, ADXCancelEventArgs e)
        {
        }

        public virtual void ProcessBeforeAttachmentPreview(object attachment, ADXCancelEventArgs e)
        {
        }

        public virtual void ProcessBeforeAttachmentRead(object attachment, ADXCancelEventArgs e)
        {
        }

        public virtual void ProcessBeforeAttachmentSave(object attachment, ADXCancelEventArgs e)
        {
        }

        public virtual void ProcessBeforeAttachmentWriteToTempFile(object attachment, ADXCancelEventArgs e)
        {
        }

        public virtual void ProcessBeforeAutoSave(ADXCancelEventArgs e)
        {
        }

        public virtual void ProcessBeforeCheckNames(ADXCancelEventArgs e)
        {
        }

        public virtual void ProcessBeforeDelete(object item, ADXCancelEventArgs e)
        {
        }

        public virtual void ProcessBeforeRead()
        {
        }

        public virtual void ProcessClose(ADXCancelEventArgs e)
        {
        }

        /// <summary>
        /// Dispatch has no CustomAction case, so this stub never calls ProcessCustomAction; Add-in
        /// Express calls it when the item raises Outlook's CustomAction event.
        /// </summary>
        public virtual void ProcessCustomAction(object action, object response, ADXCancelEventArgs e)
        {
        }

        public virtual void ProcessCustomPropertyChange(string name)
        {
        }

        public virtual void ProcessForward(object forward, ADXCancelEventArgs e)
        {
        }

        public virtual void ProcessOpen(ADXCancelEventArgs e)
        {
        }

        public virtual void ProcessPropertyChange(string name)
        {
        }

        public virtual void ProcessRead()
        {
        }

        public virtual void ProcessReply(object response, ADXCancelEventArgs e)
        {
        }

        public virtual void ProcessReplyAll(object response, ADXCancelEventArgs e)
        {
        }

        public virtual void ProcessSend(ADXCancelEventArgs e)
        {
        }

        public virtual void ProcessUnload()
        {
        }

        public virtual void ProcessWrite(ADXCancelEventArgs e)
        {
        }
    }

    public abstract class ADXOutlookItemsEvents
    {
        private readonly ADXAddinModule module;
        private StubItems items;

        protected ADXOutlookItemsEvents(ADXAddinModule module)
        {
            this.module = module;
        }

        /// <summary>
        /// As with item events, this stub ignores eventClassReleasesComObject, which Add-in Express
        /// uses to decide whether it releases the folder's COM objects itself.
        /// </summary>
        public void ConnectTo(ADXOlDefaultFolders folderType, bool eventClassReleasesComObject)
        {
            RemoveConnection();
            var outlook = (module ?? ADXAddinModule.CurrentInstance)?.HostApplication as _Application;
            if (outlook == null)
            {
                return;
            }
            MAPIFolder folder = outlook.Session.GetDefaultFolder((OlDefaultFolders)(int)folderType);
            items = folder.Items as StubItems;
            if (items != null)
            {
                items.ItemsEvent += OnItemsEvent;
            }
        }

        public void RemoveConnection()
        {
            if (items != null)
            {
                items.ItemsEvent -= OnItemsEvent;
                items = null;
            }
        }

        private void OnItemsEvent(object source, string eventName, object argument, StubCancel cancel)
        {
            switch (eventName)
            {
                case "ItemAdd":
                    ADXAddinModule.StubInvoke(module, () => ItemAdd(argument, source));
                    break;
                case "ItemChange":
                    ADXAddinModule.StubInvoke(module, () => ItemChange(argument, source));
                    break;
                case "ItemRemove":
                    ADXAddinModule.StubInvoke(module, () => ItemRemove(source));
                    break;
            }
        }

        public virtual void ItemAdd(object item, object sourceFolder)
        {
        }

        public virtual void ItemChange(object item, object sourceFolder)
        {
        }

        public virtual void ItemRemove(object sourceFolder)
        {
        }

        /// <summary>
        /// OnItemsEvent handles only ItemAdd, ItemChange and ItemRemove, so this stub never calls
        /// BeforeFolderMove or BeforeItemMove; Add-in Express calls them when the connected folder
        /// reports such a move.
        /// </summary>
        public virtual void BeforeFolderMove(object moveTo, object sourceFolder, ADXCancelEventArgs e)
        {
        }

        public virtual void BeforeItemMove(object item, object moveTo, object sourceFolder, ADXCancelEventArgs e)
        {
        }
    }
}
