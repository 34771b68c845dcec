/*
 * Runs CRM jobs by opening a mail whose subject is a job prefix joined to a job id, then checks
 * what each job produced: merged mails with attachments, a filled mail, a meeting, a task, a Word
 * letter, a Bcc list or an error. OpenAtStart displays the job mail before Start, so the add-in
 * finds it already open. OpenLater starts the add-in first, selects and displays a draft, then
 * waits for the module's background worker and pumps messages so the job's result is in place
 * before the checks. Forms raised by a run are caught with OnForm callbacks and awaited with Pump.
 * Results are read back from Sent Items, the open inspector and CRM tables.
 */
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using Microsoft.Office.Interop.Outlook;
using Xunit;
using ZennoRel.Forms;
using Word = Microsoft.Office.Interop.Word;

namespace ZennoRel.Tests
{
    public class JobMailTests
    {
        /// <summary>
        /// The id part here is 35 characters, and each test appends one digit, giving a full
        /// 36-character id. Every test uses its own digit.
        /// </summary>
        private const string Job = "|||^^^|||10000000-0000-0000-0000-00000000000";

        // The job mail is open when Outlook loads the add-in.
        private static MailItem OpenAtStart(Harness h, string subject)
        {
            h.SaveSettings();
            var job = (MailItem)h.Outlook.CreateItem(OlItemType.olMailItem);
            job.Subject = subject;
            // Displaying before Start means the job mail is already in an open inspector when the
            // add-in loads.
            job.Display();
            h.Start();
            return job;
        }

        // The job mail waits in Drafts; the user selects and opens it.
        private static MailItem OpenLater(Harness h, string subject)
        {
            h.SaveSettings();
            var module = h.Start();
            var job = h.Add<MailItem>(OlDefaultFolders.olFolderDrafts, m => m.Subject = subject);
            var explorer = (StubExplorer)h.Outlook.ActiveExplorer();
            explorer.CurrentFolder = h.Outlook.Session.GetDefaultFolder(OlDefaultFolders.olFolderDrafts);
            explorer.Select(job);
            job.Display();
            // The job runs on the module's BackgroundWorker. Waiting until it is idle, then
            // running DoEvents, lets handlers queued to the UI thread finish before the mail is
            // returned.
            Assert.True(Harness.Pump(() => !Harness.Get<BackgroundWorker>(module, "backgroundWorker").IsBusy));
            System.Windows.Forms.Application.DoEvents();
            Assert.Empty(h.Errors);
            return job;
        }

        /// <summary>
        /// Declared dynamic so each test can assign the current item to the type it expects the job
        /// to show.
        /// </summary>
        private static dynamic Shown(Harness h) => h.Outlook.ActiveInspector().CurrentItem;

        /// <summary>
        /// Rows are joined by commas and each row's values by spaces, e.g. two rows of 2001,
        /// Newsletter and 2003, Newsletter give "2001 Newsletter,2003 Newsletter".
        /// </summary>
        private static string Rows(Harness h, string sql) =>
            string.Join(",", h.Query(sql).Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)));

        private static MailItem[] Sent(Harness h) =>
            h.Outlook.Session.GetDefaultFolder(OlDefaultFolders.olFolderSentMail).Items.Cast<MailItem>().ToArray();

        [Fact]
        public void TemplateRunSendsMergedMailsWithWatermarkedPdfAndRecordsThemInTheCrm()
        {
            using (var h = new Harness())
            {
                string totals = null;
                // The callback copies the notification's text and force-closes the form. The
                // returned condition lets Pump wait until the callback has run.
                var shown = Harness.OnForm<NotificationForm>(f => { totals = Harness.Find<Label>(f, "lblMessage").Text; f.ForceClose(); });
                OpenAtStart(h, "IxtafenEmailTemplateRun" + Job + "1");
                Assert.True(Harness.Pump(shown));
                Assert.Empty(h.Errors);
                // Carriage returns are removed and the text trimmed, so the check does not depend
                // on the label's line endings.
                Assert.Equal("Emails sent: 2\nActivities created: 1", totals.Trim().Replace("\r", ""));
                var alice = Sent(h).Single(m => m.To == "alice@acme.example");
                // Subject, CC and BCC are joined with | so a single assertion covers all three
                // merged fields.
                Assert.Equal("News for Alice|manager@example.com|archive@example.com", alice.Subject + "|" + alice.CC + "|" + alice.BCC);
                Assert.Contains("Dear Alice Anderson,", alice.HTMLBody);
                var carol = Sent(h).Single(m => m.To == "carol@globex.example");
                Assert.Equal("manager@example.com; dave@globex.example", carol.CC);
                Assert.Equal(new[] { "brochure.pdf", "notes.txt" }, carol.Attachments.Cast<Attachment>().Select(a => a.DisplayName));

                // The PDF keeps its page and gets the contact's watermark drawn over it.
                var pdf = System.IO.Path.GetTempFileName();
                alice.Attachments.Cast<Attachment>().Single().SaveAsFile(pdf);
                var reader = new PdfReader(pdf);
                // Every object number from 1 to XrefSize - 1 is read, and the decoded bytes of the
                // stream objects are concatenated, so page text and drawing operators can be
                // searched as ASCII.
                var content = string.Concat(Enumerable.Range(1, reader.XrefSize - 1).Select(reader.GetPdfObject).OfType<PrStream>()
                    .Select(s => Encoding.ASCII.GetString(PdfReader.GetStreamBytes(s))));
                Assert.Equal(1, reader.NumberOfPages);
                Assert.Contains("(Product brochure)", content);
                // In PDF content, "Do" paints a named XObject; here it is the kept page, drawn
                // under the watermark text.
                Assert.Contains("/Xi1 Do", content);
                // Tj shows a text string. The pattern allows other operators between the two
                // strings but no other string, since [^(]* stops at any "(".
                Assert.Matches(@"\(Confidential for\)Tj[^(]*\(Alice\)Tj", content);

                Assert.Equal("2001 News for Alice,2003 News for Carol", Rows(h, "SELECT iconkey, cnoteudf3 FROM ptickler WHERE icomkey > 3007"));
                // Each sent contact also gets a MailTracking row with the mailing type.
                Assert.Equal("2001 Newsletter,2003 Newsletter", Rows(h, "SELECT iconkey, MailingType FROM MailTracking"));
            }
        }

        [Fact]
        public void TemplateRunCountsAFailedContactAndAddsNoActivityUnasked()
        {
            using (var h = new Harness())
            {
                string totals = null;
                // The label text and the View Errors button's visibility are concatenated, so the
                // trailing True shows the button is offered.
                var shown = Harness.OnForm<MessageBoxForm>(f => { totals = Harness.Find<Label>(f, "lblMessage").Text + f.btnViewErrors.Visible; f.Close(); });
                OpenLater(h, "IxtafenEmailTemplateRun" + Job + "7");
                Assert.True(Harness.Pump(shown));
                Assert.Equal("Emails sent: 1\nEmails failed: 1\nTrue", totals.Replace("\r", ""));
                // The failed contact is kept in the run's ErrorsDataTable with its name and
                // address.
                var error = h.Module._emailTemplateRun.ErrorsDataTable.Rows.Cast<DataRow>().Single();
                Assert.Equal("Erin Evans erin@initech.example", error["FullName"] + " " + error["Email"]);
                Assert.Equal("dave@globex.example", Sent(h).Single().To);
                Assert.Equal("", Rows(h, "SELECT icomkey FROM ptickler WHERE icomkey > 3007"));
            }
        }

        [Fact]
        public void TemplateRunSendsWithLooseDocumentKeysAndListsEachFailedContact()
        {
            using (var h = new Harness())
            {
                string totals = null;
                var shown = Harness.OnForm<MessageBoxForm>(f => { totals = Harness.Find<Label>(f, "lblMessage").Text; f.Close(); });
                OpenLater(h, "IxtafenEmailTemplateRun" + Job + "8");
                Assert.True(Harness.Pump(shown));
                Assert.Equal("Emails sent: 1\nEmails failed: 2", totals.Replace("\r", "").Trim());
                Assert.Equal("http___www.example.com_terms.txt", Sent(h).Single().Attachments.Cast<Attachment>().Single().DisplayName);
                var errors = h.Module._emailTemplateRun.ErrorsDataTable.Rows.Cast<DataRow>().ToArray();
                // The first failure has a name but no email, which leaves a space before the |
                // separator.
                Assert.Equal("Frank Fox |Erin Evans erin@initech.example", string.Join("|", errors.Select(e => e["FullName"] + " " + e["Email"])));
                // Only the start of the second error's text is checked.
                Assert.StartsWith("rgb(255 ", errors[1]["Error"].ToString());
            }
        }

        [Fact]
        public void OpenInOutlookFillsTheOpenMail()
        {
            using (var h = new Harness())
            {
                var job = OpenLater(h, "IxtafenOpenInOutlook" + Job + "2");
                // The job fills the same draft that was opened rather than creating a new mail.
                Assert.Equal("Proposal for Acme|alice@acme.example|bob@acme.example", job.Subject + "|" + job.To + "|" + job.CC);
                Assert.Contains("Please find our proposal attached.", job.HTMLBody);
                Assert.Equal("brochure.pdf", job.Attachments.Cast<Attachment>().Single().DisplayName);
            }
        }

        [Fact]
        public void AddToCalendarShowsTheMeetingInPlaceOfTheJobMail()
        {
            using (var h = new Harness())
            {
                OpenLater(h, "IxtafenAddToOutlookCalendar" + Job + "3");
                // The inspector's current item is now the meeting, not the job mail.
                AppointmentItem a = Shown(h);
                // Times are compared as HH:mm, so the date and seconds play no part, and olMeeting
                // shows the item has attendees.
                Assert.Equal("Product demo|Room 1|14:30|15:00|carol@globex.example|olMeeting", string.Join("|", a.Subject, a.Location,
                    a.Start.ToString("HH:mm"), a.End.ToString("HH:mm"), a.Recipients[1].Name, a.MeetingStatus));
                // icomkey is added as a number property, so it reads back as a double.
                Assert.Equal(3002.0, a.UserProperties.Find("icomkey").Value);
                Assert.True(a.UserProperties.Find("AddedToIxtafen").Value);
            }
        }

        [Fact]
        public void AddToCalendarSkipsTheBlankAttendeeAfterTheLastSemicolon()
        {
            using (var h = new Harness())
            {
                OpenLater(h, "IxtafenAddToOutlookCalendar" + Job + "9");
                AppointmentItem a = Shown(h);
                // Only two recipients result, because the empty entry after the final ";" adds
                // none.
                Assert.Equal(new[] { "carol@globex.example", "dave@globex.example" }, a.Recipients.Cast<Recipient>().Select(r => r.Address));
            }
        }

        [Fact]
        public void AddTaskShowsTheTask()
        {
            using (var h = new Harness())
            {
                OpenLater(h, "IxtafenAddTaskToOutlook" + Job + "4");
                TaskItem t = Shown(h);
                // (DueDate - StartDate).Days is 1 when the due date falls one day after the start.
                Assert.Equal("Follow up call|Call Dave about the order|1|olImportanceHigh", string.Join("|", t.Subject, t.Body, (t.DueDate - t.StartDate).Days, t.Importance));
            }
        }

        [Fact]
        public void MergeDocumentShowsTheLetterMergedForTheContact()
        {
            using (var h = new Harness())
            {
                // Comparing LastStarted before and after shows whether the job started a new Word
                // instance.
                var before = Word.Application.LastStarted;
                OpenLater(h, "IxtafenMergeDocument" + Job + "6");
                var word = Word.Application.LastStarted;
                Assert.True(word != before && word.Visible);
                // Carriage returns are stripped, so the expected text uses \n line breaks only.
                Assert.StartsWith("Dear Alice Anderson,\n\nWelcome to Acme Corp. We will send your documents to 1 Main Street, Boston MA 02101.",
                    word.Documents[1].Content.Text.Replace("\r", ""));
            }
        }

        [Fact]
        public void MailMergeBccLeavesOnlyTheBccList()
        {
            using (var h = new Harness())
            {
                var job = OpenLater(h, "IxtafenMailMergeBcc" + Job + "5");
                // Subject, body and To are all empty, hence the three leading separators, and only
                // BCC lists the addresses.
                Assert.Equal("|||alice@acme.example; carol@globex.example; dave@globex.example", job.Subject + "|" + job.Body + "|" + job.To + "|" + job.BCC);
            }
        }

        [Fact]
        public void UnknownJobIdIsReportedAndNothingRuns()
        {
            using (var h = new Harness())
            {
                // This id has no job behind it, and the mail is open at start-up.
                var job = OpenAtStart(h, "IxtafenOpenInOutlook|||^^^|||20000000-0000-0000-0000-000000000000");
                // Pump returns once the run has reported its first error.
                Assert.True(Harness.Pump(() => h.Errors.Count > 0));
                Assert.StartsWith("Job Id not found.", h.Errors.Single());
                // The mail's To stays empty because the job did not run.
                Assert.Equal("", job.To);
            }
        }
    }
}
