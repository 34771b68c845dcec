/*
 * Checks the explorer side panel, which shows a CRM page in a WebView2 for the selected mail.
 * StartLicensed starts the add-in, marks the user licensed and saves showSidePanel on. SelectMail
 * adds a received mail to the Inbox, selects it and waits up to 15 s for the panel's browser to
 * get a source. The tests then decode the page address, post messages as if from the page, and
 * check the browser process or settings form those messages lead to.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Web.WebView2.WinForms;
using Xunit;
using ZennoRel.Common;
using ZennoRel.Forms;

namespace ZennoRel.Tests
{
    public class SidePanelTests
    {
        // Start-up refuses the licence; past it, a licensed user's saved choice to show the panel stays.
        private static AddinModule StartLicensed(Harness h)
        {
            h.SaveSettings();
            var module = h.Start();
            module.IsCrmUser = true;
            module.settings.showSidePanel = true;
            module.settings.Save();
            return module;
        }

        // Selects a received mail from Ann and returns the explorer's panel browser.
        private static WebView2 SelectMail(Harness h, AddinModule module, Action<StubMailItem> fill = null)
        {
            var mail = h.Add<StubMailItem>(OlDefaultFolders.olFolderInbox, m =>
            {
                m.Subject = "Quote"; m.SenderName = "Ann Lee"; m.SenderEmailAddress = "ann@acme.com";
                fill?.Invoke(m);
            });
            var explorer = (StubExplorer)h.Outlook.ActiveExplorer();
            explorer.Select(mail);
            // The panel form belongs to this explorer, and its browser is looked up by name.
            var web = Harness.Get<WebView2>(module.adxOlFormsCollectionItem1.GetForm(explorer), "webContactInfo");
            Assert.True(Harness.Pump(() => web.Source != null, 15000));
            Assert.True(web.FindForm().Visible);
            return web;
        }

        [Fact]
        public void SelectedMailShowsTheSendersCrmPage()
        {
            using (var h = new Harness())
            {
                var module = StartLicensed(h);
                h.Query("INSERT INTO ptickler (crep, cemailid, ldeleted) VALUES ('jsmith', '<q1@acme.com>', 0)");
                var web = SelectMail(h, module, m => m.InternetMessageId = "<q1@acme.com>");
                // rep, password and token arrive encrypted in the query string and are decrypted
                // here to compare.
                var q = HttpUtility.ParseQueryString(web.Source.Query);
                Assert.Equal(h.Url + "default.aspx", web.Source.GetLeftPart(UriPartial.Path));
                Assert.Equal("JSMITH", Encryption.DecryptUtf8(q["rep"]));
                Assert.Equal(Harness.Password, Encryption.DecryptUtf8(q["password"]));
                // The token decrypts to DateTime ticks, which must fall within two minutes of now.
                var serverTime = new DateTime(long.Parse(Encryption.DecryptUtf8(q["token"])));
                Assert.InRange(serverTime, DateTime.Now.AddMinutes(-2), DateTime.Now.AddMinutes(2));
                // added=true follows from the ptickler row inserted above with this mail's message
                // id.
                Assert.Equal("ps_buscons/addincontactdetail.aspx?email=ann%40acme.com&added=true", q["deeplinkurl"]);
                Assert.Empty(h.Errors);
            }
        }

        [Fact]
        public void PageMessagesCountOnlyFromTheCrmsOwnAddress()
        {
            using (var h = new Harness())
            {
                var module = StartLicensed(h);
                var web = SelectMail(h, module);
                // The message comes from a different origin. After pumping for 600 ms, no browser
                // process has been started.
                web.PostWebMessageFromPage("viewcontact,7", "http://crm.example.net/default.aspx");
                Harness.Pump(() => false, 600);
                Assert.Null(Harness.Get<Process>(module, "browserProcess"));

                // From the CRM's page the detail page opens in the browser (which Mono cannot start).
                web.PostWebMessageFromPage("viewcontact,7");
                // The start attempt surfaces from the pump as a Win32Exception, while the process
                // object keeps the address it tried to open.
                Assert.Throws<Win32Exception>(() => Harness.Pump(() => false, 3000));
                Assert.EndsWith("&deeplinkurl=" + HttpUtility.UrlEncode("ps_buscons/detailcontact.aspx?key=7&direct=yes"),
                    Harness.Get<Process>(module, "browserProcess").StartInfo.FileName);
            }
        }

        [Fact]
        public void PasswordChangedInTheCrmShowsTheUpdatePageWhichOpensSettings()
        {
            using (var h = new Harness())
            {
                var module = StartLicensed(h);
                // Changing the rep's password in the CRM makes the saved one stale, so the panel
                // shows the update page and flags the saved settings.
                h.Query("UPDATE prep SET cPassword = 'changed1' WHERE Crep = 'jsmith'");
                var web = SelectMail(h, module, m => m.UserProperties.Add("AddedToIxtafen", OlUserPropertyType.olYesNo).Value = true);
                Assert.Contains("Update Password", web.Text);
                Assert.True(new Models.Settings(Harness.RegistryKey).MustChangeSavedPassword);

                string message = null;
                var settingsShown = Harness.OnForm<SettingsForm>(f => { message = f.ErrorMessage; f.Close(); });
                // The page's updatepassword message opens Settings with the password mismatch
                // message.
                web.PostWebMessageFromPage("updatepassword,0");
                Assert.True(Harness.Pump(settingsShown));
                Assert.Equal("Your password doesn't match your current IxtafenCRM password.  Please update your password.", message);
            }
        }
    }
}
