using System.Linq;
using System.Windows.Forms;
using AddinExpress.MSO;
using Microsoft.Office.Interop.Outlook;
using Xunit;
using ZennoRel.Forms;
using Application = System.Windows.Forms.Application;

namespace ZennoRel.Tests
{
    public class AddManyTests
    {
        // Start-up refuses the licence; a licensed rep's roles and limits load through CheckRolesAndLimits.
        private static AddinModule StartLicensed(Harness h, bool showAddForm = true)
        {
            h.SaveSettings(edit: s => s.ShowAddForm = showAddForm);
            var module = h.Start();
            module.IsCrmUser = true;
            module.apiClient.CheckRolesAndLimits();
            return module;
        }

        private static MailItem Received(Harness h, string from, string subject, string messageId = "")
        {
            return h.Add<MailItem>(OlDefaultFolders.olFolderInbox, m =>
            {
                m.Subject = subject;
                m.Body = "Hello";
                m.To = "jsmith@example.com";
                ((StubMailItem)m).SenderEmailAddress = from;
                ((StubMailItem)m).InternetMessageId = messageId;
            });
        }

        private static void Click(Harness h, AddinModule module, string button, params object[] selection)
        {
            var explorer = (StubExplorer)h.Outlook.ActiveExplorer();
            explorer.Select(selection);
            Harness.Get<ADXRibbonButton>(module, button).PerformClick(explorer);
        }

        private static string Text(Form form, string label) => Harness.Find<Label>(form, label).Text;

        [Fact]
        public void SeveralMailsAreAddedAndTotalled()
        {
            using (var h = new Harness())
            {
                var module = StartLicensed(h);
                var matched = Received(h, "alice@acme.example", "Order 42", "<order-42@acme.example>");
                var already = Received(h, "alice@acme.example", "Invoice question", "<seed-invoice-1@acme.example>");
                var stranger = Received(h, "someone@nowhere.example", "Cold call", "<cold@nowhere.example>");
                Click(h, module, "HomeEmailRibbonButton", matched, already, stranger);
                Assert.True(Harness.Pump(() => Application.OpenForms.OfType<NotificationForm>().Any()));

                var totals = Text(Application.OpenForms.OfType<NotificationForm>().Single(), "lblMessage");
                Assert.Contains("1 emails added successfully", totals);
                Assert.Contains("1 Emails were not added", totals);
                Assert.Contains("1 emails did not match a contact", totals);
                var added = h.Query("SELECT icomkey, iconkey FROM ptickler WHERE cemailid = '<order-42@acme.example>'");
                Assert.Equal(2001L, System.Convert.ToInt64(added.Rows.Cast<System.Data.DataRow>().Single()["iconkey"]));
                Assert.Equal(1, h.Query("SELECT * FROM ptickler WHERE cemailid = '<seed-invoice-1@acme.example>'").Rows.Count);
                Assert.Equal(1, h.Query("SELECT * FROM UnassignedEmails WHERE cEmailId = '<cold@nowhere.example>'").Rows.Count);
                Assert.Equal(System.Convert.ToDouble(added.Rows[0]["icomkey"]), (double)matched.UserProperties.Find("icomkey").Value);
                Assert.Empty(h.Errors);
            }
        }
    }
}
