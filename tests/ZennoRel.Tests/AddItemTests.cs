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
        // Start-up refuses the licence; the test stands in for a licensed start: IsCrmUser, and the
        // roles the add path loads on first use.
        private static AddinModule StartLicensed(Harness h, bool showAddForm = true)
        {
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
                Assert.Equal(icomkey, (int)mail.UserProperties.Find("icomkey").Value);
            }
        }
    }
}
