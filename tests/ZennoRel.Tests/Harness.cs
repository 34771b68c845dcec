using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Win32;
using Application = System.Windows.Forms.Application;
using Xunit;
using ZennoRel.Models;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZennoRel.Tests
{
    /// <summary>
    /// Starts the CRM stand-in on a free loopback port with a fresh database, and the add-in the way
    /// Outlook does: registry settings first, then the module's start-up against an Outlook session.
    /// </summary>
    public sealed class Harness : IDisposable
    {
        public const string RegistryKey = @"Software\Ixtafen Technologies\Ixtafen Outlook Add-In";
        public const string User = "jsmith";
        public const string Password = "secret1";

        public readonly CrmServer.Server Crm;
        public readonly string Url;
        public readonly OutlookApplication Outlook = new OutlookApplication("John Smith", "jsmith@example.com");
        public AddinModule Module;
        private readonly string dbPath = Path.GetTempFileName();
        private readonly System.Windows.Forms.Timer errorWatch = new System.Windows.Forms.Timer { Interval = 200 };
        public readonly System.Collections.Generic.List<string> Errors = new System.Collections.Generic.List<string>();

        public Harness(bool saml = false)
        {
            OutlookHost.MonoSafeContext.Install();
            Registry.CurrentUser.DeleteSubKeyTree(RegistryKey, false);
            File.Delete(dbPath);
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Crm = new CrmServer.Server(port, dbPath, saml);
            Crm.Start();
            Url = Crm.Url;
            // An error form that no test waits for is recorded and closed, so a fault shows as a
            // failed assertion instead of a dialog that never closes.
            errorWatch.Tick += (s, e) =>
            {
                foreach (var f in Application.OpenForms.OfType<ZennoRel.Forms.ErrorForm>().Where(f => f.Visible).ToList())
                {
                    Errors.Add(f.txtDetails.Text);
                    f.Close();
                }
            };
            errorWatch.Start();
        }

        /// <summary>The settings a user saves in the Settings form before the add-in can run.</summary>
        public Settings SaveSettings(string user = User, string password = Password, Action<Settings> edit = null)
        {
            var settings = new Settings(RegistryKey)
            {
                Username = user, Password = password, Url = Url, ProxyAddress = "",
                SyncContactsEntryId = "", SyncAppointmentsEntryId = "", SyncTasksEntryId = "",
                ShowAddForm = true, SettingsSetup = true
            };
            edit?.Invoke(settings);
            settings.Save();
            return settings;
        }

        /// <summary>Outlook loads the add-in: AddinInitialize, then AddinStartupComplete.</summary>
        public AddinModule Start()
        {
            Module = new AddinModule();
            Module.StubStartup(Outlook);
            return Module;
        }

        /// <summary>
        /// Start-up refuses the licence; tests begin behind it as a licensed rep: IsCrmUser, and the roles
        /// and limits the add path loads through CheckRolesAndLimits.
        /// </summary>
        public AddinModule StartLicensed(bool showAddForm = true)
        {
            SaveSettings(edit: s => s.ShowAddForm = showAddForm);
            Start().IsCrmUser = true;
            Module.apiClient.CheckRolesAndLimits();
            return Module;
        }

        public T Add<T>(OlDefaultFolders folder, Action<T> fill) where T : class
        {
            var item = (T)Outlook.CreateItem(ItemTypeOf(typeof(T)));
            fill(item);
            Outlook.AddItem(Outlook.Session.GetDefaultFolder(folder), (StubItem)(object)item);
            return item;
        }

        private static OlItemType ItemTypeOf(Type t)
        {
            if (t == typeof(AppointmentItem)) return OlItemType.olAppointmentItem;
            if (t == typeof(TaskItem)) return OlItemType.olTaskItem;
            if (t == typeof(ContactItem)) return OlItemType.olContactItem;
            return OlItemType.olMailItem;
        }

        /// <summary>Rows the CRM stand-in holds for a query in its own SQL.</summary>
        public System.Data.DataTable Query(string sql)
        {
            var api = new ZennoRel.Common.ApiClient { Username = User, Password = Password, Url = Url, ProxyAddress = "" };
            return ((System.Data.DataSet)typeof(ZennoRel.Common.ApiClient)
                .GetMethod("GetRecords", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(api, new object[] { sql })).Tables[0];
        }

        public void Dispose()
        {
            errorWatch.Dispose();
            waiting.ForEach(t => t.Dispose());
            waiting.Clear();
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                f.Dispose();
            }
            Module?.StubShutdown();
            Crm.Stop();
            File.Delete(dbPath);
        }

        /// <summary>
        /// Runs <paramref name="act"/> on the first form of type T that opens (modal dialogs included),
        /// as a user would act on it; the returned handle tells whether it was seen.
        /// </summary>
        private static readonly System.Collections.Generic.List<System.Windows.Forms.Timer> waiting = new System.Collections.Generic.List<System.Windows.Forms.Timer>();

        public static Func<bool> OnForm<T>(Action<T> act) where T : Form
        {
            bool seen = false;
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                timer.Stop();
                seen = true;
                act(form);
            };
            timer.Start();
            waiting.Add(timer);
            return () => seen;
        }

        /// <summary>Pumps the message loop until the condition holds or the time runs out.</summary>
        public static bool Pump(Func<bool> until, int milliseconds = 20000)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!until() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return until();
        }

        /// <summary>A private member of the add-in (its designer fields are private).</summary>
        public static T Get<T>(object owner, string name)
        {
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance;
            return (T)owner.GetType().GetField(name, flags).GetValue(owner);
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }
    }
}
