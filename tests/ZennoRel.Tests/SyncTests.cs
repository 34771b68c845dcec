/*
 * Runs the module's Sync Now against the harness's default Outlook contacts, calendar and tasks
 * folders, then checks the Outlook items and the CRM tables. Each test saves settings, starts the
 * module with IsCrmUser forced on, and syncs through the Sync helper. That helper captures the
 * notification text and pumps messages until the text appears or an error is logged. EditLater
 * backdates an item's sync marker before changing it, so the edit is newer than the last sync. CRM
 * reads and writes run on pool threads so the blocked test thread's UI context is never needed.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using Xunit;
using ZennoRel.Forms;

namespace ZennoRel.Tests
{
    public class SyncTests
    {
        /// <summary>Sync Now into the default folders; returns the totals the notification shows (then closed).</summary>
        private static string Sync(Harness h, bool twoWay)
        {
            string totals = null;
            // The handler is registered before SyncNow so it is in place when the notification
            // opens; it keeps the label text and closes the form through its button.
            Harness.OnForm<NotificationForm>(f =>
            {
                totals = Harness.Find<Label>(f, "lblMessage").Text;
                Harness.Find<Button>(f, "btnClose").PerformClick();
            });
            var ns = h.Outlook.Session;
            h.Module.SyncNow(ns.GetDefaultFolder(OlDefaultFolders.olFolderContacts), ns.GetDefaultFolder(OlDefaultFolders.olFolderCalendar),
                ns.GetDefaultFolder(OlDefaultFolders.olFolderTasks), twoWay, twoWay, true);
            // Fails if neither the totals nor an error arrive before Pump gives up; the error
            // check that follows makes a failed sync show its messages.
            Assert.True(Harness.Pump(() => totals != null || h.Errors.Any()));
            Assert.Empty(h.Errors);
            return totals;
        }

        // The CRM read from a pool thread: Mono's HTTP client may post its continuations to the
        // WinForms context of the blocked test thread (a deadlock until the call times out).
        private static object Crm(Harness h, string sql)
        {
            // Rows[0] is read unconditionally, so a query that returns no rows throws instead of
            // returning null.
            return Task.Run(() => h.Query(sql).Rows[0][0]).Result;
        }

        private static T[] Items<T>(Harness h, OlDefaultFolders folder)
        {
            // OfType keeps only items of type T, so any other item kinds in the folder are left
            // out of results and counts such as Length.
            return h.Outlook.Session.GetDefaultFolder(folder).Items.Cast<object>().OfType<T>().ToArray();
        }

        // The user edits an item an hour after it was synced.
        private static void EditLater(dynamic item, Action edit)
        {
            // Moving the marker back an hour makes the edit that follows newer than the last sync,
            // so the next sync sees the item as changed in Outlook.
            item.UserProperties.Find("satuitlastupdated").Value = DateTime.Now.AddHours(-1);
            edit();
            // Save comes last so the backdated marker and the edit are stored together.
            item.Save();
        }

        [Fact]
        public void SyncFillsTheFoldersAndTwoWayOutlookChangesGoBackToTheCrm()
        {
            using (var h = new Harness())
            {
                h.SaveSettings();
                h.Start().IsCrmUser = true;
                string totals = Sync(h, true);
                // The harness CRM data holds two contacts, two appointments and two tasks, so a
                // first sync reports 2 of each.
                Assert.Contains("Contacts: 2", totals);
                Assert.Contains("Appointments: 2", totals);
                Assert.Contains("Tasks: 2", totals);

                var alice = Items<ContactItem>(h, OlDefaultFolders.olFolderContacts).Single(c => c.LastName == "Anderson");
                Assert.Equal("alice@acme.example", alice.Email1Address);
                Assert.Equal("Boston", alice.BusinessAddressCity);
                // The CRM key stored on each item links it to its CRM row; the queries below use
                // keys 2001, 3001 and 3003.
                Assert.Equal(2001, (int)alice.UserProperties.Find("iconkey").Value);
                var review = Items<AppointmentItem>(h, OlDefaultFolders.olFolderCalendar).Single(a => a.Subject == "Acme Corp / Alice Anderson");
                Assert.Equal(DateTime.Today.AddDays(-3).AddHours(10), review.Start);
                Assert.Equal(DateTime.Today.AddDays(-3).AddHours(11), review.End);
                Assert.Equal(3001, (int)review.UserProperties.Find("icomkey").Value);
                var task = Items<TaskItem>(h, OlDefaultFolders.olFolderTasks).Single(t => t.Subject == "Send proposal");
                Assert.Equal(DateTime.Today.AddDays(-1).AddHours(9), task.StartDate);

                EditLater(alice, () => alice.JobTitle = "CEO");
                EditLater(review, () => { review.Start = review.Start.AddHours(2); review.End = review.End.AddHours(2); });
                EditLater(task, () => task.Subject = "Send the revised proposal");
                Sync(h, true);

                Assert.Equal("CEO", Crm(h, "SELECT Ctitle FROM pcontact WHERE iconkey = 2001"));
                // The review ran from 10 to 11 AM; moving it two hours gives a 12:00 start, which
                // the CRM keeps as time '12:00' and 'PM'.
                Assert.Equal("12:00 PM", Crm(h, "SELECT ctime + ' ' + campm FROM ptickler WHERE icomkey = 3001"));
                Assert.Equal("Send the revised proposal", Crm(h, "SELECT cnoteudf3 FROM ptickler WHERE icomkey = 3003"));
                // The counts stay at two, so changes sent back update the existing items and do
                // not add copies.
                Assert.Equal(2, Items<ContactItem>(h, OlDefaultFolders.olFolderContacts).Length);
                Assert.Equal(2, Items<AppointmentItem>(h, OlDefaultFolders.olFolderCalendar).Length);
            }
        }

        [Fact]
        public void TwoWaySyncDoesNotSendBackWhatItTookFromTheCrm()
        {
            using (var h = new Harness())
            {
                h.SaveSettings();
                h.Start().IsCrmUser = true;
                Sync(h, true);
                // The last sync was an hour ago; the CRM changed the review and the call ten minutes ago.
                foreach (dynamic item in new object[] { Items<AppointmentItem>(h, OlDefaultFolders.olFolderCalendar).Single(a => a.Subject == "Acme Corp / Alice Anderson"),
                    Items<TaskItem>(h, OlDefaultFolders.olFolderTasks).Single(t => t.Subject == "Follow up call") })
                    item.UserProperties.Find("satuitlastupdated").Value = ((StubItem)item).LastModificationTime = DateTime.Now.AddHours(-1);
                // The CRM rows are stamped ten minutes ago, newer than the items' hour-old marker
                // and modification time, so only these two should come into Outlook.
                Task.Run(() => h.Query("UPDATE ptickler SET mcomment = 'Agenda attached', dlastupd = DATEADD(minute, -10, GETDATE()) WHERE icomkey IN (3001, 3004)")).Wait();
                string totals = Sync(h, true);
                Assert.Contains("Appointments: 1", totals);
                Assert.Contains("Tasks: 1", totals);
                // A third sync that finds nothing shows the changes just pulled from the CRM were
                // not taken for Outlook edits to send back.
                Assert.Equal("No records required syncing", Sync(h, true));
            }
        }

        [Fact]
        public void OneWaySyncFillsLinkedItemsWithoutSyncMarkerAndTasksWithoutEndDate()
        {
            using (var h = new Harness())
            {
                h.SaveSettings(edit: s => s.DisableCustomFields = true);
                h.Start().IsCrmUser = true;
                // Items linked to the CRM where custom fields were off: no sync marker.
                var review = h.Add<AppointmentItem>(OlDefaultFolders.olFolderCalendar, a => { a.Start = DateTime.Today; a.UserProperties.Add("icomkey", OlUserPropertyType.olNumber).Value = 3001; });
                var call = h.Add<TaskItem>(OlDefaultFolders.olFolderTasks, t => { t.DueDate = DateTime.Today; t.UserProperties.Add("icomkey", OlUserPropertyType.olNumber).Value = 3004; });
                // Task 3003 is the 'Send proposal' task; clearing its end date checks that a task
                // without one is still created, as the last assertion shows.
                Task.Run(() => h.Query("UPDATE ptickler SET denddate = NULL WHERE icomkey = 3003")).Wait();
                Assert.Contains("Tasks: 2", Sync(h, false));

                Assert.Equal("Review of the quarter", review.Body);
                // The linked appointment is filled in place and saved, not duplicated, as the
                // calendar count of two confirms.
                Assert.True(((StubItem)review).Saved);
                Assert.Equal("Call Dave about the order", call.Body);
                Assert.Equal(2, Items<AppointmentItem>(h, OlDefaultFolders.olFolderCalendar).Length);
                Assert.Single(Items<TaskItem>(h, OlDefaultFolders.olFolderTasks), t => t.Subject == "Send proposal");
            }
        }

        [Fact]
        public void OneWaySyncTakesCrmChangesIntoSyncedItemsAndLeavesTheCrmAlone()
        {
            using (var h = new Harness())
            {
                h.SaveSettings();
                h.Start().IsCrmUser = true;
                Sync(h, false);
                // A second one-way sync right after the first finds nothing, so newly created
                // items are not picked up again as changes.
                Assert.Equal("No records required syncing", Sync(h, false));

                var demo = Items<AppointmentItem>(h, OlDefaultFolders.olFolderCalendar).Single(a => a.Subject == "Globex Ltd / Carol Clark");
                EditLater(demo, () => demo.Subject = "Demo, my notes");
                // The CRM change goes through the module's own API client, on a pool thread like
                // the direct queries.
                Task.Run(() => h.Module.apiClient.UpdateActivity("<tables><ptickler><row><icomkey>3002</icomkey><mcomment>Bring the new model</mcomment></row></ptickler></tables>")).Wait();
                // The deleted task comes back after the next sync, as the final assertion checks.
                Items<TaskItem>(h, OlDefaultFolders.olFolderTasks).Single(t => t.Subject == "Follow up call").Delete();
                Assert.Contains("Appointments: 1", Sync(h, false));

                // One-way sync leaves the CRM subject as it was, despite the Outlook edit.
                Assert.Equal("Product demo", Crm(h, "SELECT cnoteudf3 FROM ptickler WHERE icomkey = 3002"));
                var appointments = Items<AppointmentItem>(h, OlDefaultFolders.olFolderCalendar);
                Assert.Equal(2, appointments.Length);
                // The same item object receives the new CRM comment, and the CRM subject
                // overwrites its local edit.
                Assert.Same(demo, appointments.Single(a => a.Body == "Bring the new model"));
                Assert.Equal("Globex Ltd / Carol Clark", demo.Subject);
                Assert.Single(Items<TaskItem>(h, OlDefaultFolders.olFolderTasks), t => t.Subject == "Follow up call");
            }
        }
    }
}
