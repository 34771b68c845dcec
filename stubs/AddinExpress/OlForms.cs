// Stand-in for the add-in host framework's Outlook forms (AddinExpress.OL): the side form shown as a window beside Outlook.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using AddinExpress.MSO;
using Microsoft.Office.Interop.Outlook;

namespace AddinExpress.OL
{
    public delegate void ADXBeforeFormShowEventHandler();

    public delegate void ADXSelectionChangeEventHandler();

    public delegate void ADXInspectorActivateEventHandler(object sender, ADXInspectorActivateEventArgs args);

    public delegate void ADXPostMessageReceivedEventHandler(object sender, ADXPostMessageReceivedEventArgs e);

    public class ADXInspectorActivateEventArgs : EventArgs
    {
    }

    public class ADXPostMessageReceivedEventArgs : EventArgs
    {
        public ADXPostMessageReceivedEventArgs(IntPtr wParam, IntPtr lParam)
        {
            WParam = wParam;
            LParam = lParam;
        }

        public IntPtr WParam { get; }

        public IntPtr LParam { get; }
    }

    public enum ADXOlCachingStrategy
    {
        OneInstanceForAllFolders
    }

    [Flags]
    public enum ADXOlExplorerItemTypes
    {
        olMailItem = 1
    }

    public enum ADXOlExplorerLayout
    {
        DockRight
    }

    public enum ADXOlInspectorAllowedDropRegions
    {
        TopSubpane
    }

    [Flags]
    public enum ADXOlInspectorItemTypes
    {
        olMail = 1
    }

    public enum ADXOlInspectorLayout
    {
        TopSubpane
    }

    public enum ADXOlInspectorMode
    {
        Read
    }

    public enum ADXRegionState
    {
        Normal
    }

    public class ADXOlForm : Form
    {
        public delegate void ADXNewInspectorEventHandler(object sender, ADXNewInspectorEventArgs args);

        public delegate void ADXSplitterMoveEventHandler(object sender, ADXSplitterMoveEventArgs e);

        public class ADXNewInspectorEventArgs : EventArgs
        {
        }

        public class ADXSplitterMoveEventArgs : EventArgs
        {
            public ADXSplitterMoveEventArgs(Size newRegionSize)
            {
                NewRegionSize = newRegionSize;
            }

            public Size NewRegionSize { get; }
        }

        public object ExplorerObj { get; internal set; }

        public object InspectorObj { get; internal set; }

        public ADXRegionState RegionState { get; internal set; }

        // True once the add-in has hidden the form itself; the forms manager then leaves it hidden.
        internal bool StubHidden { get; private set; }

        public event ADXBeforeFormShowEventHandler ADXBeforeFormShow;

        public event ADXSelectionChangeEventHandler ADXSelectionChange;

        public event ADXNewInspectorEventHandler ADXNewInspector;

        public event ADXSplitterMoveEventHandler ADXSplitterMove;

        public event ADXPostMessageReceivedEventHandler ADXPostMessageReceived;

        public event ADXInspectorActivateEventHandler ADXInspectorActivate;

        public void ADXPostMessage(IntPtr wParam, IntPtr lParam)
        {
            var e = new ADXPostMessageReceivedEventArgs(wParam, lParam);
            Action raise = () => ADXAddinModule.StubInvoke(null, () => ADXPostMessageReceived?.Invoke(this, e));
            // Outlook posts to the form's window, created here if the form was never shown.
            if (!IsDisposed && Handle != IntPtr.Zero)
            {
                BeginInvoke(raise);
            }
            else
            {
                raise();
            }
        }

        // Hides Control.Visible to see the add-in hide the form even before it was first shown.
        public new bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                StubHidden = !value;
                base.Visible = value;
            }
        }

        // The form stands for a pane of Outlook's window: closing the window only hides it.
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.CloseReason == CloseReason.UserClosing && !e.Cancel)
            {
                e.Cancel = true;
                Visible = false;
            }
        }

        internal void StubRaiseBeforeFormShow()
        {
            ADXBeforeFormShow?.Invoke();
        }

        internal void StubRaiseSelectionChange()
        {
            ADXSelectionChange?.Invoke();
        }

        internal void StubRaiseNewInspector()
        {
            ADXNewInspector?.Invoke(this, new ADXNewInspectorEventArgs());
        }

        internal void StubRaiseInspectorActivate()
        {
            ADXInspectorActivate?.Invoke(this, new ADXInspectorActivateEventArgs());
        }
    }

    public class ADXOlFormsCollection : CollectionBase
    {
        public ADXOlFormsCollectionItem this[int index] => (ADXOlFormsCollectionItem)List[index];

        public int Add(ADXOlFormsCollectionItem item)
        {
            return List.Add(item);
        }
    }

    public class ADXOlFormsCollectionItem : Component
    {
        private readonly Dictionary<object, ADXOlForm> forms = new Dictionary<object, ADXOlForm>();

        public ADXOlFormsCollectionItem(IContainer container)
        {
            container?.Add(this);
        }

        public ADXOlCachingStrategy Cached { get; set; }

        public ADXOlExplorerItemTypes ExplorerItemTypes { get; set; }

        /// <summary>
        /// Stored but ignored in this stub: the form always opens as a separate window along the
        /// right edge of the primary screen, unlike Add-in Express, which embeds it in the explorer
        /// region this layout names.
        /// </summary>
        public ADXOlExplorerLayout ExplorerLayout { get; set; }

        public string FormClassName { get; set; }

        public ADXOlInspectorAllowedDropRegions InspectorAllowedDropRegions { get; set; }

        public ADXOlInspectorItemTypes InspectorItemTypes { get; set; }

        public ADXOlInspectorLayout InspectorLayout { get; set; }

        public ADXOlInspectorMode InspectorMode { get; set; }

        public bool IsMinimizedStateAllowed { get; set; }

        public ADXOlForm GetForm(object explorerOrInspector)
        {
            ADXOlForm form;
            if (explorerOrInspector == null || !forms.TryGetValue(explorerOrInspector, out form) || form.IsDisposed)
            {
                return null;
            }
            return form;
        }

        // Creates, places and shows the form for an explorer or inspector the first time; returns null when none is made.
        internal ADXOlForm StubEnsureForm(ADXAddinModule module, object explorerOrInspector, out bool created)
        {
            created = false;
            ADXOlForm form = GetForm(explorerOrInspector);
            if (form != null)
            {
                return form;
            }
            Type type = string.IsNullOrEmpty(FormClassName) ? null : module.GetType().Assembly.GetType(FormClassName);
            if (type == null || !typeof(ADXOlForm).IsAssignableFrom(type))
            {
                return null;
            }
            try
            {
                form = (ADXOlForm)Activator.CreateInstance(type);
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
            if (explorerOrInspector is Inspector)
            {
                form.InspectorObj = explorerOrInspector;
            }
            else
            {
                form.ExplorerObj = explorerOrInspector;
            }
            // Always Normal in this stub, since the form is never put into a minimized or hidden
            // region state as Add-in Express can do.
            form.RegionState = ADXRegionState.Normal;
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            form.StartPosition = FormStartPosition.Manual;
            form.Bounds = new Rectangle(area.Right - form.Width, area.Top, form.Width, area.Height);
            forms[explorerOrInspector] = form;
            created = true;
            form.StubRaiseBeforeFormShow();
            if (!form.StubHidden && !form.Visible)
            {
                form.Show();
            }
            return form;
        }

        internal void StubCloseForm(object explorerOrInspector)
        {
            ADXOlForm form = GetForm(explorerOrInspector);
            forms.Remove(explorerOrInspector);
            form?.Dispose();
        }

        internal void StubCloseAll()
        {
            foreach (ADXOlForm form in forms.Values)
            {
                form.Dispose();
            }
            forms.Clear();
        }
    }

    public class ADXOlFormsManager : Component
    {
        private ADXAddinModule owner;
        private OutlookApplication application;

        public ADXOlFormsManager(IContainer container)
        {
            container?.Add(this);
        }

        public ADXOlFormsCollection Items { get; } = new ADXOlFormsCollection();

        public void SetOwner(ADXAddinModule owner)
        {
            this.owner = owner;
        }

        internal void StubConnect(ADXAddinModule module, OutlookApplication outlook)
        {
            StubDisconnect();
            owner = owner ?? module;
            application = outlook;
            application.AppEvent += OnAppEvent;
            // Only the explorer active at connect time gets a form here, and later explorers get
            // one only on their first selection change, unlike Add-in Express, which also shows
            // forms when a new explorer opens.
            Explorer explorer = outlook.ActiveExplorer();
            if (explorer != null)
            {
                foreach (ADXOlFormsCollectionItem item in Items)
                {
                    ADXAddinModule.StubInvoke(owner, () => item.StubEnsureForm(owner, explorer, out bool created));
                }
            }
        }

        internal void StubDisconnect()
        {
            if (application != null)
            {
                application.AppEvent -= OnAppEvent;
                application = null;
            }
            foreach (ADXOlFormsCollectionItem item in Items)
            {
                item.StubCloseAll();
            }
        }

        private void OnAppEvent(object source, string eventName, object argument, StubCancel cancel)
        {
            foreach (ADXOlFormsCollectionItem item in Items)
            {
                switch (eventName)
                {
                    case "ExplorerSelectionChange":
                        ADXAddinModule.StubInvoke(owner, () =>
                        {
                            item.StubEnsureForm(owner, argument, out bool created)?.StubRaiseSelectionChange();
                        });
                        break;
                    case "InspectorActivate":
                        var inspector = argument as Inspector;
                        // Only mail inspectors get a form in this stub, while Add-in Express also
                        // serves the other item types that InspectorItemTypes allows.
                        if (inspector == null || (item.InspectorItemTypes & ADXOlInspectorItemTypes.olMail) == 0
                            || !(inspector.CurrentItem is MailItem))
                        {
                            break;
                        }
                        ADXAddinModule.StubInvoke(owner, () =>
                        {
                            ADXOlForm form = item.StubEnsureForm(owner, inspector, out bool created);
                            if (form != null && created)
                            {
                                form.StubRaiseNewInspector();
                            }
                            form?.StubRaiseInspectorActivate();
                        });
                        break;
                    case "InspectorClose":
                    case "ExplorerClose":
                        item.StubCloseForm(argument);
                        break;
                }
            }
        }
    }
}
