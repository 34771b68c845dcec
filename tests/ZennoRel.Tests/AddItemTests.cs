using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AddinExpress.MSO;
using Microsoft.Office.Interop.Outlook;
using Xunit;
using ZennoRel.Forms;

namespace ZennoRel.Tests
{
    public class AddItemTests
    {
        // The UI thread's WinForms context, except that Mono's HttpWebRequest, which posts its own completions
        // to the caller's context, gets the thread pool (as on .NET): a SOAP call blocking the UI thread
        // would otherwise wait for a post that thread never runs.
        private sealed class NetSafeContext : System.Threading.SynchronizationContext
        {
            private readonly System.Threading.SynchronizationContext ui = new WindowsFormsSynchronizationContext();

            public override void Post(System.Threading.SendOrPostCallback d, object state)
            {
                if (new System.Diagnostics.StackTrace().GetFrames().Any(f => f.GetMethod()?.DeclaringType?.Namespace?.StartsWith("System.Net") == true))
                    System.Threading.ThreadPool.QueueUserWorkItem(_ => d(state));
                else
                    ui.Post(d, state);
            }

            public override void Send(System.Threading.SendOrPostCallback d, object state) => ui.Send(d, state);

            public override System.Threading.SynchronizationContext CreateCopy() => this;
        }

        // Start-up refuses the licence; the test stands in for a licensed start: IsCrmUser, and the
        // roles the add path loads on first use.
        private static AddinModule StartLicensed(Harness h, bool showAddForm = true)
        {
            WindowsFormsSynchronizationContext.AutoInstall = false;
            System.Threading.SynchronizationContext.SetSynchronizationContext(new NetSafeContext());
            h.SaveSettings(edit: s => s.ShowAddForm = showAddForm);
            var module = h.Start();
            module.IsCrmUser = true;
            module.apiClient.CheckRolesAndLimits();
            return module;
        }

        private static MailItem Received(Harness h, string subject, string from, string cc = "", string attachment = null)
        {
            return h.Add<MailItem>(OlDefaultFolders.olFolderInbox, m =>
            {
                var stub = (StubMailItem)m;
                stub.SenderName = from;
                stub.SenderEmailAddress = from;
                m.Subject = subject;
                m.Body = "Hello";
                m.To = "John Smith <jsmith@example.com>";
                m.CC = cc;
                if (attachment != null)
                {
                    var path = Path.Combine(Path.GetTempPath(), attachment);
                    File.WriteAllText(path, "contract text");
                    m.Attachments.Add(path);
                }
            });
        }

        private static void Click(AddinModule module, string button, object context)
        {
            Harness.Get<ADXRibbonButton>(module, button).PerformClick(context);
        }

        [Fact]
        public void AddFormFilesEmailWithSearchedAndNewContactAndAttachment()
        {
            using (var h = new Harness())
            {
                var module = StartLicensed(h);
                var mail = Received(h, "Contract draft", "alice@acme.example", "Zed Zulu <zed@newco.example>", "contract.txt");
                ((StubExplorer)h.Outlook.ActiveExplorer()).Select(mail);
                var addContact = Harness.OnForm<AddContactForm>(f =>
                {
                    Harness.Find<TextBox>(f, "txtBusiness").Text = "Acme";
                    Harness.Find<Button>(f, "btnSearch").PerformClick();
                    Harness.Find<Button>(f, "btnAdd").PerformClick();
                });
                var addForm = Harness.OnForm<CreateActivityForm>(f =>
                {
                    Harness.Pump(() => Harness.Get<Panel>(f, "loadPanel").IsDisposed);
                    Harness.Find<TextBox>(f, "txtSearch").Text = "Carol";
                    Harness.Find<Button>(f, "btnSearch").PerformClick();
                    var found = Harness.Find<DataGridView>(f, "dgSearchContacts");
                    found.Rows[0].Selected = true;
                    typeof(CreateActivityForm).GetMethod("AddRowsToAttachContactsGrid", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(f, null);
                    Harness.Find<Button>(f, "btnAddContact").PerformClick();
                    Harness.Find<Button>(f, "btnCreateActivity").PerformClick();
                });
                Click(module, "IxtafenRibbonButton", h.Outlook.ActiveExplorer());
                Assert.True(addForm() && addContact());
                Assert.Empty(h.Errors);

                var activity = h.Query("SELECT icomkey, cactivity FROM ptickler WHERE cnoteudf3 = 'Contract draft'");
                Assert.Equal(1, activity.Rows.Count);
                var icomkey = System.Convert.ToInt32(activity.Rows[0]["icomkey"]);
                var contacts = h.Query("SELECT c.ccEmail FROM pticklercontacts t JOIN pcontact c ON c.iconkey = t.iconkey WHERE t.icomkey = " + icomkey + " ORDER BY c.ccEmail")
                    .AsEnumerable().Select(r => r[0].ToString()).ToArray();
                Assert.Equal(new[] { "alice@acme.example", "carol@globex.example", "zed@newco.example" }, contacts);
                var doc = h.Query("SELECT d.cdoctype, e.mdocpath FROM pticklerdocs l JOIN pdoc d ON d.idockey = l.idockey JOIN pdocemb e ON e.idockey = d.idockey WHERE l.icomkey = " + icomkey);
                Assert.Equal("Contract", doc.Rows[0]["cdoctype"]);
                Assert.Equal("contract.txt", doc.Rows[0]["mdocpath"]);
                Assert.True((bool)mail.UserProperties.Find("AddedToIxtafen").Value);
                Assert.Equal(icomkey, (int)(double)mail.UserProperties.Find("icomkey").Value);
            }
        }
        // The totals the add-in shows when the background add completes (through its dispatcher).
        private static string Notification()
        {
            NotificationForm form = null;
            Harness.Pump(() => (form = System.Windows.Forms.Application.OpenForms.OfType<NotificationForm>().FirstOrDefault(f => f.Visible)) != null);
            Assert.NotNull(form);
            var text = Harness.Find<Label>(form, "lblMessage").Text;
            form.Dispose();
            return text;
        }

        [Fact]
        public void QuickAddFilesMatchedMeetingWithDocumentAndUnmatchedEmailAsUnassigned()
        {
            using (var h = new Harness())
            {
                var module = StartLicensed(h, showAddForm: false);
                var meeting = h.Add<AppointmentItem>(OlDefaultFolders.olFolderCalendar, a =>
                {
                    a.Subject = "Budget meeting";
                    a.Recipients.Add("Alice Anderson <alice@acme.example>");
                    var path = Path.Combine(Path.GetTempPath(), "budget.txt");
                    File.WriteAllText(path, "budget");
                    a.Attachments.Add(path);
                });
                ((StubExplorer)h.Outlook.ActiveExplorer()).Select(meeting);
                var documentForm = Harness.OnForm<DocumentForm>(f =>
                {
                    Harness.Pump(() => Harness.Get<Panel>(f, "loadPanel").IsDisposed);
                    Harness.Find<Button>(f, "btnAddAttachments").PerformClick();
                });
                Click(module, "IxtafenRibbonButton", h.Outlook.ActiveExplorer());
                Assert.True(documentForm());
                Assert.Contains("1 Appointments added successfully", Notification());
                var icomkey = (int)(double)meeting.UserProperties.Find("icomkey").Value;
                Assert.Equal(2001, System.Convert.ToInt32(h.Query("SELECT iconkey FROM pticklercontacts WHERE icomkey = " + icomkey).Rows[0][0]));
                Assert.Equal("budget.txt", h.Query("SELECT e.mdocpath FROM pticklerdocs l JOIN pdocemb e ON e.idockey = l.idockey WHERE l.icomkey = " + icomkey).Rows[0][0]);

                var mail = Received(h, "Who are you", "newguy@unknown.example", "other@elsewhere.example");
                ((StubExplorer)h.Outlook.ActiveExplorer()).Select(mail);
                Click(module, "IxtafenRibbonButton", h.Outlook.ActiveExplorer());
                var totals = Notification();
                Assert.Contains("1 emails did not match a contact", totals);
                Assert.Contains("2 Unassigned contacts added", totals);
                var key = h.Query("SELECT iuaekey FROM UnassignedEmails WHERE subject = 'Who are you'").Rows[0][0];
                Assert.Equal(2, h.Query("SELECT * FROM UnassignedContacts WHERE UnassignedEmailKey = " + key).Rows.Count);
                Assert.True((bool)mail.UserProperties.Find("AddedToIxtafen").Value);
                Assert.Empty(h.Errors);
            }
        }

        [Fact]
        public void SendAndAddFilesComposedEmailThenSendsIt()
        {
            using (var h = new Harness())
            {
                var module = StartLicensed(h);
                var mail = (MailItem)h.Outlook.CreateItem(OlItemType.olMailItem);
                mail.To = "Carol Clark <carol@globex.example>";
                mail.Subject = "Our proposal";
                mail.Body = "Please see below.";
                mail.Display();
                var addForm = Harness.OnForm<CreateActivityForm>(f =>
                {
                    Harness.Pump(() => Harness.Get<Panel>(f, "loadPanel").IsDisposed);
                    Harness.Find<Button>(f, "btnCreateActivity").PerformClick();
                });
                Harness.Get<ADXCommandBarButton>(module, "btnSendAndAdd").PerformClick();
                Assert.True(addForm());
                Assert.Empty(h.Errors);
                Assert.Same(h.Outlook.Session.GetDefaultFolder(OlDefaultFolders.olFolderSentMail), ((StubItem)mail).Parent);
                var icomkey = (int)(double)mail.UserProperties.Find("icomkey").Value;
                Assert.Equal(2003, System.Convert.ToInt32(h.Query("SELECT iconkey FROM pticklercontacts WHERE icomkey = " + icomkey).Rows[0][0]));
                Assert.Equal("Our proposal", h.Query("SELECT cnoteudf3 FROM ptickler WHERE icomkey = " + icomkey).Rows[0][0]);
            }
        }
        [Fact]
        public void QuickAddKeepsOneRowForAContactMatchedUnderTwoAddresses()
        {
            using (var h = new Harness())
            {
                var module = StartLicensed(h, showAddForm: false);
                h.Query("INSERT INTO pphone (Ibusconkey, Cowner, Cnumber, cPhoneType) VALUES (2003, '1', 'carol.home@mail.example', 'Email')");
                var mail = Received(h, "Two addresses", "carol@globex.example", "carol.home@mail.example");
                ((StubExplorer)h.Outlook.ActiveExplorer()).Select(mail);
                Click(module, "IxtafenRibbonButton", h.Outlook.ActiveExplorer());
                Assert.Contains("1 emails added successfully", Notification());
                var icomkey = (int)(double)mail.UserProperties.Find("icomkey").Value;
                Assert.Equal(1, h.Query("SELECT * FROM pticklercontacts WHERE iconkey = 2003 AND icomkey = " + icomkey).Rows.Count);
                Assert.Equal(0, h.Query("SELECT * FROM UnassignedContacts").Rows.Count);
            }
        }

        [Fact]
        public void QuickAddStopsAtTheUnassignedEmailLimit()
        {
            using (var h = new Harness())
            {
                var module = StartLicensed(h, showAddForm: false);
                h.Query("UPDATE p_config SET UnassignedEmailsLimit = 1"); // the rep already holds one
                module.apiClient.CheckRolesAndLimits();
                var mail = Received(h, "Over the limit", "newguy@unknown.example");
                ((StubExplorer)h.Outlook.ActiveExplorer()).Select(mail);
                Click(module, "IxtafenRibbonButton", h.Outlook.ActiveExplorer());
                Assert.Contains("1 Unassigned emails were not added because the unassigned email limit has been reached", Notification());
                Assert.Equal(0, h.Query("SELECT * FROM UnassignedEmails WHERE subject = 'Over the limit'").Rows.Count);
            }
        }
    }
}
