using System;
using System.Linq;
using System.Windows.Forms;
using AddinExpress.MSO;
using Microsoft.Win32;
using Xunit;
using ZennoRel.Common;
using ZennoRel.Forms;
using ZennoRel.Models;

namespace ZennoRel.Tests
{
    public class SettingsTests : IDisposable
    {
        // Each test is a fresh Outlook process: no SAML session left from another test. As in
        // examples/OutlookHost, no Windows Forms synchronization context: Mono's HttpWebRequest
        // resumes on it, so a CRM call made from a click handler now and then never returns.
        public SettingsTests()
        {
            AppGlobal.SessionId = null;
            AppGlobal.SamlLoginFailed = false;
            WindowsFormsSynchronizationContext.AutoInstall = false;
            System.Threading.SynchronizationContext.SetSynchronizationContext(null);
        }

        public void Dispose()
        {
            AppGlobal.SessionId = null;
            AppGlobal.SamlLoginFailed = false;
            WindowsFormsSynchronizationContext.AutoInstall = true;
        }

        private static string Message(Form f) => Harness.Find<Label>(f, "lblMessage").Text;

        private static string Click(Form f, string button)
        {
            string shown = null;
            Harness.OnForm<MessageBoxForm>(m => { shown = Message(m); m.Close(); });
            Harness.Find<Button>(f, button).PerformClick();
            return shown;
        }

        // Acts on the Settings form the add-in opens with a message (over any other one).
        private static void OnPrompt(Action<SettingsForm> act)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                var f = Application.OpenForms.OfType<SettingsForm>().FirstOrDefault(x => x.Visible && x.ErrorMessage != "");
                if (f == null) return;
                timer.Stop();
                act(f);
            };
            timer.Start();
        }

        private static void OpenSettings(AddinModule module, Action<SettingsForm> act)
        {
            Harness.OnForm(act);
            Harness.Get<ADXRibbonButton>(module, "adxRibbonButton_MainSettings").PerformClick(null);
        }

        [Fact]
        public void SettingsShowTestBrowseSyncAndSaveWhatIsReadBack()
        {
            using (var h = new Harness())
            {
                h.SaveSettings();
                var module = h.Start();
                module.IsCrmUser = true;
                var oldClient = module.apiClient;
                string contactsId = h.Outlook.Session.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderContacts).EntryID;
                Exception failure = null;
                var shown = Harness.OnForm<SettingsForm>(f => { try {
                    Assert.Equal("JSMITH", Harness.Find<TextBox>(f, "txtUsername").Text);
                    Assert.Equal(h.Url, Harness.Find<TextBox>(f, "txtUrl").Text);
                    Assert.Equal("Connection successful.", Click(f, "btnTestConnection"));
                    Harness.Find<TextBox>(f, "txtPassword").Text = "wrong";
                    Assert.Contains("doesn't match your current IxtafenCRM password", Click(f, "btnTestConnection"));
                    Harness.Find<TextBox>(f, "txtPassword").Text = Harness.Password;

                    Harness.OnForm<BrowseFoldersForm>(b =>
                    {
                        var tree = Harness.Find<TreeView>(b, "tvFolders");
                        tree.Nodes[0].Expand();
                        tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "Contacts");
                        Harness.Find<Button>(b, "btnOK").PerformClick();
                    });
                    Harness.Find<Button>(f, "btnBrowseContacts").PerformClick();
                    Assert.Equal("Contacts", Harness.Find<TextBox>(f, "txtSyncContactsFolder").Text);
                    Harness.Find<CheckBox>(f, "chkSyncContacts").Checked = true;
                    Harness.Find<CheckBox>(f, "chkEnableLogging").Checked = true;

                    Harness.Find<Button>(f, "btnSyncNow").PerformClick();
                    Assert.Equal(contactsId, module.ContactsFolder.EntryID);
                    Harness.Find<TextBox>(f, "txtUrl").Text = "crm.example.com";
                    Assert.StartsWith("Please enter a valid IxtafenCRM URL", Click(f, "btnSave"));
                    Harness.Find<TextBox>(f, "txtUrl").Text = h.Url;
                    Harness.Find<Button>(f, "btnSave").PerformClick();
                } catch (Exception ex) { failure = ex; f.Close(); } });
                Harness.Get<ADXRibbonButton>(module, "adxRibbonButton_MainSettings").PerformClick(null);
                Assert.True(shown());
                Assert.Null(failure);
                Assert.True(Harness.Pump(() => Application.OpenForms.OfType<NotificationForm>().Any()));
                Assert.Empty(h.Errors);

                var saved = new Settings(Harness.RegistryKey);
                Assert.Equal(contactsId, saved.SyncContactsEntryId);
                Assert.True(saved.SyncContacts && saved.EnableLogging);
                Assert.Equal(Harness.Password, saved.Password);
                var key = Registry.CurrentUser.OpenSubKey(Harness.RegistryKey);
                Assert.Equal("", key.GetValue("Password"));
                Assert.DoesNotContain(Harness.Password, (string)key.GetValue("EncPassword"));
                Assert.NotSame(oldClient, module.apiClient);
                Assert.Equal(h.Url, module.apiClient.Url);

                string version = null;
                Harness.OnForm<AboutForm>(a => { version = Harness.Find<Label>(a, "lblVersion").Text; a.Close(); });
                Harness.Get<ADXRibbonButton>(module, "adxRibbonButton_MainAbout").PerformClick(null);
                Assert.Equal("Version " + typeof(AddinModule).Assembly.GetName().Version, version);
            }
        }
    
        [Fact]
        public void PasswordFaultFlagsThePasswordAndOpensSettingsWhoseSaveClearsIt()
        {
            using (var h = new Harness())
            {
                string contactsId = h.Outlook.Session.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderContacts).EntryID;
                h.SaveSettings(edit: s => { s.SyncContacts = true; s.SyncContactsEntryId = contactsId; });
                var module = h.Start();
                module.IsCrmUser = true;
                string prompt = null;
                bool flagged = false;
                OpenSettings(module, f =>
                {
                    Harness.Find<TextBox>(f, "txtPassword").Text = "changed";
                    OnPrompt(p =>
                    {
                        prompt = p.ErrorMessage;
                        flagged = module.settings.MustChangeSavedPassword;
                        Harness.Find<TextBox>(p, "txtPassword").Text = Harness.Password;
                        Harness.Find<Button>(p, "btnSave").PerformClick();
                    });
                    Harness.Find<Button>(f, "btnSyncNow").PerformClick();
                    f.Close();
                });
                Assert.StartsWith("Invalid Username or Password.", prompt);
                Assert.True(flagged);
                var saved = new Settings(Harness.RegistryKey);
                Assert.False(saved.MustChangeSavedPassword);
                Assert.Equal(Harness.Password, saved.Password);
                Assert.Empty(h.Errors);
            }
        }

        [Fact]
        public void StartupFaultsShowTheirFriendlyMessages()
        {
            using (var h = new Harness())
            {
                h.SaveSettings(user: "blocked");
                string prompt = null;
                OnPrompt(p => { prompt = p.ErrorMessage; p.Close(); });
                var module = h.Start();
                Assert.StartsWith("Your IxtafenCRM account has been blocked.", prompt);
                Assert.True(module.settings.MustChangeSavedPassword);
                Assert.Empty(h.Errors);
            }
            using (var h = new Harness())
            {
                h.SaveSettings(user: "nobody");
                h.Start();
                Assert.Equal(new[] { "Invalid username." }, h.Errors);
            }
        }

        [Fact]
        public void WithLoggingOnAnErrorIsWrittenToTheLogFile()
        {
            using (var h = new Harness())
            {
                h.SaveSettings(edit: s => { s.EnableLogging = true; s.SyncContacts = true; s.SyncContactsEntryId = "deleted folder"; });
                var module = h.Start();
                module.IsCrmUser = true;
                System.IO.File.Delete(module.logFileLocation);
                OpenSettings(module, f => { Harness.Find<Button>(f, "btnSyncNow").PerformClick(); f.Close(); });
                Assert.Equal(new[] { "The operation failed. An object could not be found." }, h.Errors);
                Assert.Contains("An object could not be found", System.IO.File.ReadAllText(module.logFileLocation));
            }
        }
    }
}
