/*
 * Exercises the settings form, sign-in and start-up checks against a test CRM, and the registry
 * key that holds the saved settings. The constructor and Dispose both clear the static SAML state
 * in AppGlobal, so each test starts as a new Outlook process would and leaves nothing behind for
 * the next one. OpenSettings registers a callback for the Settings form, then clicks the main
 * Settings ribbon button. Answer and Click capture the text of the message box an action raises.
 * OnPrompt waits for a settings form that was opened with an error message. The SAML tests run the
 * sign-in dialog directly, with its token and deadline set by hand.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AddinExpress.MSO;
using Microsoft.Win32;
using Xunit;
using ZennoRel.Common;
using ZennoRel.Forms;
using ZennoRel.Models;
using Folders = Microsoft.Office.Interop.Outlook.OlDefaultFolders;

namespace ZennoRel.Tests
{
    public class SettingsTests : IDisposable
    {
        // A fresh Outlook process: no SAML session yet.
        public SettingsTests()
        {
            // xUnit creates a new instance for each test and disposes it afterwards, so the same
            // reset runs before and after every test.
            Dispose();
        }

        public void Dispose()
        {
            AppGlobal.SessionId = null;
            AppGlobal.SamlLoginFailed = false;
        }

        private static T F<T>(Control c, string name) where T : Control => Harness.Find<T>(c, name);

        // The text of the message box that answers an action.
        private static string Answer(Action act)
        {
            // The handler is registered before act runs, so a box shown during the action is
            // caught. shown stays null if no box appears.
            string shown = null;
            Harness.OnForm<MessageBoxForm>(m => { shown = F<Label>(m, "lblMessage").Text; m.Close(); });
            act();
            return shown;
        }

        /// <summary>
        /// The button's click is passed in as the action, so the message box it opens is captured.
        /// </summary>
        private static string Click(Form f, string button) => Answer(F<Button>(f, button).PerformClick);

        // The Settings form the add-in opens with a message (over any other one).
        private static void OnPrompt(Action<SettingsForm> act)
        {
            // The timer is created enabled and stops at the first match, so act runs once. A
            // settings form whose ErrorMessage is empty is not a prompt and is skipped.
            var timer = new Timer { Interval = 50, Enabled = true };
            timer.Tick += (s, e) =>
            {
                var f = Application.OpenForms.OfType<SettingsForm>().FirstOrDefault(x => x.Visible && x.ErrorMessage != "");
                if (f != null) { timer.Stop(); act(f); }
            };
        }

        private static void OpenSettings(AddinModule module, Action<SettingsForm> act)
        {
            // Any exception inside act closes the form instead, so a failing step does not leave
            // the dialog open.
            Harness.OnForm<SettingsForm>(f => { try { act(f); } catch (Exception) { f.Close(); } });
            Harness.Get<ADXRibbonButton>(module, "adxRibbonButton_MainSettings").PerformClick(null);
        }

        private static string ContactsId(Harness h) => h.Outlook.Session.GetDefaultFolder(Folders.olFolderContacts).EntryID;

        [Fact]
        public void SettingsShowTestBrowseSyncAndSaveWhatIsReadBack()
        {
            using (var h = new Harness())
            {
                h.SaveSettings();
                var module = h.Start();
                // The user is marked licensed after start-up, so the form's licensed actions run.
                module.IsCrmUser = true;
                // The old client is kept so the test can check that saving replaces it.
                var oldClient = module.apiClient;
                // Each step appends one string, and the list is compared in order with the
                // expected values afterwards.
                var seen = new List<string>();
                OpenSettings(module, f =>
                {
                    seen.Add(F<TextBox>(f, "txtUsername").Text + " " + F<TextBox>(f, "txtUrl").Text);
                    seen.Add(Click(f, "btnTestConnection"));
                    // A wrong password makes the second connection test fail with the CRM's
                    // password message.
                    F<TextBox>(f, "txtPassword").Text = "wrong";
                    seen.Add(Click(f, "btnTestConnection"));
                    F<TextBox>(f, "txtPassword").Text = Harness.Password;
                    // Browse is answered by expanding the first root node of the folder tree and
                    // picking Contacts.
                    Harness.OnForm<BrowseFoldersForm>(b =>
                    {
                        var tree = F<TreeView>(b, "tvFolders");
                        tree.Nodes[0].Expand();
                        tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Text == "Contacts");
                        F<Button>(b, "btnOK").PerformClick();
                    });
                    F<Button>(f, "btnBrowseContacts").PerformClick();
                    seen.Add(F<TextBox>(f, "txtSyncContactsFolder").Text);
                    F<CheckBox>(f, "chkSyncContacts").Checked = F<CheckBox>(f, "chkEnableLogging").Checked = true;
                    // Sync Now uses the chosen folder at once, so the module's ContactsFolder
                    // becomes the default Contacts folder.
                    F<Button>(f, "btnSyncNow").PerformClick();
                    seen.Add(module.ContactsFolder?.EntryID);
                    // A URL without a scheme is refused with the URL message. The real URL is put
                    // back before the final save.
                    F<TextBox>(f, "txtUrl").Text = "crm.example.com";
                    seen.Add(Click(f, "btnSave"));
                    F<TextBox>(f, "txtUrl").Text = h.Url;
                    F<Button>(f, "btnSave").PerformClick();
                });
                Assert.Equal(new[] { "JSMITH " + h.Url, "Connection successful.",
                    "Connection failed: Your password doesn't match your current IxtafenCRM password.  Please update your password.",
                    "Contacts", ContactsId(h), "Please enter a valid IxtafenCRM URL, e.g. https://crm.example.com/" }, seen);
                // The save ends with a notification form, so waiting for it means the save has
                // finished.
                Assert.True(Harness.Pump(() => Application.OpenForms.OfType<NotificationForm>().Any()));
                Assert.Empty(h.Errors);

                // A fresh Settings is read from the registry, so the checks cover what was written
                // rather than what the form holds.
                var saved = new Settings(Harness.RegistryKey);
                Assert.Equal(ContactsId(h), saved.SyncContactsEntryId);
                Assert.True(saved.SyncContacts && saved.EnableLogging);
                Assert.NotEqual("", saved.GetLastSyncDateTimeTicks());
                Assert.Equal(Harness.Password, saved.Password);
                var key = Registry.CurrentUser.OpenSubKey(Harness.RegistryKey);
                // The plain Password value is empty and EncPassword does not contain the password
                // as typed, yet Settings reads back the original.
                Assert.Equal("", key.GetValue("Password"));
                Assert.DoesNotContain(Harness.Password, (string)key.GetValue("EncPassword"));
                Assert.NotSame(oldClient, module.apiClient);

                string version = null;
                // The About form's version label must match the add-in assembly's version.
                Harness.OnForm<AboutForm>(a => { version = F<Label>(a, "lblVersion").Text; a.Close(); });
                Harness.Get<ADXRibbonButton>(module, "adxRibbonButton_MainAbout").PerformClick(null);
                Assert.Equal("Version " + typeof(AddinModule).Assembly.GetName().Version, version);
            }
        }

        [Fact]
        public void PasswordFaultFlagsThePasswordAndOpensSettingsWhoseSaveClearsIt()
        {
            using (var h = new Harness())
            {
                // Contact sync is saved on, with the default Contacts folder, before start-up.
                h.SaveSettings(edit: s => { s.SyncContacts = true; s.SyncContactsEntryId = ContactsId(h); });
                var module = h.Start();
                Assert.Null(module.settings.GetLastSyncDateTimeTicks()); // no daily sync unlicensed
                module.IsCrmUser = true;
                string prompt = null;
                bool flagged = false;
                OpenSettings(module, f =>
                {
                    // A wrong password is typed and Sync Now clicked. The fault opens a second
                    // settings form with the error, and OnPrompt answers it with the right
                    // password and saves.
                    F<TextBox>(f, "txtPassword").Text = "changed";
                    OnPrompt(p =>
                    {
                        prompt = p.ErrorMessage;
                        // The flag is read inside the prompt, after the fault sets it and before
                        // that form's save clears it.
                        flagged = module.settings.MustChangeSavedPassword;
                        F<TextBox>(p, "txtPassword").Text = Harness.Password;
                        F<Button>(p, "btnSave").PerformClick();
                    });
                    F<Button>(f, "btnSyncNow").PerformClick();
                    f.Close();
                });
                Assert.StartsWith("Invalid Username or Password.", prompt);
                Assert.True(flagged);
                var saved = new Settings(Harness.RegistryKey);
                // After the prompt's save, the flag is cleared in the registry and the right
                // password is stored.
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
                // The user "blocked" makes the start-up login fail. The blocked message opens a
                // prompting settings form, so OnPrompt is registered before Start.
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
                // The user "nobody" brings no prompt here; the error is reported instead.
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
                // Logging is on, and a folder entry id that matches no folder makes Sync Now fail.
                h.SaveSettings(edit: s => { s.EnableLogging = s.SyncContacts = true; s.SyncContactsEntryId = "deleted folder"; });
                var module = h.Start();
                module.IsCrmUser = true;
                // The log is deleted first, so the text found in it can only come from this run.
                File.Delete(module.logFileLocation);
                OpenSettings(module, f => { F<Button>(f, "btnSyncNow").PerformClick(); f.Close(); });
                Assert.Equal(new[] { "The operation failed. An object could not be found." }, h.Errors);
                Assert.Contains("An object could not be found", File.ReadAllText(module.logFileLocation));
            }
        }

        [Fact]
        public void SamlSignInPollSavesTheSessionStartUpSwitchesToAndUses()
        {
            using (var h = new Harness(saml: true))
            {
                h.SaveSettings();
                // Mono cannot open the browser: the poll is taken up after that step, the token issued.
                using (var signIn = new AuthenticateWithToken(Harness.User, h.Url))
                {
                    // The token is fetched for the user up front. ShowDialog then polls until the
                    // CRM issues a session, and the session is saved.
                    signIn._token = new ApiClient { Url = h.Url, ProxyAddress = "" }.GetApplicationLoginToken(Harness.User);
                    signIn.ShowDialog();
                }
                var key = Registry.CurrentUser.OpenSubKey(Harness.RegistryKey);
                // The session string carries the .AspNet.Cookies cookie and is also stored under
                // SamlSessionId.
                Assert.Contains(";.AspNet.Cookies=", AppGlobal.SessionId);
                Assert.Equal(AppGlobal.SessionId, key.GetValue("SamlSessionId"));

                // Starting with the saved session switches useSaml on, leaves the stored password
                // empty and leaves the failure flag unset.
                h.Start();
                Assert.Equal("True", key.GetValue("useSaml"));
                Assert.Equal("", new Settings(Harness.RegistryKey).Password);
                Assert.False(AppGlobal.SamlLoginFailed);
                Assert.Empty(h.Errors);
            }
        }

        [Fact]
        public void SamlStaysOnWhenTheSiteCannotBeAskedAtStartUp()
        {
            using (var h = new Harness(saml: true))
            {
                // SAML is on with a saved session, and the CRM is stopped, so start-up cannot ask
                // the site.
                h.SaveSettings(edit: s => s.UseSaml = true).SaveSessionId("ASP.NET_SessionId=s1;.AspNet.Cookies=c1");
                h.Crm.Stop();
                h.Start();
                var settings = new Settings(Harness.RegistryKey);
                Assert.True(settings.UseSaml);
                Assert.False(settings.MustChangeSavedPassword);
            }
        }

        [Fact]
        public void SamlSignInPollThatCannotReachTheCrmEndsAtTheDeadline()
        {
            using (var h = new Harness(saml: true))
            {
                h.SaveSettings();
                // Port 1 on the loopback address reaches no CRM. With the deadline 3 s ahead, the
                // poll ends without a session.
                using (var signIn = new AuthenticateWithToken(Harness.User, "http://127.0.0.1:1/"))
                {
                    signIn._token = "issued";
                    signIn._timeout = DateTime.Now.AddSeconds(3);
                    signIn.ShowDialog();
                }
                Assert.True(string.IsNullOrEmpty(AppGlobal.SessionId));
                Assert.Empty(h.Errors);
            }
        }

        [Fact]
        public void RefusedSamlTokenEndsWithNoSessionAndStopsStartUp()
        {
            using (var h = new Harness(saml: true))
            {
                h.SaveSettings(user: "nobody");
                // Answer catches the message box that start-up shows when the token is refused.
                string message = Answer(() => h.Start());
                Assert.StartsWith("The Ixtafen Outlook Add-in was not able to log you in", message);
                Assert.True(AppGlobal.SamlLoginFailed);
                Assert.True(string.IsNullOrEmpty(AppGlobal.SessionId));
                Assert.Empty(h.Errors);
            }
        }
    }
}
