/*
 * Runs the add-in's long tasks on background workers and reacts to Outlook explorer and inspector
 * events. Each task stores a new BackgroundWorker in the shared backgroundWorker field, does its
 * work in a DoWork handler and reports in a RunWorkerCompleted handler. On error that handler
 * calls ShowErrorForm; on success some post a totals display through dispatcher. Sync counts and
 * the email template run reach the display through fields rather than through e.Result. The event
 * handlers keep itemEvents connected to the one item being selected or opened, and drop the
 * connection on send, inspector close and shutdown.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Web;
using System.Windows.Forms;
using AddinExpress.MSO;
using AddinExpress.OL;
using Microsoft.Office.Interop.Outlook;
using Exception = System.Exception;
using Office = Microsoft.Office.Interop;
using ZennoRel.Common;
using ZennoRel.Forms;
using ZennoRel.Models;
using System.ComponentModel;
using System.Windows.Threading;
using System.Runtime.InteropServices;

namespace ZennoRel
{
    public partial class AddinModule : AddinExpress.MSO.ADXAddinModule
    {
        #region SYNCHRONIZATION FUNCTIONS

        /// <summary>
        /// Runs on the worker thread. e.Argument is the array SyncNow builds in the order contacts,
        /// appointments, tasks, so indexes 0 to 2 depend on that order. The counts go into fields
        /// because DisplaySyncTotals reads them after the worker finishes.
        /// </summary>
        private void SyncOutlookItems(object sender, DoWorkEventArgs e)
        {
            MAPIFolder[] folders = (MAPIFolder[])e.Argument;

            ContactsSyncedCount = SyncContacts(folders[0], ContactTwoWay);
            AppointmentsSyncedCount = SyncAppointments(folders[1],AppointmentTasksTwoWay);
            TasksSyncedCount = SyncTasks(folders[2],AppointmentTasksTwoWay);
        }

        /// <summary>
        /// An exception thrown by any of the three sync calls arrives here as e.Error; then no
        /// totals are shown at all, not even partial ones.
        /// </summary>
        private void SyncComplete(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ShowErrorForm(e.Error);
            }
            else
            {
                // The display runs through dispatcher rather than directly in this completion
                // handler, so the forms it opens are created by that dispatcher.
                Action DisplayTotalAction = DisplaySyncTotals;
                dispatcher.Send(_ => DisplayTotalAction(), null);
            }
        }

        /// <summary>
        /// Clears syncFolderPath, then builds a summary only when SyncNow was asked to show
        /// dialogs. Example: contacts 3, appointments 0, tasks -1 gives "Records Successfully
        /// Synced" followed by the single line "Contacts: 3".
        /// </summary>
        private void DisplaySyncTotals()
        {
            syncFolderPath = "";
            if (this.ShowSyncDialogs == true)
            {
                string resultsText = string.Empty;
                // Only counts above zero add a line. So all counts at -1 and all counts at 0 end
                // in the same "No records required syncing" text, by different branches.
                if (ContactsSyncedCount > -1 || AppointmentsSyncedCount > -1 || TasksSyncedCount > -1)
                {
                    if (ContactsSyncedCount > 0)
                    {
                        resultsText += string.Format("Contacts: {0}\n\r", ContactsSyncedCount);
                    }
                    if (AppointmentsSyncedCount > 0)
                    {
                        resultsText += string.Format("Appointments: {0}\n\r", AppointmentsSyncedCount);
                    }
                    if (TasksSyncedCount > 0)
                    {
                        resultsText += string.Format("Tasks: {0}\n\r", TasksSyncedCount);
                    }
                    if (resultsText == string.Empty)
                    {
                        resultsText = "No records required syncing";
                    }
                    else
                    {
                        resultsText = "Records Successfully Synced\n\r\n\r" + resultsText;
                    }
                }
                else
                {
                    resultsText = "No records required syncing";
                }
                // The active Outlook window is brought forward and wrapped as the owner, so the
                // notification sits over Outlook. Show is modeless and does not wait for the user.
                OutlookApp.ActiveWindow().Activate();
                OutlookWin32Window ownerWindow = new OutlookWin32Window(OutlookApp.ActiveWindow());
                NotificationForm notification = new NotificationForm
                {
                    Message = resultsText,
                    Text = @"IxtafenCRM Sync"
                };
                notification.Show(ownerWindow);
            }
        }

        /// <summary>
        /// Stores folders and flags in fields before starting the worker. SyncOutlookItems reads
        /// the two-way flags from those fields, and DisplaySyncTotals reads ShowSyncDialogs. When
        /// dialogs are on, the progress form is shown modally, so the worker starts only after that
        /// form closes.
        /// </summary>
        public void SyncNow(MAPIFolder contactsFolder, MAPIFolder appointmentsFolder, MAPIFolder tasksFolder, bool contactTwoWay, bool appointmentTasksTwoWay, bool showDialogs)
        {
            Cursor.Current = Cursors.WaitCursor;

            ContactsFolder = contactsFolder;
            AppointmentsFolder = appointmentsFolder;
            TasksFolder = tasksFolder;

            ContactTwoWay = contactTwoWay;
            AppointmentTasksTwoWay = appointmentTasksTwoWay;
            ShowSyncDialogs = showDialogs;

            if (ShowSyncDialogs)
            {
                MessageBoxForm infoForm = new MessageBoxForm
                {
                    Text = @"Sync Progress",
                    Message = @"Do not close your Outlook application until you receive a confirmation message.",
                    TimerInterval = 2000
                };
                infoForm.ShowDialog();
            }

            // Order must match the indexes read in SyncOutlookItems.
            MAPIFolder[] folders = { ContactsFolder, AppointmentsFolder, TasksFolder };

            // A new worker is created on every call. The field then refers only to the latest
            // worker, while an earlier one keeps running with its own handlers.
            backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += this.SyncOutlookItems;
            backgroundWorker.RunWorkerCompleted += this.SyncComplete;
            backgroundWorker.RunWorkerAsync(folders);
        }

        /// <summary>
        /// Builds Start and End by formatting the date part with the current culture's short date
        /// pattern, appending the time and AM/PM columns, and parsing the result back with the same
        /// culture, e.g. "&lt;short date&gt; 10:30 AM". Unlike MapTask, this makes no blank checks,
        /// so every one of these columns must hold text that converts to a date or time.
        /// </summary>
        private void MapAppointment(DataRow dr, AppointmentItem appointmentItem)
        {
            appointmentItem.Subject = string.Format("{0} / {1}", dr["cbusiness"], dr["ccontact"]);
            appointmentItem.Start = Convert.ToDateTime(string.Format("{0} {1} {2}", Convert.ToDateTime(dr["dcomment"]).ToString("d"), dr["ctime"], dr["campm"]));
            appointmentItem.End = Convert.ToDateTime(string.Format("{0} {1} {2}", Convert.ToDateTime(dr["denddate"]).ToString("d"), dr["Cendtime"], dr["Cendampm"]));
            // Line-break tags are removed outright, not turned into new lines, and then HTML
            // entities are decoded; "a&amp;b<br />c" becomes "a&bc".
            appointmentItem.Body = HttpUtility.HtmlDecode(dr["mcomment"].ToString().Replace("<br />", string.Empty).Replace("<br/>", string.Empty));
        }

        private void MapTask(DataRow dr, TaskItem taskItem)
        {
            // A DBNull value formats as an empty string, so a missing cNoteUDF3 falls back to the
            // "business / contact" subject.
            taskItem.Subject = string.Format("{0}", dr["cNoteUDF3"]);
            if (string.IsNullOrEmpty(taskItem.Subject))
            {
                taskItem.Subject = string.Format("{0} / {1}", dr["cbusiness"], dr["ccontact"]);
            }
            // A null or blank dcomment leaves the start date as it is.
            if (!string.IsNullOrEmpty(dr["dcomment"].ToString().Trim()))
            {
                // If either the time or the AM/PM part is blank, the start falls back to midnight
                // of that date. For example, ctime "9:00" with an empty campm still gives 12:00
                // AM.
                if (string.IsNullOrEmpty(dr["ctime"].ToString().Trim()) || string.IsNullOrEmpty(dr["campm"].ToString().Trim()))
                {
                    taskItem.StartDate = Convert.ToDateTime(string.Format("{0} 12:00 AM", Convert.ToDateTime(dr["dcomment"]).ToString("d")));
                }
                else
                {
                    taskItem.StartDate = Convert.ToDateTime(string.Format("{0} {1} {2}", Convert.ToDateTime(dr["dcomment"]).ToString("d"), dr["ctime"], dr["campm"]));
                }
            }
            // The due date follows the same rule using denddate, Cendtime and Cendampm. A blank
            // denddate leaves DueDate unchanged.
            if (!string.IsNullOrEmpty(dr["denddate"].ToString().Trim()))
            {
                if (string.IsNullOrEmpty(dr["Cendtime"].ToString().Trim()) || string.IsNullOrEmpty(dr["Cendampm"].ToString().Trim()))
                {
                    taskItem.DueDate = Convert.ToDateTime(string.Format("{0} 12:00 AM", Convert.ToDateTime(dr["denddate"]).ToString("d")));
                }
                else
                {
                    taskItem.DueDate = Convert.ToDateTime(string.Format("{0} {1} {2}", Convert.ToDateTime(dr["denddate"]).ToString("d"), dr["Cendtime"], dr["Cendampm"]));
                }
            }
            taskItem.Body = HttpUtility.HtmlDecode(dr["mcomment"].ToString().Replace("<br />", string.Empty).Replace("<br/>", string.Empty));
        }

        #endregion

        #region ADDIN MODULE EVENT HANDLERS

        /// <summary>
        /// Both sinks stay null until AddinStartupComplete runs, which is why each one is checked
        /// before it is disconnected.
        /// </summary>
        private void AddinModule_AddinBeginShutdown(object sender, EventArgs e)
        {
            // REMEMBER to remove the event listener so your addin can be closed forever!
            if (itemEvents != null)
            {
                itemEvents.RemoveConnection();
            }

            if (itemsEvents != null)
            {
                itemsEvents.RemoveConnection();
            }
        }

        #endregion

        /// <summary>
        /// Creates both sinks. itemsEvents is bound once to Sent Items here, while itemEvents stays
        /// unconnected until a selection or inspector handler attaches it to a single item.
        /// </summary>
        private void AddinModule_AddinStartupComplete(object sender, EventArgs e)
        {
            itemEvents = new OutlookItemEventsClass1(this);
            itemsEvents = new OutlookItemsEventsClass1(this);

            // connect to the Sent Items folder
            itemsEvents.ConnectTo(ADXOlDefaultFolders.olFolderSentMail, true);
        }

        /// <summary>
        /// Acts only while canConnect is set; ExplorerClose clears it once no explorers remain. It
        /// drops any earlier item connection first. Appointments and meetings are then connected
        /// with true and mail with false. Other item types are released at once because nothing
        /// holds on to them.
        /// </summary>
        private void adxOutlookEvents_InspectorActivate(object sender, object inspector, string folderName)
        {
            try
            {
                if (canConnect == true)
                {
                    object selectedItem = ((Inspector) inspector).CurrentItem;

                    // Without this disconnect, opening a second item would leave the sink bound to
                    // the previous one.
                    if (itemEvents.IsConnected)
                    {
                        itemEvents.RemoveConnection();
                    }

                    if (selectedItem is AppointmentItem || selectedItem is MeetingItem)
                    {
                        itemEvents.ConnectTo(selectedItem, true);
                    }
                    else if (selectedItem is MailItem)
                    {
                        itemEvents.ConnectTo(selectedItem, false);
                    }
                    else
                    {
                        Marshal.ReleaseComObject(selectedItem);
                    }
                }
            }
            catch (ADXExternalException)
            {
            }
            catch (InvalidComObjectException)
            {
            }
            catch (Exception ex)
            {
                // ADX and invalid-COM errors above are swallowed, leaving the item unconnected.
                // Any other exception propagates out of the event handler.
                throw ex;
            }
        }

        /// <summary>
        /// Compares folder EntryIDs to decide two things. The three side-panel buttons are disabled
        /// only while Sent Items is the current folder. In the Outbox the handler returns before
        /// ConnectToSelectedItem, so whatever itemEvents was attached to stays attached.
        /// </summary>
        private void adxOutlookEvents_ExplorerSelectionChange(object sender, object explorer)
        {
            string outboxId = OutlookApp.Session.GetDefaultFolder(OlDefaultFolders.olFolderOutbox)
                .EntryID;
            string sentMailId = OutlookApp.Session.GetDefaultFolder(OlDefaultFolders.olFolderSentMail).EntryID;
            string currentId = OutlookApp.ActiveExplorer().CurrentFolder.EntryID;
            if (sentMailId == currentId)
            {
                ribbtnShowHideSidePanel.Enabled = false;
                HomeShowHideRibbonButton.Enabled = false;
                adxRibbonButton_MainSidePanel.Enabled = false;
            }
            else
            {
                ribbtnShowHideSidePanel.Enabled = true;
                HomeShowHideRibbonButton.Enabled = true;
                adxRibbonButton_MainSidePanel.Enabled = true;
            }
            if (outboxId == currentId)
            {
                return;
            }

            ConnectToSelectedItem(explorer);
        }

        /// <summary>
        /// Always drops the previous connection first, so a non-mail, non-calendar folder or a
        /// multi-item selection leaves nothing connected. Outlook's Selection collection is
        /// 1-based, hence selection[1]. Here both mail and appointments connect with true.
        /// </summary>
        private void ConnectToSelectedItem(object explorer)
        {
            Selection selection = null;
            try
            {
                if (itemEvents.IsConnected)
                {
                    itemEvents.RemoveConnection();
                }

                Explorer exp = explorer as Explorer;

                // do not connect to non-mail or non-appointment folders
                if (exp.CurrentFolder.DefaultItemType != OlItemType.olMailItem && exp.CurrentFolder.DefaultItemType != OlItemType.olAppointmentItem)
                {
                    return;
                }

                selection = exp.Selection;
                if (selection.Count == 1)
                {
                    var selectedItem = selection[1];
                    if (selectedItem is AppointmentItem)
                    {
                        itemEvents.ConnectTo(selectedItem, true);
                    }
                    else if (selectedItem is MailItem)
                    {
                        itemEvents.ConnectTo(selectedItem, true);
                    }
                    else
                    {
                        Marshal.ReleaseComObject(selectedItem);
                    }
                }
            }
            catch (System.Exception)
            {
                RecurringAppointmentRibbonButton.Visible = false;
                AppointmentRibbonButton.Visible = false;
            }
            finally
            {
                // The Selection COM object is released in every case; the selected item itself is
                // released only when it is not connected.
                if (selection != null) Marshal.ReleaseComObject(selection);
            }
        }

        /// <summary>
        /// Counts the explorers still open. If reading the count fails, explorerCount stays 0, so
        /// canConnect is cleared in that case too. After that, InspectorActivate no longer connects
        /// to items.
        /// </summary>
        private void adxOutlookEvents_ExplorerClose(object sender, object explorer)
        {
            int explorerCount = 0;
            Explorers explorers = null;
            try
            {
                explorers = OutlookApp.Explorers;
                explorerCount = explorers.Count;
            }
            catch
            {
            }
            finally
            {
                if (explorers != null) Marshal.ReleaseComObject(explorers);
            }

            if (explorerCount == 0)
            {
                this.canConnect = false;
            }
        }

        private void adxOutlookEvents_ItemSend(object sender, ADXOlItemSendEventArgs e)
        {
            // REMEMBER to handle exceptions which occur in the context of the Simple MAPI or Extended MAPI threads!!!
            if (itemEvents != null)
            {
                // The next selection change or inspector activation reconnects to an item.
                itemEvents.RemoveConnection();
            }
        }

        private void adxOutlookEvents_InspectorClose(object sender, object inspector, string folderName)
        {
            if (itemEvents != null)
            {
                itemEvents.RemoveConnection();
            }
        }

        /// <summary>
        /// Starts a worker with no argument; QuickAddOutlookItems does the work and
        /// QuickAddComplete reports.
        /// </summary>
        internal void QuickAddSingleItem()
        {
            backgroundWorker = new BackgroundWorker();

            backgroundWorker.DoWork += this.QuickAddOutlookItems;
            backgroundWorker.RunWorkerCompleted += this.QuickAddComplete;

            backgroundWorker.RunWorkerAsync();
        }

        internal void EmailTemplateRun(string  jobGuid)
        {
            // StartEmailTemplateRun reads element 0 of this one-element array.
            string[] arrJobGuid = {jobGuid};

            this.backgroundWorker = new BackgroundWorker();
            this.backgroundWorker.DoWork += this.StartEmailTemplateRun;
            this.backgroundWorker.RunWorkerCompleted += this.EmailTemplateRunComplete;

            this.backgroundWorker.RunWorkerAsync(arrJobGuid);
        }

        private void StartEmailTemplateRun(object sender, DoWorkEventArgs e)
        {
            var jobGuidAttribute = ((string[])e.Argument)[0];
            // The run is handed to EmailTemplateRunComplete, which keeps it in _emailTemplateRun
            // because DisplayEmailTemplateTotals reads its counts after the worker finishes.
            var emailTemplateRun = new EmailTemplateRun(this, apiClient, jobGuidAttribute);
            e.Result = emailTemplateRun;
            // An unknown job throws here, before Run. The worker passes the exception as e.Error,
            // so EmailTemplateRunComplete shows the error and never reads e.Result.
            if (!emailTemplateRun.JobGuidExists)
            {
                throw  new Exception(@"Job Id not found." + Environment.NewLine + @"Please make sure your Outlook Addin Settings are pointed to correct site.");
            }

            emailTemplateRun.Run();
        }

        private void EmailTemplateRunComplete(object sender, RunWorkerCompletedEventArgs e)
        {
            // if there were errors
            if (e.Error != null)
            {
                this.ShowErrorForm(e.Error);
            }
            else
            {
                _emailTemplateRun = (EmailTemplateRun)e.Result;
                Action displayTotalAction = this.DisplayEmailTemplateTotals;
                this.dispatcher.Send(_ => displayTotalAction(), null);
            }
        }

        /// <summary>
        /// Writes one line for each count above zero. Example: sent 5, activities 0, failed 2 gives
        /// two lines shown in a modal form with View Errors visible and OK moved to make room. With
        /// no failures a modeless notification is used instead, and it carries an empty message
        /// when all counts are zero.
        /// </summary>
        private void DisplayEmailTemplateTotals()
        {
            StringBuilder strResults = new StringBuilder();
            if (_emailTemplateRun.SentCount > 0)
            {
                strResults.AppendFormat("Emails sent: {0}{1}", _emailTemplateRun.SentCount, Environment.NewLine);
            }
            if (_emailTemplateRun.ActivityCount > 0)
            {
                strResults.AppendFormat(@"Activities created: {0}{1}", _emailTemplateRun.ActivityCount, Environment.NewLine);
            }
            if (_emailTemplateRun.ErrorCount > 0)
            {
                strResults.AppendFormat("Emails failed: {0}{1}", _emailTemplateRun.ErrorCount, Environment.NewLine);
            }
            OutlookApp.ActiveWindow().Activate();
            OutlookWin32Window managedWindow = new OutlookWin32Window(OutlookApp.ActiveWindow());
            if (_emailTemplateRun.ErrorCount > 0)
            {
                var messageBoxForm = new MessageBoxForm
                {
                    Message = strResults.ToString(),
                    ParentApplication = this
                };
                messageBoxForm.btnOk.Location = new Point(33, 121);
                messageBoxForm.btnViewErrors.Visible = true;
                messageBoxForm.ShowDialog(managedWindow);
            }
            else
            {
                var notification = new NotificationForm
                {
                    Message = strResults.ToString()
                };
                notification.Show(managedWindow);
            }
            
        }

        /// <summary>
        /// The mail item and job id travel as an object array. StartOpenInOutlook reads index 0 as
        /// a MailItem and index 1 as the id, so their order must be kept.
        /// </summary>
        internal void OpenInOutlook(MailItem mailItem, string jobGuid)
        {
            object[] args = { mailItem, jobGuid };

            this.backgroundWorker = new BackgroundWorker();
            this.backgroundWorker.DoWork += this.StartOpenInOutlook;
            this.backgroundWorker.RunWorkerCompleted += this.OpenInOutlookComplete;

            this.backgroundWorker.RunWorkerAsync(args);
        }

        private void StartOpenInOutlook(object sender, DoWorkEventArgs e)
        {
            // The as-cast yields null if the first element is not a MailItem; that null is passed
            // on to OpenInOutlook.
            var mailItem = ((object[]) e.Argument)[0] as MailItem;
            var jobGuid = (string) ((object[]) e.Argument)[1];
            var emailTemplateRun = new EmailTemplateRun(this, apiClient, jobGuid);
            // The same job check is repeated in each Start handler below. A missing job stops the
            // operation and surfaces through that handler's Complete method.
            if (!emailTemplateRun.JobGuidExists)
            {
                throw new Exception(@"Job Id not found." + Environment.NewLine + @"Please make sure your Outlook Addin Settings are pointed to correct site.");
            }
            emailTemplateRun.OpenInOutlook(mailItem);
        }

        /// <summary>
        /// Only failures are reported; a successful open shows nothing further.
        /// </summary>
        private void OpenInOutlookComplete(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.ShowErrorForm(e.Error);
            }
        }

        /// <summary>
        /// Follows the same worker pattern, with the id alone at index 0.
        /// </summary>
        internal void AddToOutlookCalendar(string jobGuid)
        {
            object[] args = { jobGuid };

            this.backgroundWorker = new BackgroundWorker();
            this.backgroundWorker.DoWork += this.StartAddToOutlookCalendar;
            this.backgroundWorker.RunWorkerCompleted += this.AddToOutlookCalendarComplete;

            this.backgroundWorker.RunWorkerAsync(args);
        }

        private void StartAddToOutlookCalendar(object sender, DoWorkEventArgs e)
        {
            var jobGuid = (string) ((object[]) e.Argument)[0];
            var emailTemplateRun = new EmailTemplateRun(this, apiClient, jobGuid);
            if (!emailTemplateRun.JobGuidExists)
            {
                throw new Exception(@"Job Id not found." + Environment.NewLine + @"Please make sure your Outlook Addin Settings are pointed to correct site.");
            }
            emailTemplateRun.AddToOutlookCalendar();
        }

        private void AddToOutlookCalendarComplete(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.ShowErrorForm(e.Error);
            }
        }

        /// <summary>
        /// Same pattern as AddToOutlookCalendar, ending in EmailTemplateRun.AddTaskToOutlook.
        /// </summary>
        internal void AddTaskToOutlook(string jobGuid)
        {
            object[] args = { jobGuid };

            this.backgroundWorker = new BackgroundWorker();
            this.backgroundWorker.DoWork += this.StartAddTaskToOutlook;
            this.backgroundWorker.RunWorkerCompleted += this.AddTaskToOutlookComplete;

            this.backgroundWorker.RunWorkerAsync(args);
        }

        private void StartAddTaskToOutlook(object sender, DoWorkEventArgs e)
        {
            var jobGuid = (string) ((object[]) e.Argument)[0];
            var emailTemplateRun = new EmailTemplateRun(this, apiClient, jobGuid);
            if (!emailTemplateRun.JobGuidExists)
            {
                throw new Exception(@"Job Id not found." + Environment.NewLine + @"Please make sure your Outlook Addin Settings are pointed to correct site.");
            }
            emailTemplateRun.AddTaskToOutlook();
        }

        private void AddTaskToOutlookComplete(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.ShowErrorForm(e.Error);
            }
        }

        /// <summary>
        /// Same pattern, ending in EmailTemplateRun.MergeDocument; errors only are shown on
        /// completion.
        /// </summary>
        internal void MergeDocument(string jobGuid)
        {
            object[] args = { jobGuid };

            this.backgroundWorker = new BackgroundWorker();
            this.backgroundWorker.DoWork += this.StartMergeDocument;
            this.backgroundWorker.RunWorkerCompleted += this.MergeDocumentComplete;

            this.backgroundWorker.RunWorkerAsync(args);
        }

        private void StartMergeDocument(object sender, DoWorkEventArgs e)
        {
            var jobGuid = (string)((object[])e.Argument)[0];
            var emailTemplateRun = new EmailTemplateRun(this, apiClient, jobGuid);
            if (!emailTemplateRun.JobGuidExists)
            {
                throw new Exception(@"Job Id not found." + Environment.NewLine + @"Please make sure your Outlook Addin Settings are pointed to correct site.");
            }
            emailTemplateRun.MergeDocument();
        }

        private void MergeDocumentComplete(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.ShowErrorForm(e.Error);
            }
        }

        /// <summary>
        /// Same argument order as OpenInOutlook: mail item at 0, job id at 1.
        /// </summary>
        internal void MailMergeBcc(MailItem mailItem, string jobGuid)
        {
            object[] args = { mailItem, jobGuid };
            this.backgroundWorker = new BackgroundWorker();
            this.backgroundWorker.DoWork += this.StartMailMergeBcc;
            this.backgroundWorker.RunWorkerCompleted += this.MailMergeBccComplete;
            this.backgroundWorker.RunWorkerAsync(args);
        }

        private void StartMailMergeBcc(object sender, DoWorkEventArgs e)
        {
            var mailItem = ((object[]) e.Argument)[0] as MailItem;
            var jobGuid = (string) ((object[]) e.Argument)[1];
            var emailTemplateRun = new EmailTemplateRun(this, apiClient, jobGuid);
            if (!emailTemplateRun.JobGuidExists)
            {
                throw new Exception(@"Job Id not found." + Environment.NewLine + @"Please make sure your Outlook Addin Settings are pointed to correct site.");
            }
            emailTemplateRun.MailMergeBcc(mailItem);
        }

        private void MailMergeBccComplete(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                this.ShowErrorForm(e.Error);
            }
        }

        /// <summary>
        /// GetForm returns null when there is no side-panel form for the window the ribbon was
        /// clicked in. The user is then told to show the Reading Pane, and nothing changes.
        /// Otherwise the visibility is toggled and the new state is saved in settings before the
        /// form itself changes.
        /// </summary>
        private void ShowHideRibbonButton_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            AddinExpress.OL.ADXOlForm adxOlForm = adxOlFormsCollectionItem1.GetForm((object)control.Context);
            if (adxOlForm == null)
            {
                MessageBoxForm message = new MessageBoxForm()
                {
                    Message = "You must have the Outlook Reading Pane displayed to use the Ixtafen Side Panel."
                };
                message.ShowDialog();
                return;
            }

            bool showSidePanel = !adxOlForm.Visible;

            settings.showSidePanel = showSidePanel;
            if (showSidePanel)
            {
                // Before the form becomes visible, it is posted a pointer to the text "refresh".
                var refreshIntPtr = Marshal.StringToHGlobalAuto("refresh");
                adxOlForm.ADXPostMessage(refreshIntPtr, IntPtr.Zero);
            }

            settings.Save();

            adxOlForm.Visible = showSidePanel;
        }

        private void HomeRibbonButton_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            // if we're having authentication problems, ask them to correct
            if (ValidateOutlook(false) == false)
            {
                return;
            }
            // A saved password flagged as outdated opens the settings form with an explanation
            // instead of adding anything.
            if (this.settings.MustChangeSavedPassword)
            {
                ShowSettingsForm(@"Your password doesn't match your current IxtafenCRM password.  Please update your password.");
                return;
            }
            // are the items selected multiple items?  If so, sync all.
            if (OutlookApp.ActiveExplorer().Selection.Count > 1)
            {
                AddMultipleItemsToIxtafen();
                return;
            }

            // Reached when zero or one item is selected, so a single item is added here.
            AddSingleItemToIxtafen(false, false);
        }
    }
}
