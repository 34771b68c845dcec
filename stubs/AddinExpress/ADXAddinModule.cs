// Stand-in for the add-in host framework's module (AddinExpress.MSO): life cycle, events, error routing.
using System;
using System.ComponentModel;
using AddinExpress.OL;
using Microsoft.Office.Interop.Outlook;

namespace AddinExpress.MSO
{
    public delegate void ADXEvents_EventHandler(object sender, EventArgs e);

    public delegate void ADXError_EventHandler(ADXErrorEventArgs e);

    public class ADXErrorEventArgs : EventArgs
    {
        public ADXErrorEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
    }

    public class ADXCancelEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }

    public class ADXExternalException : System.Exception
    {
    }

    public enum ADXOfficeHostApp
    {
        ohaOutlook
    }

    public class ADXAddinModule : Component
    {
        public ADXAddinModule()
        {
            CurrentInstance = this;
        }

        public static ADXAddinModule CurrentInstance { get; private set; }

        public object HostApplication { get; set; }

        /// <summary>
        /// Fixed at 16 in this stub, unlike Add-in Express, which reports the major version of the
        /// Office host that loaded the add-in.
        /// </summary>
        public int HostMajorVersion => 16;

        public string HostVersion => "16.0";

        public string AddinName { get; set; }

        public bool RegisterForAllUsers { get; set; }

        public ADXOfficeHostApp SupportedApps { get; set; }

        public event ADXEvents_EventHandler AddinInitialize;

        public event ADXEvents_EventHandler AddinStartupComplete;

        public event ADXEvents_EventHandler AddinBeginShutdown;

        public event ADXError_EventHandler OnError;

        public virtual IContainer GetContainer()
        {
            return null;
        }

        /// <summary>
        /// Empty in this stub, so no command bar controls are removed from the host, unlike Add-in
        /// Express.
        /// </summary>
        public virtual void UninstallControls()
        {
        }

        /// <summary>
        /// Empty in this stub, so nothing is written to the registry, unlike Add-in Express, which
        /// registers the add-in with Office here.
        /// </summary>
        protected static void ADXRegister(Type t)
        {
        }

        protected static void ADXUnregister(Type t)
        {
        }

        // Host program: Outlook has loaded the add-in.
        public void StubStartup(object hostApplication)
        {
            HostApplication = hostApplication;
            StubInvoke(() => AddinInitialize?.Invoke(this, EventArgs.Empty));
            StubInvoke(() => AddinStartupComplete?.Invoke(this, EventArgs.Empty));
            var outlook = hostApplication as OutlookApplication;
            IContainer container = GetContainer();
            if (outlook == null || container == null)
            {
                return;
            }
            foreach (IComponent component in container.Components)
            {
                (component as ADXOutlookAppEvents)?.StubConnect(this, outlook);
            }
            foreach (IComponent component in container.Components)
            {
                (component as ADXOlFormsManager)?.StubConnect(this, outlook);
            }
        }

        // Host program: Outlook is closing.
        public void StubShutdown()
        {
            StubInvoke(() => AddinBeginShutdown?.Invoke(this, EventArgs.Empty));
            IContainer container = GetContainer();
            if (container == null)
            {
                return;
            }
            foreach (IComponent component in container.Components)
            {
                (component as ADXOutlookAppEvents)?.StubDisconnect();
                (component as ADXOlFormsManager)?.StubDisconnect();
            }
        }

        // Runs a handler of the add-in for a host-raised event: its exception goes to OnError when handled.
        internal void StubInvoke(Action action)
        {
            try
            {
                action();
            }
            catch (System.Exception ex)
            {
                ADXError_EventHandler handler = OnError;
                if (handler == null)
                {
                    throw;
                }
                handler(new ADXErrorEventArgs(ex));
            }
        }

        internal static void StubInvoke(ADXAddinModule module, Action action)
        {
            module = module ?? CurrentInstance;
            if (module == null)
            {
                action();
            }
            else
            {
                module.StubInvoke(action);
            }
        }
    }
}
