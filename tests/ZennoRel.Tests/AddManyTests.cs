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
                var file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "order42.txt");
                System.IO.File.WriteAllText(file, "order");
                matched.Attachments.Add(file);
                var already = Received(h, "alice@acme.example", "Invoice question", "<seed-invoice-1@acme.example>");
                var stranger = Received(h, "someone@nowhere.example", "Cold call", "<cold@nowhere.example>");
                var documents = Harness.OnForm<ItemAttachmentsForm>(f =>
                {
                    Harness.Find<DataGridView>(f, "dgItems").Rows.Cast<DataGridViewRow>().Single().Cells["documentType"].Value = "Contract";
                    Harness.Find<Button>(f, "btnAdd").PerformClick();
                });
                Click(h, module, "HomeEmailRibbonButton", matched, already, stranger);
                Assert.True(documents());
                Assert.True(Harness.Pump(() => Application.OpenForms.OfType<NotificationForm>().Any()));

                var totals = Text(Application.OpenForms.OfType<NotificationForm>().Single(), "lblMessage");
                Assert.Contains("\u2605 1 emails added successfully", totals);
                Assert.Contains("1 Emails were not added", totals);
                Assert.Contains("1 emails did not match a contact", totals);
                var added = h.Query("SELECT icomkey, iconkey FROM ptickler WHERE cemailid = '<order-42@acme.example>'");
                Assert.Equal(2001L, System.Convert.ToInt64(added.Rows.Cast<System.Data.DataRow>().Single()["iconkey"]));
                Assert.Equal(1, h.Query("SELECT * FROM ptickler WHERE cemailid = '<seed-invoice-1@acme.example>'").Rows.Count);
                Assert.Equal(1, h.Query("SELECT * FROM UnassignedEmails WHERE cEmailId = '<cold@nowhere.example>'").Rows.Count);
                Assert.Equal(System.Convert.ToDouble(added.Rows[0]["icomkey"]), (double)matched.UserProperties.Find("icomkey").Value);
                Assert.Equal("Contract:Order 42:order42.txt", h.Query("SELECT cdoctype || ':' || cdesc || ':' || mdocpath FROM pticklerdocs l JOIN pdoc d ON d.idockey = l.idockey JOIN pdocemb e ON e.idockey = d.idockey WHERE icomkey = " + added.Rows[0]["icomkey"]).Rows[0][0]);
                Assert.Empty(h.Errors);
            }
        }

        [Fact]
        public void AlreadyAddedMailOpensItsCrmPageOrIsAddedAgain()
        {
            using (var h = new Harness())
            {
                var module = StartLicensed(h, showAddForm: false);
                var mail = Received(h, "alice@acme.example", "Invoice question", "<seed-invoice-1@acme.example>");

                var viewed = Harness.OnForm<AlreadyAddedForm>(f => Harness.Find<Button>(f, "btnViewDetails").PerformClick());
                Click(h, module, "IxtafenRibbonButton", mail);
                Assert.True(viewed());
                // Mono cannot start the browser (PLAN.md); the address handed to it is the activity's CRM page.
                Assert.StartsWith(h.Url + "default.aspx?rep=", module.browserProcess.StartInfo.FileName);
                Assert.EndsWith("&deeplinkurl=ps_activities%2fdetailactivity.aspx%3fkey%3d3005%26direct%3dyes", module.browserProcess.StartInfo.FileName);
                Assert.Equal(1, h.Query("SELECT * FROM ptickler WHERE cemailid = '<seed-invoice-1@acme.example>'").Rows.Count);
                Assert.Single(h.Errors); // the browser start itself
                h.Errors.Clear();

                var again = Harness.OnForm<AlreadyAddedForm>(f => Harness.Find<Button>(f, "btnAdd").PerformClick());
                Click(h, module, "IxtafenRibbonButton", mail);
                Assert.True(again());
                Assert.True(Harness.Pump(() => Application.OpenForms.OfType<NotificationForm>().Any()));
                Assert.Contains("1 emails added successfully", Text(Application.OpenForms.OfType<NotificationForm>().Single(), "lblMessage"));
                Assert.Equal(2, h.Query("SELECT * FROM ptickler WHERE cemailid = '<seed-invoice-1@acme.example>'").Rows.Count);
                Assert.Empty(h.Errors);
            }
        }

        [Fact]
        public void OutlookContactIsAddedUnderTheChosenBusinessWithItsAddress()
        {
            using (var h = new Harness())
            {
                var module = StartLicensed(h);
                var contact = h.Add<ContactItem>(OlDefaultFolders.olFolderContacts, c =>
                {
                    c.FirstName = "Frank";
                    c.LastName = "Foster";
                    c.CompanyName = "Globex";
                    c.Email1Address = "frank@globex.example";
                    c.BusinessAddressStreet = "20 Market Road\nFloor 3";
                    c.BusinessAddressCity = "Chicago";
                    c.BusinessAddressCountry = "United States";
                });
                var created = Harness.OnForm<CreateContactForm>(f =>
                {
                    var grid = Harness.Find<DataGridView>(f, "dgBusinesses");
                    Harness.Pump(() => grid.Rows.Count > 0);
                    grid.Rows[0].Selected = true;
                    Harness.Find<Button>(f, "btnCreate").PerformClick();
                });
                Click(h, module, "HomeContactRibbonButton", contact);
                Assert.True(created());
                Assert.Empty(h.Errors);

                var row = h.Query("SELECT iconkey, ibuskey, cfirst, clast FROM pcontact WHERE ccEmail = 'frank@globex.example'").Rows.Cast<System.Data.DataRow>().Single();
                Assert.Equal("1002 Frank Foster", row["ibuskey"] + " " + row["cfirst"] + " " + row["clast"]);
                Assert.Equal(new object[] { "20 Market Road", "Floor 3", "Chicago", "United States" },
                    h.Query("SELECT Caddress1, Caddress2, Ccity, cCountry FROM paddress WHERE ibusconkey = " + row["iconkey"]).Rows.Cast<System.Data.DataRow>().Single().ItemArray);
                Assert.True((bool)contact.UserProperties.Find("AddedToIxtafen").Value);
                Assert.Equal(System.Convert.ToDouble(row["iconkey"]), (double)contact.UserProperties.Find("iconkey").Value);
            }
        }

        [Fact]
        public void SelectionsOverTheBulkLimitOrWithUnsentMailOrContactsAddNothing()
        {
            using (var h = new Harness())
            {
                h.Query("UPDATE SystemConfiguration SET Value = '2' WHERE Name = 'OutlookAddinBulkLimit'");
                var module = StartLicensed(h);
                var a = Received(h, "alice@acme.example", "One");
                var b = Received(h, "bob@acme.example", "Two");
                var draft = h.Add<MailItem>(OlDefaultFolders.olFolderDrafts, m => { m.Subject = "Draft"; m.To = "carol@globex.example"; });
                var contact = h.Add<ContactItem>(OlDefaultFolders.olFolderContacts, c => c.Email1Address = "zed@newco.example");
                foreach (var (selection, message) in new[]
                {
                    (new object[] { a, b, draft }, "The bulk limit for adding items to Ixtafen is 2."),
                    (new object[] { a, draft }, "Please send email items before attempting to add them to IxtafenCRM."),
                    (new object[] { a, contact }, "Please add contact items one at a time."),
                })
                {
                    string shown = null;
                    var refused = Harness.OnForm<MessageBoxForm>(f => { shown = Text(f, "lblMessage"); f.Close(); });
                    Click(h, module, "HomeEmailRibbonButton", selection);
                    Assert.True(refused());
                    Assert.StartsWith(message, shown);
                }
                Harness.Pump(() => false, 1000);
                Assert.Empty(h.Query("SELECT * FROM ptickler WHERE icomkey > 3007").Rows.Cast<object>());
                Assert.Equal(1, h.Query("SELECT * FROM UnassignedEmails").Rows.Count);
                Assert.Null(a.UserProperties.Find("AddedToIxtafen"));
                Assert.Empty(h.Errors);
            }
        }
    }
}
