/*
 * Tests that drive the add-in's single-item add path from start to finish. Each fact builds a
 * Harness and starts the module as a licensed user. It then places Outlook items in default
 * folders and registers OnForm handlers before clicking the ribbon button, because the add form
 * opens as a modal dialog during the click and the handlers run from timers while that dialog
 * pumps messages. Afterwards the test reads back CRM rows with SQL, using the icomkey the add
 * stored on the item. Most facts also assert that the harness recorded no ErrorForm.
 */
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AddinExpress.MSO;
using Microsoft.Office.Interop.Outlook;
using Xunit;
using ZennoRel.Forms;

namespace ZennoRel.Tests
{
    public class AddItemTests
    {
        /// <summary>
        /// Creates a received inbox mail addressed to the harness user. The sender is set through
        /// the stub cast because the interop MailItem only exposes it for reading. When file is
        /// given, a temp file of that name is written and attached.
        /// </summary>
        private static MailItem Received(Harness h, string subject, string from, string cc = "", string file = null) =>
            h.Add<MailItem>(OlDefaultFolders.olFolderInbox, m =>
            {
                ((StubMailItem)m).SenderEmailAddress = from;
                m.Subject = subject;
                m.To = "jsmith@example.com";
                m.CC = cc;
                // The attachment is added by path, so TempFile has to create the file on disk
                // first.
                if (file != null) m.Attachments.Add(TempFile(file));
            });

        /// <summary>
        /// Writes a file whose content is its own name into the temp directory, overwriting any
        /// earlier one of that name, and returns its full path.
        /// </summary>
        private static string TempFile(string name)
        {
            File.WriteAllText(Path.Combine(Path.GetTempPath(), name), name);
            return Path.Combine(Path.GetTempPath(), name);
        }

        // The user selects the item in the explorer and clicks the add-in's button.
        private static void AddSelected(Harness h, AddinModule module, object item)
        {
            ((StubExplorer)h.Outlook.ActiveExplorer()).Select(item);
            // The active explorer is passed as the click context, as Outlook does. The button is
            // the module's private ribbon field, read by reflection.
            Harness.Get<ADXRibbonButton>(module, "IxtafenRibbonButton").PerformClick(h.Outlook.ActiveExplorer());
        }

        /// <summary>
        /// With whenLoaded, the click waits until the form's loadPanel is disposed, which is when
        /// its background load has finished. Pump's result is ignored, so after the 20-second limit
        /// the click happens anyway.
        /// </summary>
        private static void Click(Form f, string button, bool whenLoaded = false)
        {
            if (whenLoaded) Harness.Pump(() => Harness.Get<Panel>(f, "loadPanel").IsDisposed);
            Harness.Find<Button>(f, button).PerformClick();
        }

        /// <summary>
        /// The add stores the new activity key as a double in the icomkey user property. A whole
        /// double prints without a decimal point, so 3008.0 gives "3008", ready to splice into SQL.
        /// </summary>
        private static string Key(dynamic item) => ((double)item.UserProperties.Find("icomkey").Value).ToString();

        /// <summary>
        /// Returns the first column of each row in the order the query returns them, so a
        /// comparison against an array needs an ORDER BY whenever several rows come back.
        /// </summary>
        private static string[] Column(Harness h, string sql) => h.Query(sql).AsEnumerable().Select(r => r[0].ToString()).ToArray();

        // The totals shown when the background add completes (through the module's dispatcher).
        private static string Totals()
        {
            NotificationForm form = null;
            // Asserting here fails the test if the background add never reports. Disposing the
            // form afterwards lets a later call in the same test find the next notification
            // instead of this one.
            Assert.True(Harness.Pump(() => (form = System.Windows.Forms.Application.OpenForms.OfType<NotificationForm>().FirstOrDefault(f => f.Visible)) != null));
            var text = Harness.Find<Label>(form, "lblMessage").Text;
            form.Dispose();
            return text;
        }

        /// <summary>
        /// The sender is expected to match an existing contact and the CC address not to. The
        /// AddContactForm handler creates the CC contact under a searched business, while the add
        /// form attaches one more contact found by name search. The activity should end up with all
        /// three addresses and the one attachment filed as a document.
        /// </summary>
        [Fact]
        public void AddFormFilesEmailWithSearchedAndNewContactAndAttachment()
        {
            using (var h = new Harness())
            {
                var module = h.StartLicensed();
                var mail = Received(h, "Contract draft", "alice@acme.example", "Zed Zulu <zed@newco.example>", "contract.txt");
                var addContact = Harness.OnForm<AddContactForm>(f =>
                {
                    Harness.Find<TextBox>(f, "txtBusiness").Text = "Acme";
                    Click(f, "btnSearch");
                    Click(f, "btnAdd");
                });
                var addForm = Harness.OnForm<CreateActivityForm>(f =>
                {
                    // Searching before the load panel is gone would race the form's own loading of
                    // the attach grid.
                    Harness.Pump(() => Harness.Get<Panel>(f, "loadPanel").IsDisposed);
                    Harness.Find<TextBox>(f, "txtSearch").Text = "Carol";
                    Click(f, "btnSearch");
                    // The first search result is selected so that it is the row the double-click
                    // handler moves into the attach grid.
                    Harness.Find<DataGridView>(f, "dgSearchContacts").Rows[0].Selected = true;
                    f.GetType().GetMethod("AddRowsToAttachContactsGrid", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(f, null); // double-click
                    Click(f, "btnAddContact");
                    Click(f, "btnCreateActivity");
                });
                AddSelected(h, module, mail);
                // Both forms must have been seen. Because of &&, addContact is only checked when
                // addForm was seen, but the assertion fails either way.
                Assert.True(addForm() && addContact());
                Assert.Empty(h.Errors);
                Assert.True((bool)mail.UserProperties.Find("AddedToIxtafen").Value);
                // ORDER BY 1 sorts on the address itself, so the expected array is alphabetical.
                Assert.Equal(new[] { "alice@acme.example", "carol@globex.example", "zed@newco.example" },
                    Column(h, "SELECT c.ccEmail FROM pticklercontacts t JOIN pcontact c ON c.iconkey = t.iconkey WHERE icomkey = " + Key(mail) + " ORDER BY 1"));
                Assert.Equal(new[] { "Contract:contract.txt" }, Column(h, "SELECT cdoctype || ':' || mdocpath FROM pticklerdocs l JOIN pdoc d ON d.idockey = l.idockey JOIN pdocemb e ON e.idockey = d.idockey WHERE icomkey = " + Key(mail)));
            }
        }

        /// <summary>
        /// For a mail, a meeting and a task alike, clearing the tick on the primary row must not
        /// drop it. Each activity is expected to keep key 2001 as primary (1) and 2003 as
        /// non-primary (0), and the mail's attachment is filed under the primary.
        /// </summary>
        [Fact]
        public void AddFormFilesThePrimaryContactWhoseAttachBoxWasCleared()
        {
            using (var h = new Harness())
            {
                var module = h.StartLicensed();
                var mail = Received(h, "Primary cleared", "alice@acme.example", "carol@globex.example", "terms.txt");
                var meeting = h.Add<AppointmentItem>(OlDefaultFolders.olFolderCalendar, a => { a.Subject = "Primary cleared"; a.Recipients.Add("alice@acme.example"); a.Recipients.Add("carol@globex.example"); });
                var task = h.Add<TaskItem>(OlDefaultFolders.olFolderTasks, t => { t.Subject = "Primary cleared"; t.Recipients.Add("alice@acme.example"); t.Recipients.Add("carol@globex.example"); });
                foreach (var item in new object[] { mail, meeting, task })
                {
                    // The primary (the first matched row) is left unticked, as the grid allows once its lock is lost.
                    var addForm = Harness.OnForm<CreateActivityForm>(f =>
                    {
                        Harness.Pump(() => Harness.Get<Panel>(f, "loadPanel").IsDisposed);
                        // The value is written to the DataTable behind the grid, which bypasses
                        // any cell lock the grid would enforce on a click.
                        Harness.Get<DataTable>(f, "dtAttachContacts").Rows[0]["chkAttach"] = false;
                        Click(f, "btnCreateActivity");
                        if (f.DialogResult == DialogResult.None) f.Close(); // a failed add leaves the form open
                    });
                    // A fresh OnForm handler is registered for every item because a handler stops
                    // after the first form it acts on.
                    AddSelected(h, module, item);
                    Assert.True(addForm());
                    Assert.Empty(h.Errors);
                    // Each row reads as key:lprimary. Sorting the concatenated text puts 2001
                    // before 2003.
                    Assert.Equal(new[] { "2001:1", "2003:0" }, Column(h, "SELECT iconkey || ':' || lprimary FROM pticklercontacts WHERE icomkey = " + Key(item) + " ORDER BY 1"));
                }
                // Only the mail has an attachment. The document row carries the primary contact's
                // key and name.
                Assert.Equal(new[] { "2001:Alice Anderson:terms.txt" }, Column(h, "SELECT d.iconkey || ':' || ccontact || ':' || mdocpath FROM pticklerdocs l JOIN pdoc d ON d.idockey = l.idockey JOIN pdocemb e ON e.idockey = d.idockey WHERE icomkey = " + Key(mail)));
            }
        }

        /// <summary>
        /// The sent time is 15:07 UTC, converted to local time as Outlook reports it. The stored
        /// ditemutcstartdate must read 15:07 again, so the add has to convert local time back to
        /// UTC on any machine time zone. The activity is filed under business 1001 rather than a
        /// contact.
        /// </summary>
        [Fact]
        public void AddFormFilesAnAfternoonEmailUnderABusinessAtItsUtcHour()
        {
            using (var h = new Harness())
            {
                var module = h.StartLicensed();
                var mail = (StubMailItem)Received(h, "Afternoon", "alice@acme.example");
                mail.Sent = true;
                mail.SentOn = new System.DateTime(2024, 3, 5, 15, 7, 0, System.DateTimeKind.Utc).ToLocalTime();
                var addForm = Harness.OnForm<CreateActivityForm>(f =>
                {
                    Harness.Pump(() => Harness.Get<Panel>(f, "loadPanel").IsDisposed);
                    // Ticking this box makes the search fill dgSearchBusinesses, which the next
                    // lines select from.
                    Harness.Find<CheckBox>(f, "chkShowBusinesses").Checked = true;
                    Harness.Find<TextBox>(f, "txtSearch").Text = "Acme";
                    Click(f, "btnSearch");
                    Harness.Find<DataGridView>(f, "dgSearchBusinesses").Rows[0].Selected = true;
                    f.GetType().GetMethod("AddRowToAttachBusinessGrid", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(f, null); // double-click
                    Click(f, "btnCreateActivity");
                });
                AddSelected(h, module, mail);
                Assert.True(addForm());
                Assert.Empty(h.Errors);
                Assert.Equal(new[] { "1001 15:07" }, Column(h, "SELECT ibuskey || ' ' || strftime('%H:%M', ditemutcstartdate) FROM ptickler WHERE icomkey = " + Key(mail)));
            }
        }

        /// <summary>
        /// With showAddForm off, no CreateActivityForm appears. A meeting with an attachment only
        /// raises the DocumentForm, while a mail whose sender and CC are both unknown is filed as
        /// an unassigned email.
        /// </summary>
        [Fact]
        public void QuickAddFilesMatchedMeetingWithDocumentAndUnmatchedEmailAsUnassigned()
        {
            using (var h = new Harness())
            {
                var module = h.StartLicensed(showAddForm: false);
                var meeting = h.Add<AppointmentItem>(OlDefaultFolders.olFolderCalendar, a =>
                {
                    a.Subject = "Budget";
                    a.Recipients.Add("alice@acme.example");
                    a.Attachments.Add(TempFile("budget.txt"));
                });
                // Passing true waits for the document list to load before pressing add.
                var documentForm = Harness.OnForm<DocumentForm>(f => Click(f, "btnAddAttachments", true));
                AddSelected(h, module, meeting);
                Assert.True(documentForm());
                // The totals label counts by item kind, so a meeting is reported under
                // Appointments.
                Assert.Contains("1 Appointments added successfully", Totals());
                Assert.Equal(new[] { "2001:budget.txt" }, Column(h, "SELECT iconkey || ':' || mdocpath FROM pticklercontacts c JOIN pticklerdocs l ON l.icomkey = c.icomkey JOIN pdocemb e ON e.idockey = l.idockey WHERE c.icomkey = " + Key(meeting)));

                var mail = Received(h, "Who are you", "newguy@unknown.example", "other@elsewhere.example");
                AddSelected(h, module, mail);
                var totals = Totals();
                // The mail counts once as unmatched, yet each unknown address, sender and CC,
                // becomes its own unassigned contact.
                Assert.Contains("1 emails did not match a contact", totals);
                Assert.Contains("2 Unassigned contacts added", totals);
                Assert.Equal(new[] { "newguy@unknown.example", "other@elsewhere.example" },
                    Column(h, "SELECT EmailAddress FROM UnassignedContacts c JOIN UnassignedEmails e ON iuaekey = UnassignedEmailKey WHERE e.subject = 'Who are you' ORDER BY 1"));
                Assert.True((bool)mail.UserProperties.Find("AddedToIxtafen").Value);
                Assert.Empty(h.Errors);
            }
        }

        /// <summary>
        /// The first attach row is copied under business 1002 and made non-primary. The private
        /// cell-click handler is then invoked on the copy's primary column. The flags read back
        /// must move primary to the clicked row and clear the original, giving false then true.
        /// Cancel keeps anything from being saved.
        /// </summary>
        [Fact]
        public void AddFormMakesTheClickedRowPrimaryForAContactUnderTwoBusinesses()
        {
            using (var h = new Harness())
            {
                var module = h.StartLicensed();
                object[] primary = null;
                var addForm = Harness.OnForm<CreateActivityForm>(f =>
                {
                    Harness.Pump(() => Harness.Get<Panel>(f, "loadPanel").IsDisposed);
                    var contacts = Harness.Get<DataTable>(f, "dtAttachContacts");
                    // ItemArray copies every column, including the original's primary flag, which
                    // is why the next lines override it.
                    var second = contacts.Rows.Add(contacts.Rows[0].ItemArray); // Alice attached under Globex too
                    second["ibuskey"] = 1002;
                    second["rdoPrimary"] = false;
                    var grid = Harness.Find<DataGridView>(f, "dgAttachContacts");
                    f.GetType().GetMethod("dgAttachContacts_CellContentClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(f, new object[] { grid, new DataGridViewCellEventArgs(grid.Columns["rdoPrimary"].Index, 1) });
                    // The flags are captured before Cancel closes the form and its table.
                    primary = contacts.AsEnumerable().Select(r => r["rdoPrimary"]).ToArray();
                    Click(f, "btnCancel");
                });
                AddSelected(h, module, Received(h, "Two businesses", "alice@acme.example"));
                Assert.True(addForm());
                Assert.Equal(new object[] { false, true }, primary);
            }
        }

        /// <summary>
        /// The .exe attachment is expected to be read-only in the attach column. Sorting descending
        /// by File reorders the rows, so the check shows that the lock stays with that file's row
        /// rather than its old position. The mail is still added with its other attachment.
        /// </summary>
        [Fact]
        public void DocumentFormKeepsABlockedAttachmentLockedAfterSorting()
        {
            using (var h = new Harness())
            {
                var module = h.StartLicensed(showAddForm: false);
                var mail = Received(h, "Tools", "alice@acme.example", file: "tool.exe");
                mail.Attachments.Add(TempFile("notes.txt"));
                bool? locked = null;
                var documentForm = Harness.OnForm<DocumentForm>(f =>
                {
                    Harness.Pump(() => Harness.Get<Panel>(f, "loadPanel").IsDisposed);
                    var grid = Harness.Find<DataGridView>(f, "dgAttachDocuments");
                    grid.Sort(grid.Columns["File"], System.ComponentModel.ListSortDirection.Descending);
                    // Single also proves the file appears in exactly one row.
                    locked = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["File"].Value == "tool.exe").Cells["chkAttachDocument"].ReadOnly;
                    Click(f, "btnAddAttachments");
                });
                AddSelected(h, module, mail);
                Assert.True(documentForm());
                Assert.Contains("1 emails added successfully", Totals());
                Assert.True(locked);
            }
        }

        /// <summary>
        /// Contact 2002 is marked deleted before the lookup. A lookup by name and two addresses,
        /// with keys sorted, must return only 2001 and 2003.
        /// </summary>
        [Fact]
        public void ContactLookupByNameOrEmailLeavesDeletedContactsOut()
        {
            using (var h = new Harness())
            {
                h.Query("UPDATE pcontact SET ldeleted = 1 WHERE iconkey = 2002");
                var api = new ZennoRel.Common.ApiClient { Username = Harness.User, Password = Harness.Password, Url = h.Url, ProxyAddress = "" };
                var found = api.GetContacts("Alice", "", "bob@acme.example", "carol@globex.example", null).Tables[0];
                Assert.Equal(new[] { "2001", "2003" }, found.AsEnumerable().Select(r => r["iconkey"].ToString()).OrderBy(k => k).ToArray());
            }
        }

        /// <summary>
        /// A composed mail is shown, then the command-bar Send and Add button is pressed. Once the
        /// add form is confirmed, the mail must sit in the Sent Items folder, and the activity must
        /// link contact 2003 and carry the subject in cnoteudf3.
        /// </summary>
        [Fact]
        public void SendAndAddFilesComposedEmailThenSendsIt()
        {
            using (var h = new Harness())
            {
                var module = h.StartLicensed();
                var mail = (MailItem)h.Outlook.CreateItem(OlItemType.olMailItem);
                mail.To = "carol@globex.example";
                mail.Subject = "Our proposal";
                mail.Display();
                var addForm = Harness.OnForm<CreateActivityForm>(f => Click(f, "btnCreateActivity", true));
                Harness.Get<ADXCommandBarButton>(module, "btnSendAndAdd").PerformClick();
                Assert.True(addForm());
                Assert.Empty(h.Errors);
                // Assert.Same holds because the stub session returns the same folder object on
                // every call.
                Assert.Same(h.Outlook.Session.GetDefaultFolder(OlDefaultFolders.olFolderSentMail), ((StubItem)mail).Parent);
                Assert.Equal(new[] { "2003:Our proposal" }, Column(h, "SELECT c.iconkey || ':' || cnoteudf3 FROM ptickler t JOIN pticklercontacts c ON c.icomkey = t.icomkey WHERE t.icomkey = " + Key(mail)));
            }
        }

        /// <summary>
        /// A second address for contact 2003 is added to pphone, and the mail uses one address as
        /// sender and the other as CC. Both resolve to the same contact, so exactly one link row
        /// should be stored and no unassigned contact created.
        /// </summary>
        [Fact]
        public void QuickAddKeepsOneRowForAContactMatchedUnderTwoAddresses()
        {
            using (var h = new Harness())
            {
                var module = h.StartLicensed(showAddForm: false);
                h.Query("INSERT INTO pphone (Ibusconkey, Cnumber) VALUES (2003, 'carol.home@mail.example')");
                var mail = Received(h, "Two addresses", "carol@globex.example", "carol.home@mail.example");
                AddSelected(h, module, mail);
                Assert.Contains("1 emails added successfully", Totals());
                Assert.Equal(new[] { "2003" }, Column(h, "SELECT iconkey FROM pticklercontacts WHERE icomkey = " + Key(mail)));
                Assert.Empty(Column(h, "SELECT * FROM UnassignedContacts"));
            }
        }

        [Fact]
        public void QuickAddStopsAtTheUnassignedEmailLimit()
        {
            using (var h = new Harness())
            {
                var module = h.StartLicensed(showAddForm: false);
                // A limit of 1 is already reached, because one unassigned email already exists, as
                // the other file's limit test counts.
                h.Query("UPDATE p_config SET UnassignedEmailsLimit = 1"); // the rep already holds one
                // StartLicensed loaded the limits before the UPDATE, so they are reloaded for the
                // new value to apply.
                module.apiClient.CheckRolesAndLimits();
                AddSelected(h, module, Received(h, "Over the limit", "newguy@unknown.example"));
                Assert.Contains("1 Unassigned emails were not added because the unassigned email limit has been reached", Totals());
                Assert.Empty(Column(h, "SELECT * FROM UnassignedEmails WHERE subject = 'Over the limit'"));
            }
        }
    }
}
