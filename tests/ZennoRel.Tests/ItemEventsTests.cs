/*
 * Drives the add-in's item event handlers through a started harness and checks what they leave in
 * the CRM tables and on the items. Mails sent with a key user property update CRM rows.
 * Appointments are edited in the Calendar and saved while a modal question is answered. A forward
 * drops the user properties, and an opened meeting sets a ribbon caption. Started writes settings
 * before Start, as every helper here does, and each test disposes its harness through using. Save
 * relies on a WinForms timer that ticks inside the dialog's message loop, so the question is
 * answered while appt.Save is still waiting.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using Xunit;

namespace ZennoRel.Tests
{
    public class ItemEventsTests
    {
        private static Harness Started()
        {
            var h = new Harness();
            h.SaveSettings();
            h.Start();
            return h;
        }

        /// <summary>
        /// A null key sends an unmarked mail with no user property. Otherwise the number property
        /// named by key, e.g. icomkey 3005, is the value the tests then look up in the tables.
        /// </summary>
        private static MailItem Sent(Harness h, string key, double value)
        {
            var mail = (MailItem)h.Outlook.CreateItem(OlItemType.olMailItem);
            mail.To = "alice@acme.example";
            if (key != null) mail.UserProperties.Add(key, OlUserPropertyType.olNumber).Value = value;
            mail.Send();
            return mail;
        }

        // An appointment in the Calendar, selected; icomkey 0 = never added to the CRM.
        private static AppointmentItem Selected(Harness h, double icomkey, bool added = true)
        {
            // Nothing is added for key 0. The two Previous dates copy the item's own start and
            // end, so a save that moves neither time finds no change to report.
            var appt = h.Add<AppointmentItem>(OlDefaultFolders.olFolderCalendar, a =>
            {
                if (icomkey == 0) return;
                a.UserProperties.Add("icomkey", OlUserPropertyType.olNumber).Value = icomkey;
                a.UserProperties.Add("AddedToIxtafen", OlUserPropertyType.olYesNo).Value = added;
                a.UserProperties.Add("StartDatePrevious", OlUserPropertyType.olDateTime).Value = a.Start;
                a.UserProperties.Add("EndDatePrevious", OlUserPropertyType.olDateTime).Value = a.End;
            });
            // The item is shown and selected in the Calendar view, the way a user would have it,
            // before any change is saved.
            var explorer = (StubExplorer)h.Outlook.ActiveExplorer();
            explorer.CurrentFolder = h.Outlook.Session.GetDefaultFolder(OlDefaultFolders.olFolderCalendar);
            explorer.Select(appt);
            return appt;
        }

        // Saves the item; a question asked meanwhile is answered. Returns its caption (null: none asked).
        private static string Save(AppointmentItem appt, DialogResult answer)
        {
            string caption = null;
            // The 50 ms timer ticks on the UI thread even while the modal dialog runs its own
            // message loop, so it can find and close the question before Save returns.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // Only a visible modal form counts. Setting DialogResult closes it with the
                    // given answer, and its caption records which question was asked.
                    var f = System.Windows.Forms.Application.OpenForms.OfType<Form>().FirstOrDefault(x => x.Visible && x.Modal);
                    if (f != null) { caption = f.Text; f.DialogResult = answer; }
                };
                timer.Start();
                // The using block disposes the timer, which stops it once Save returns, so it
                // cannot answer a dialog from a later step.
                appt.Save();
            }
            return caption;
        }

        [Fact]
        public void SentMailsUpdateTheirActivityOrUnassignedEmail()
        {
            using (var h = Started())
            {
                // A sent mail carrying key 3005 stores its message id and its sent time in UTC on
                // the ptickler row with that key.
                var mail = Sent(h, "icomkey", 3005);
                var row = h.Query("SELECT cemailid, ditemutcstartdate FROM ptickler WHERE icomkey = 3005").Rows[0];
                Assert.Equal(((StubMailItem)mail).InternetMessageId, row["cemailid"]);
                // Both sides are formatted with the sortable "s" pattern, so only whole seconds
                // are compared and sub-second parts are ignored.
                Assert.Equal(mail.SentOn.ToUniversalTime().ToString("s"), Convert.ToDateTime(row["ditemutcstartdate"]).ToString("s"));

                // unassignedItemKey 1 writes to the UnassignedEmails row with that key instead of
                // a ptickler row.
                mail = Sent(h, "unassignedItemKey", 1);
                Assert.Equal(((StubMailItem)mail).InternetMessageId, h.Query("SELECT cEmailId FROM UnassignedEmails WHERE iuaekey = 1").Rows[0][0]);
                Assert.Empty(h.Errors);
            }
        }

        [Fact]
        public void ChangedAppointmentTimesGoToTheCrmOnYes()
        {
            using (var h = Started())
            {
                var appt = Selected(h, 3002);
                // The CRM keeps the date in dcomment and the time split between the ctime text and
                // campm, so the two are joined and parsed back with the invariant culture to
                // compare the time of day.
                var start = new DateTime(2030, 5, 6, 14, 0, 0);
                appt.Start = start;
                appt.End = start.AddHours(1);

                Assert.Equal("Update Activity", Save(appt, DialogResult.Yes));
                var row = h.Query("SELECT dcomment, ctime, campm FROM ptickler WHERE icomkey = 3002").Rows[0];
                Assert.Equal(start.Date, Convert.ToDateTime(row["dcomment"]).Date);
                Assert.Equal(start.TimeOfDay, DateTime.Parse(row["ctime"] + " " + row["campm"], CultureInfo.InvariantCulture).TimeOfDay);
                // After the update, StartDatePrevious holds the new start, so later saves compare
                // against the moved time.
                Assert.Equal(start, (DateTime)appt.UserProperties.Find("StartDatePrevious").Value);
                Assert.Empty(h.Errors);
            }
        }

        [Fact]
        public void ChangedTimesOfAnActivityWithNoIssueFieldGoToTheCrm()
        {
            using (var h = Started())
            {
                // Clearing iudf2 on the row checks that an empty issue field does not stop the
                // update.
                h.Query("UPDATE ptickler SET iudf2 = NULL WHERE icomkey = 3002");
                var appt = Selected(h, 3002);
                appt.Start = new DateTime(2030, 5, 6, 14, 0, 0);
                appt.End = appt.Start.AddHours(1);
                Assert.Equal("Update Activity", Save(appt, DialogResult.Yes));
                Assert.Empty(h.Errors);
                Assert.Equal(new DateTime(2030, 5, 6), Convert.ToDateTime(h.Query("SELECT dcomment FROM ptickler WHERE icomkey = 3002").Rows[0][0]).Date);
            }
        }

        [Fact]
        public void ItemsWithoutMarkersAreLeftAlone()
        {
            using (var h = Started())
            {
                var mail = Sent(h, null, 0);
                Assert.Equal(0, Convert.ToInt32(h.Query("SELECT COUNT(*) FROM ptickler WHERE cemailid = '" + ((StubMailItem)mail).InternetMessageId + "'").Rows[0][0]));

                // Key 0 adds no properties, so moving the start a day raises no question and Save
                // returns null.
                var appt = Selected(h, 0);
                appt.Start = appt.Start.AddDays(1);
                Assert.Null(Save(appt, DialogResult.No));
            }
        }

        [Fact]
        public void ForwardClearsEveryUserProperty()
        {
            using (var h = Started())
            {
                var mail = h.Add<MailItem>(OlDefaultFolders.olFolderInbox, m =>
                {
                    m.UserProperties.Add("icomkey", OlUserPropertyType.olNumber).Value = 3005;
                    m.UserProperties.Add("AddedToIxtafen", OlUserPropertyType.olYesNo).Value = true;
                    m.UserProperties.Add("unassignedItemKey", OlUserPropertyType.olNumber).Value = 1;
                });
                ((StubExplorer)h.Outlook.ActiveExplorer()).Select(mail);
                // The forward carries none of the three user properties, while the original mail
                // still has all three.
                Assert.Equal(0, mail.Forward().UserProperties.Count);
                Assert.Equal(3, mail.UserProperties.Count);
            }
        }

        [Fact]
        public void UnchangedTimesDoNotAsk()
        {
            using (var h = Started())
            {
                var appt = Selected(h, 3002);
                // Only the subject changes, so the Previous dates still match the times and no
                // question is asked.
                appt.Subject = "Product demo, room 2";
                Assert.Null(Save(appt, DialogResult.No));
                // Not added through the add-in and the CRM syncs two ways: the sync carries it.
                var synced = Selected(h, 3001, added: false);
                synced.Start = synced.Start.AddDays(1);
                Assert.Null(Save(synced, DialogResult.No));
            }
        }

        [Fact]
        public void AddButtonCaptionFollowsTheMeeting()
        {
            using (var h = Started())
            {
                var button = Harness.Get<AddinExpress.MSO.ADXRibbonButton>(h.Module, "ribbtnAddAppointment");
                var appt = Selected(h, 0);
                // The caption is blanked first, so the assertion shows that Display sets it
                // afresh.
                button.Caption = "";
                appt.Display();
                Assert.Equal("Add to IxtafenCRM", button.Caption);
                // Once the item has attendees, the caption switches to the send-and-add text.
                appt.Recipients.Add("alice@acme.example");
                appt.Recipients.Add("bob@acme.example");
                Assert.Equal("Send and Add to IxtafenCRM", button.Caption);
            }
        }
    }
}
