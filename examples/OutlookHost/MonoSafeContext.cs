// The UI thread's synchronization context for the add-in under Mono. Mono's HttpWebRequest resumes its own
// awaits on the current context, so with the Windows Forms one a CRM call that the UI thread waits for could
// never finish. Its completions go to the thread pool, as on .NET; everything else (the forms' background
// workers) still reaches the UI thread.
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace OutlookHost
{
    public sealed class MonoSafeContext : SynchronizationContext
    {
        private readonly SynchronizationContext ui = new WindowsFormsSynchronizationContext();

        /// <summary>Puts the context on the calling (UI) thread and keeps Windows Forms from replacing it.</summary>
        public static void Install()
        {
            WindowsFormsSynchronizationContext.AutoInstall = false;
            SetSynchronizationContext(new MonoSafeContext());
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            if (new System.Diagnostics.StackTrace().GetFrames().Any(f => f.GetMethod()?.DeclaringType?.Namespace?.StartsWith("System.Net") == true))
                ThreadPool.QueueUserWorkItem(_ => d(state));
            else
                ui.Post(d, state);
        }

        public override void Send(SendOrPostCallback d, object state) => ui.Send(d, state);
    }
}
