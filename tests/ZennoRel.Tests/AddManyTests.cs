/*
 * Tests for adding several items, or a contact, through the home ribbon buttons. Each fact selects
 * items in the explorer, clicks a named button and answers the dialogs the add raises with OnForm
 * handlers registered beforehand. It then checks the notification totals, stored rows, and the
 * address handed to the browser process. Mails carry an InternetMessageId built from their id, and
 * the CRM keeps it as cemailid, which lets an id already present in the database count as already
 * added.
 */
using System.Data;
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
        /// <summary>
        /// The subject and the angle-bracketed message id both come from id. A file path given is
        /// written with id as its content and attached.
        /// </summary>
        private static MailItem Mail(Harness h, string from, string id, string file = null) =>
            h.Add<MailItem>(OlDefaultFolders.olFolderInbox, m =>
            {
                m.Subject = id;
                m.To = "jsmith@example.com";
                ((StubMailItem)m).SenderEmailAddress = from;
                ((StubMailItem)m).InternetMessageId = "<" + id + ">";
                if (file != null) { System.IO.File.WriteAllText(file, id); m.Attachments.Add(file); }
            });

        // The user selects items in the explorer and clicks the add-in's button.
        private static void Click(Harness h, AddinModule module, string button, params object[] selection)
        {
            ((StubExplorer)h.Outlook.ActiveExplorer()).Select(selection);
            Harness.Get<ADXRibbonButton>(module, button).PerformClick(h.Outlook.ActiveExplorer());
        }

        private static void Press(Form f, string button) => Harness.Find<Button>(f, button).PerformClick();

        /// <summary>
        /// Waits for any notification form and then returns the only one open; Single throws if
        /// there are two. On timeout this returns null, and the later Find fails.
        /// </summary>
        private static NotificationForm Totals() =>
            Harness.Pump(() => Application.OpenForms.OfType<NotificationForm>().Any()) ? Application.OpenForms.OfType<NotificationForm>().Single() : null;

        /// <summary>
        /// The query must return exactly one row, or Single throws.
        /// </summary>
        private static object[] Row(Harness h, string sql) => h.Query(sql).AsEnumerable().Single().ItemArray;

        // Mono cannot start the browser (PLAN.md): the address handed to it is checked.
        private static string Browsed(Harness h, AddinModule module)
        {
            // Launching the browser fails here and surfaces as one recorded ErrorForm. Clearing it
            // keeps each test's final Assert.Empty(h.Errors) meaningful.
            Assert.Single(h.Errors);
            h.Errors.Clear();
            return module.browserProcess.StartInfo.FileName;
        }

        /// <summary>
        /// Three mails are added together. The first matches a contact and has an attachment typed
        /// as Contract. The second has a message id already in the database and is not added again.
        /// The third comes from an unknown address and is filed as unassigned. The totals must
        /// report one of each.
        /// </summary>
        [Fact]
        public void SeveralMailsAreAddedWithTheirDocumentAndTotalled()
        {
            using (var h = new Harness())
            {
                var module = h.StartLicensed();
                var matched = Mail(h, "alice@acme.example", "order-42", System.IO.Path.GetTempPath() + "order42.txt");
                Harness.OnForm<ItemAttachmentsForm>(f =>
                {
                    // The grid holds one row, for the single attachment, and its document type is
                    // set before Add.
                    Harness.Find<DataGridView>(f, "dgItems").Rows.Cast<DataGridViewRow>().Single().Cells["documentType"].Value = "Contract";
                    Press(f, "btnAdd");
                });
                // While the items are added the user selects one mail.
                Harness.OnForm<MessageBoxForm>(f => ((StubExplorer)h.Outlook.ActiveExplorer()).Select(matched));
                Click(h, module, "HomeEmailRibbonButton", matched, Mail(h, "alice@acme.example", "seed-invoice-1@acme.example"), Mail(h, "x@nowhere.example", "cold"));
                var totals = Totals();
                foreach (var line in new[] { "\u2605 1 emails added successfully", "1 Emails were not added because", "\u2691 1 emails did not match a contact" })
                    Assert.Contains(line, Harness.Find<Label>(totals, "lblMessage").Text);
                var key = (double)matched.UserProperties.Find("icomkey").Value;
                // The document's description is expected to be the mail's subject.
                Assert.Equal(new object[] { 2001, "Contract:order-42:order42.txt" }, Row(h, "SELECT t.iconkey, cdoctype || ':' || cdesc || ':' || mdocpath FROM ptickler t " +
                    "JOIN pticklerdocs l ON l.icomkey = t.icomkey JOIN pdoc d ON d.idockey = l.idockey JOIN pdocemb e ON e.idockey = d.idockey WHERE t.icomkey = " + key));
                // The already-present id still has exactly one activity, so the second mail
                // created nothing.
                Assert.Equal(1, h.Query("SELECT * FROM ptickler WHERE cemailid = '<seed-invoice-1@acme.example>'").Rows.Count);
                Assert.Equal(1, h.Query("SELECT * FROM UnassignedEmails WHERE cEmailId = '<cold>'").Rows.Count);
                Assert.Empty(h.Errors);
                // The unassigned-items button must open the message centre deep link.
                Press(totals, "btnUnassignedItems");
                Assert.EndsWith("&deeplinkurl=ps_messagecenter%2fmessagecenter.aspx%3fdirect%3dyes", Browsed(h, module));
            }
        }

        /// <summary>
        /// View Details on the AlreadyAddedForm must open the existing activity's page, expected
        /// here as key 3005. Choosing Add on the same form must create a second activity for that
        /// message id.
        /// </summary>
        [Fact]
        public void AlreadyAddedMailOpensItsCrmPageOrIsAddedAgain()
        {
            using (var h = new Harness())
            {
                var module = h.StartLicensed(showAddForm: false);
                var mail = Mail(h, "alice@acme.example", "seed-invoice-1@acme.example");
                Harness.OnForm<AlreadyAddedForm>(f => Press(f, "btnViewDetails"));
                Click(h, module, "IxtafenRibbonButton", mail);
                Assert.Matches("^" + h.Url + "default.aspx.rep=.*&deeplinkurl=ps_activities%2fdetailactivity.aspx%3fkey%3d3005%26direct%3dyes$", Browsed(h, module));

                Harness.OnForm<AlreadyAddedForm>(f => Press(f, "btnAdd"));
                Click(h, module, "IxtafenRibbonButton", mail);
                Assert.Contains("1 emails added successfully", Harness.Find<Label>(Totals(), "lblMessage").Text);
                Assert.Equal(2, h.Query("SELECT * FROM ptickler WHERE cemailid = '<seed-invoice-1@acme.example>'").Rows.Count);
                Assert.Empty(h.Errors);
            }
        }

        /// <summary>
        /// The contact form waits for its business list to fill before Create. The contact is
        /// expected under business 1002, and the two-line street is split on the newline into
        /// Caddress1 and Caddress2.
        /// </summary>
        [Fact]
        public void OutlookContactIsAddedUnderTheChosenBusinessWithItsAddress()
        {
            using (var h = new Harness())
            {
                var module = h.StartLicensed();
                var contact = h.Add<ContactItem>(OlDefaultFolders.olFolderContacts, c =>
                {
                    c.FirstName = "Frank"; c.CompanyName = "Globex"; c.Email1Address = "frank@globex.example";
                    c.BusinessAddressStreet = "20 Market Road\nFloor 3"; c.BusinessAddressCity = "Chicago";
                });
                Harness.OnForm<CreateContactForm>(f =>
                {
                    var grid = Harness.Find<DataGridView>(f, "dgBusinesses");
                    Harness.Pump(() => grid.Rows.Count > 0);
                    Press(f, "btnCreate");
                });
                Click(h, module, "HomeContactRibbonButton", contact);
                Assert.Empty(h.Errors);
                // The add records the new contact key in the iconkey user property, which the SQL
                // and the later link use.
                var key = (double)contact.UserProperties.Find("iconkey").Value;
                Assert.True((bool)contact.UserProperties.Find("AddedToIxtafen").Value);
                Assert.Equal(new object[] { 1002, "Frank", "20 Market Road", "Floor 3", "Chicago" }, Row(h, "SELECT ibuskey, cfirst, Caddress1, Caddress2, Ccity " +
                    "FROM pcontact JOIN paddress ON ibusconkey = iconkey WHERE ccEmail = 'frank@globex.example' AND iconkey = " + key));

                // A second add of the same contact raises AlreadyAddedForm, and View Details opens
                // the contact page for that key.
                Harness.OnForm<AlreadyAddedForm>(f => Press(f, "btnViewDetails"));
                Click(h, module, "HomeContactRibbonButton", contact);
                Assert.EndsWith("&deeplinkurl=ps_buscons%2fdetailcontact.aspx%3fkey%3d" + key + "%26direct%3dyes", Browsed(h, module));
            }
        }

        [Fact]
        public void SelectionsOverTheBulkLimitOrWithUnsentMailOrContactsAddNothing()
        {
            using (var h = new Harness())
            {
                // The bulk limit of 2 is set before the module starts and loads its limits.
                h.Query("UPDATE SystemConfiguration SET Value = '2' WHERE Name = 'OutlookAddinBulkLimit'");
                var module = h.StartLicensed();
                var a = Mail(h, "alice@acme.example", "one");
                var draft = h.Add<MailItem>(OlDefaultFolders.olFolderDrafts, m => { });
                var contact = h.Add<ContactItem>(OlDefaultFolders.olFolderContacts, c => { });
                // Three selections are each refused with their own message: three items over the
                // limit of 2, a draft among sent mail, and a contact mixed with a mail.
                foreach (var (selection, message) in new[]
                {
                    (new object[] { a, Mail(h, "bob@acme.example", "two"), draft }, "The bulk limit for adding items to Ixtafen is 2."),
                    (new object[] { a, draft }, "Please send email items before"),
                    (new object[] { a, contact }, "Please add contact items one at a time."),
                })
                {
                    string shown = null;
                    // The box is closed so the click can return. A new handler is needed on each
                    // pass because a handler acts only once.
                    var refused = Harness.OnForm<MessageBoxForm>(f => { shown = Harness.Find<Label>(f, "lblMessage").Text; f.Close(); });
                    Click(h, module, "HomeEmailRibbonButton", selection);
                    Assert.True(refused());
                    Assert.StartsWith(message, shown);
                }
                // No activity above key 3007 exists and the unassigned count stays at one, so none
                // of the refused selections was partly added.
                Assert.Empty(h.Query("SELECT * FROM ptickler WHERE icomkey > 3007").Rows);
                Assert.Equal(1, h.Query("SELECT * FROM UnassignedEmails").Rows.Count);
                Assert.Empty(h.Errors);
            }
        }
    }
}
