/*
 * Adds the selected Outlook mail, appointments and tasks to the CRM through apiClient and reports
 * the outcome. The bulk path checks the explorer selection against the bulk limit and permissions,
 * and ValidateItem wraps each item into currentItems after IsExistInCrm looks it up on the server.
 * QuickAddOutlookItems then runs on a BackgroundWorker, matching contacts per item and either
 * creating an unassigned item or adding the activity. QuickAddComplete has DisplayTotals mark
 * imported items, send any pending email or appointment, and show an HTML summary built from
 * counters that ValidateOutlook resets before each run. The already-added dialog helpers and
 * ShowDetailPage cover re-adding a single item or opening its record in the browser.
 */
using AddinExpress.MSO;
using AddinExpress.OL;
using ZennoRel.Common;
using ZennoRel.Forms;
using ZennoRel.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Windows.Threading;
using System.Linq;
using System.Web;
using Outlook = Microsoft.Office.Interop.Outlook;

// This file contains the managed part of the COM add-in that is loaded automatically
// when Add-in Express opens the Microsoft Outlook (or Microsoft Office) host application

namespace ZennoRel
{
    public partial class AddinModule : ADXAddinModule
    {
        /// <summary>
        /// Runs the bulk add for the explorer selection. Limits, validation and permissions are
        /// checked on the UI thread, then the uploads go to a background worker, so the method
        /// returns before any item is added. An exception raised before the worker starts is shown
        /// through ShowErrorForm.
        /// </summary>
        private void AddMultipleItemsToIxtafen()
        {
            // The wait cursor covers the server calls below, and finally restores it on every
            // exit, including the early returns.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                Outlook.Selection currentSelection;
                bool activitiesHaveAttachments;
                
                // Roles and limits are loaded lazily: a null BulkLimit means they have not been
                // fetched yet.
                if (apiClient.BulkLimit == null)
                {
                    apiClient.CheckRolesAndLimits();
                }

                // The rep's existing unassigned email count is read here and read again on the
                // worker. QuickAddOutlookItem adds it to this run's count to test the unassigned
                // email limit.
                repUnassignedEmailsCount = apiClient.GetRepUnassignedEmailsCount();

                // BulkLimit is nullable, so if it is still null after loading, this lifted
                // comparison is false and no limit applies. Example: a limit of 25 with 30
                // selected items shows the message and stops before anything is validated.
                if (OutlookApp.ActiveExplorer().Selection.Count > apiClient.BulkLimit)
                {
                    MessageBoxForm messageBoxForm = new MessageBoxForm();
                    messageBoxForm.Message = "The bulk limit for adding items to Ixtafen is " + apiClient.BulkLimit + "." + Environment.NewLine + "Please select fewer items before attempting to add them to IxtafenCRM.";
                    messageBoxForm.ShowDialog();
                    return;
                }

                currentSelection = OutlookApp.ActiveExplorer().Selection;

                if (currentSelection.Count > 0)
                {
                    // The type of the first selected item is stored in outlookItemType, and the
                    // finally block clears it again however this method exits.
                    outlookItemType = Common.Utilities.GetOutlookItemType(currentSelection[1]);
                }

                // Outlook collections are 1-based, so the loop runs from 1 to Count inclusive.
                for (int i = 1; i <= currentSelection.Count; i++)
                {
                    // A single unsent mail item stops the whole batch with a message, and so does
                    // any contact item below.
                    if (currentSelection[i] is Outlook.MailItem && !(currentSelection[i] as Outlook.MailItem).Sent)
                    {
                        Marshal.ReleaseComObject(currentSelection[i]);
                        var messsageBoxForm = new MessageBoxForm { Message = "Please send email items before attempting to add them to IxtafenCRM." };
                        messsageBoxForm.ShowDialog();
                        return;
                    }

                    if (currentSelection[i] is Outlook.ContactItem)
                    {
                        Marshal.ReleaseComObject(currentSelection[i]);
                        var messsageBoxForm = new MessageBoxForm { Message = "Please add contact items one at a time." };
                        messsageBoxForm.ShowDialog();
                        return;
                    }
                    // ValidateItem either wraps the item, looks it up and appends it to
                    // currentItems, or counts it as invalid.
                    ValidateItem(currentSelection[i]);
                }

                if (apiClient.CanAddActivity == null)
                {
                    apiClient.CheckRolesAndLimits();
                }

                // Permission is checked after validation. The user must both hold the add-activity
                // right and be a CRM user.
                if (!apiClient.CanAddActivity.Value || !IsCrmUser)
                {
                    var messageBoxForm = new MessageBoxForm { Message = "You are not allowed to add activities to IxtafenCRM. Please see your system administrator." };
                    messageBoxForm.ShowDialog();
                    return;
                }

                // Only items not yet added count here, so already-added items with attachments do
                // not trigger the document prompts.
                activitiesHaveAttachments = currentItems.Any(activity => activity.Attachments.Rows.Count > 0 && !activity.AddedToIxtafen);

                if (activitiesHaveAttachments)
                {
                    var documentWarningForm = new DocumentWarningForm();

                    // The warning appears only to users without the add-document right, and any
                    // answer but OK cancels the run. Users with the right go straight to the
                    // attachment selection below.
                    if (!apiClient.CanAddDocument.Value && documentWarningForm.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                }

                // If ShowItemAttachmentsForm returns false, the run ends before any upload.
                if (activitiesHaveAttachments && !ShowItemAttachmentsForm())
                {
                    return;
                }

                // An empty list ends the run quietly with no summary, for example when the
                // selection held only invalid item types.
                if (!currentItems.Any())
                {
                    return;
                }

                //display the wait message
                var messageBoxFrm = new MessageBoxForm
                {
                    Text = "Add-in Progress",
                    Message = "Do not close your Outlook application until you receive a confirmation message.",
                    TimerInterval = 2000
                };
                // ShowDialog blocks, so the worker is created and started only after this message
                // box closes.
                messageBoxFrm.ShowDialog();

                // A new worker is built for each run. DoWork runs on a thread-pool thread, and
                // RunWorkerCompleted follows once every item has been processed.
                backgroundWorker = new BackgroundWorker();
                backgroundWorker.DoWork += new DoWorkEventHandler(QuickAddOutlookItems);
                backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(QuickAddComplete);

                backgroundWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                ShowErrorForm(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
                outlookItemType = "";
            }
        }
        
        /// <summary>
        /// Looks the activity up on the server, first by its Internet message ID and, if that finds
        /// nothing, by subject plus UTC start date. On a hit it marks the activity as added, stores
        /// the key from the first returned row and refreshes its imported status in Outlook. A null
        /// DataSet, or one with no tables or rows, counts as not found. Without a start date, the
        /// second query is skipped and false is returned.
        /// </summary>
        private bool IsExistInCrm(IActivity activity)
        {

            bool itemFound = false;
            DataSet ds; 
            if (!string.IsNullOrEmpty(activity.InternetMessageId))
            {
                ds = apiClient.GetActivity(activity.InternetMessageId);
                itemFound = ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0;
                if (itemFound)
                {
                    activity.AddedToIxtafen = true;
                    // The key comes back as text and is parsed into the double Icomkey. Elsewhere
                    // a nonzero key is treated as already added.
                    activity.Icomkey = double.Parse(ds.Tables[0].Rows[0]["Icomkey"].ToString());
                    activity.SetImportedStatus(OutlookApp);
                    return itemFound;
                }
            }

            if (!activity.ItemUtcStartDate.HasValue)
            {
                return itemFound;
            }

            ds = apiClient.GetActivity(activity.Subject, activity.ItemUtcStartDate);
            itemFound = ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0;
            if (itemFound)
            {
                activity.AddedToIxtafen = true;
                activity.Icomkey = double.Parse(ds.Tables[0].Rows[0]["Icomkey"].ToString());
                activity.SetImportedStatus(OutlookApp);
            }
            return itemFound;
        }

        /// <summary>
        /// Worker body: refreshes the rep's unassigned email count, then processes currentItems one
        /// at a time on the worker thread. QuickAddOutlookItem catches its own exceptions, so one
        /// failed item does not stop the rest.
        /// </summary>
        private void QuickAddOutlookItems(object sender, DoWorkEventArgs e)
        {
            repUnassignedEmailsCount = apiClient.GetRepUnassignedEmailsCount();
            foreach (var activity in currentItems)
            {
                QuickAddOutlookItem(activity);
            }
        }


        /// <summary>
        /// An exception that escapes DoWork arrives in e.Error and is shown instead of the summary.
        /// Otherwise DisplayTotals is handed to dispatcher.Send rather than called directly.
        /// </summary>
        private void QuickAddComplete(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                ShowErrorForm(e.Error);
                return;
            }
            Action displayTotals = new Action(DisplayTotals);
            dispatcher.Send(_ => displayTotals(), null);
        }

        /// <summary>
        /// Builds and shows the end-of-run summary from the counters filled during validation and
        /// by the worker. It closes any wait form, refreshes the imported status of added items and
        /// sends a pending email or appointment. It then renders one HTML line for each nonzero
        /// counter.
        /// </summary>
        private void DisplayTotals()
        {
            if (waitForm != null)
            {
                waitForm.Close();
                waitForm.Dispose();
                waitForm = null;
            }

            foreach (IActivity activity in currentItems)
            {
                // An email with no sender address keeps its old status even when added. Other
                // activity types need only the added flag.
                if (activity.AddedToIxtafen && (!(activity is Email) || !string.IsNullOrEmpty((activity as Email).SenderAddress)))
                {
                    activity.SetImportedStatus(OutlookApp);
                }
            }

            //send the email after all attachments have been saved
            if (emailToSend != null)
            {
                // At most one pending item is sent, and the email wins over the appointment.
                // Either path marks the first current item imported, then releases the COM object
                // before clearing the field.
                currentItems[0].SetImportedStatus(OutlookApp);
                emailToSend.Send();
                Marshal.ReleaseComObject(emailToSend);
                emailToSend = null;
            }
            //save appointment invitation after all attachments have been saved
            else if (appointmentToSend != null)
            {
                currentItems[0].SetImportedStatus(OutlookApp);
                appointmentToSend.Send();
                Marshal.ReleaseComObject(appointmentToSend);
                appointmentToSend = null;
            }

            // Three line templates, each taking its text through {0}: a green star for successes,
            // a bold red exclamation for items not added, and a red flag for items that matched no
            // contact.
            var successItem = "<div><div style='color:green;display:inline;'>&#9733;</div><div style='display:inline;'> {0}</div></div>";
            var failedButtonItem = "<div><div style='color:red;display:inline;'><b>!&nbsp;</b></div><div style='display:inline;'> {0}</div></div>";
            var failedItem = "<div><div style='color:red;display:inline;'>&#9873;</div><div style='display:inline;'> {0}</div></div>";
            var message = new StringBuilder();
            // Buttons appear only when something went to the unassigned list: an email,
            // appointment or task with no matching contact, or an unassigned contact.
            var showNotificationButtons = false;

            // Example: three emails added and one with no matching contact produce a star line "3
            // emails added successfully", a flag line "1 emails did not match a contact", and
            // visible buttons.
            if (emailAddedCount > 0)
            {
                var successMessage = string.Format("{0} emails added successfully", emailAddedCount);
                message.AppendFormat(successItem,successMessage);
            }

            if (appointmentAddedCount > 0)
            {
                var successMessage = string.Format("{0} Appointments added successfully", appointmentAddedCount);
                message.AppendFormat(successItem, successMessage);
            }

            if (taskAddedCount > 0)
            {
                var successMessage = string.Format("{0} Tasks added successfully", taskAddedCount);
                message.AppendFormat(successItem, successMessage);
            }

            if (emailAlreadyAddedCount > 0)
            {
                var successMessage = string.Format("{0} Emails were not added because they may have been already added by you or another user.", emailAlreadyAddedCount);
                message.AppendFormat(failedButtonItem, successMessage);
            }

            if (appointmentAlreadyAddedCount > 0)
            {
                var successMessage = string.Format("{0} Appointments were not added because they may have been already added by you or another user.", appointmentAlreadyAddedCount);
                message.AppendFormat(failedButtonItem, successMessage);
            }

            if (taskAlreadyAddedCount > 0)
            {
                var successMessage = string.Format("{0} Tasks already added successfully", taskAlreadyAddedCount);
                message.AppendFormat(failedButtonItem, successMessage);
            }

            if (unassignedEmailCount > 0)
            {
                var successMessage = string.Format("{0} emails did not match a contact", unassignedEmailCount);
                message.AppendFormat(failedItem, successMessage);
                showNotificationButtons = true;
            }

            // Emails refused because of the unassigned email limit are reported apart from those
            // added as unassigned.
            if (unassignedEmailsNotAddedCount > 0)
            {
                var successMessage = string.Format("{0} Unassigned emails were not added because the unassigned email limit has been reached. Please remove unassigned emails from your Message Center.", unassignedEmailsNotAddedCount);
                message.AppendFormat(failedButtonItem, successMessage);
            }

            if (unassignedAppointmentCount > 0)
            {
                var successMessage = string.Format("{0} appointments did not match a contact", unassignedAppointmentCount);
                message.AppendFormat(failedItem, successMessage);
                showNotificationButtons = true;
            }

            if (unassignedTaskCount > 0)
            {
                var successMessage = string.Format("{0} tasks did not match a contact", unassignedTaskCount);
                message.AppendFormat(failedItem, successMessage);
                showNotificationButtons = true;
            }

            if (unassignedContactCount > 0)
            {
                var successMessage = string.Format("{0} Unassigned contacts added", unassignedContactCount);
                message.AppendFormat(failedButtonItem, successMessage);
                showNotificationButtons = true;
            }

            // Invalid items are those ValidateItem could not wrap: neither an appointment, mail
            // item, task nor contact.
            if (invalidItemCount > 0)
            {
                var successMessage = string.Format("{0} Invalid items", invalidItemCount);
                message.AppendFormat(failedButtonItem, successMessage);
            }

            //if we get this far, something is wrong with the data
            if (string.IsNullOrEmpty(message.ToString()))
            {
                message.AppendFormat(failedButtonItem, "Error adding items to IxtafenCRM.");
            }

            // The active Outlook window is brought forward and then passed as owner, so the
            // non-modal notification opens over it.
            OutlookApp.ActiveWindow().Activate();

            NotificationForm form = new NotificationForm();
            form.Message = message.ToString();
            form.ButtonsVisible = showNotificationButtons;

            OutlookWin32Window win32Window = new OutlookWin32Window(OutlookApp.ActiveWindow());
            form.Show(win32Window);
        }

        /// <summary>
        /// Gatekeeper before an add: fromInspector true checks for an open item window, false
        /// checks the explorer selection. It fails with a message if the worker is busy or nothing
        /// is open or selected. When several checks fail, the last assignment wins, so an
        /// empty-selection message replaces the busy one. On success it zeroes every counter and
        /// creates new item and document lists, so the totals cover only this run.
        /// </summary>
        internal bool ValidateOutlook(bool fromInspector)
        {
            var message = string.Empty;

            if (backgroundWorker.IsBusy)
            {
                message = "IxtafenCRM Add-in is currently adding items.  Please wait and try again.";
            }

            if (fromInspector)
            {
                if (OutlookApp.ActiveInspector() == null)
                {
                    message = "You must select an item to add to IxtafenCRM.";
                }
            }

            else
            {
                if (OutlookApp.ActiveExplorer() == null)
                {
                    message = "You must select an item to add to IxtafenCRM.";
                }

                else if (OutlookApp.ActiveExplorer().Selection.Count == 0)
                {
                    message = "You must select an item to add to IxtafenCRM.";
                }
            }


            if (!string.IsNullOrEmpty(message))
            {
                var messageBoxForm = new MessageBoxForm {Message = message};
                messageBoxForm.ShowDialog();
                return false;
            }

            emailAddedCount = 0;
            emailAlreadyAddedCount = 0;
            unassignedEmailCount = 0;
            unassignedEmailsNotAddedCount = 0;
            appointmentAddedCount = 0;
            appointmentAlreadyAddedCount = 0;
            unassignedAppointmentCount = 0;
            taskAddedCount = 0;
            taskAlreadyAddedCount = 0;
            unassignedTaskCount = 0;
            unassignedContactCount = 0;
            invalidItemCount = 0;
            currentItems = new List<IActivity>();
            currentDocuments = new List<Document>();
            return true;
        }

        /// <summary>
        /// Picks the dialog layout from the lookup result. A zero key gives the unassigned wording
        /// and a deleted item gives the deleted wording, both with the two-button panel. Otherwise
        /// the three-button panel names the rep and creation date, so activityCreateDate must be
        /// non-null there or .Value throws. The zero-key test comes first, so it wins even when
        /// deleted is true.
        /// </summary>
        private AlreadyAddedForm CreateAlreadyAddedForm(double key, string rep, DateTime? activityCreateDate, bool deleted)
        {
            AlreadyAddedForm form = new AlreadyAddedForm();

            if (key == 0)
            {
                form.pnl2Button.Visible = true;
                form.pnl3Button.Visible = false;
                form.lblTitle.Text = "The item was previously added to IxtafenCRM as an unassigned item.  Would you like to add it again?";
            }
            else if (deleted)
            {
                form.pnl2Button.Visible = true;
                form.pnl3Button.Visible = false;
                form.lblTitle.Text = "This item has been deleted.  It may be in the Recycling Bin.  Would you like to add it again?";
            }
            else
            {
                form.pnl2Button.Visible = false;
                form.pnl3Button.Visible = true;
                form.lblTitle.Text = string.Format("The item was previously added to IxtafenCRM by {0} on {1}.  Would you like to add it again?", rep, activityCreateDate.Value.ToShortDateString());
            }
            return form;
        }

        /// <summary>
        /// Contact variant: always the three-button panel, with the buttons relabelled for viewing
        /// the existing contact or adding a new one.
        /// </summary>
        private AlreadyAddedForm CreateAlreadyAddedContactForm()
        {
            AlreadyAddedForm form = new AlreadyAddedForm();
            form.pnl2Button.Visible = false;
            form.pnl3Button.Visible = true;
            form.btnViewDetails.Text = "View Contact Details";
            form.btnAdd.Text = "Add New Contact";
            return form;
        }

        /// <summary>
        /// Acts on the answer from an already-added dialog. Yes re-adds: a contact opens the
        /// create-contact form, while an activity is rechecked for permission and then goes to the
        /// documents form, the full add form or a quick add. No opens the existing record if the
        /// server still has it and otherwise reports it deleted. Cancel, or any other result, does
        /// nothing.
        /// </summary>
        private void HandleAlreadyAddedResult(bool addingContact, double key, object outlookItem, DialogResult result)
        {
            switch (result)
            {
                case DialogResult.Yes:
                    if (addingContact)
                    {
                        ShowCreateContactForm(outlookItem);
                    }
                    else
                    {

                        if (apiClient.CanAddActivity == null)
                        {
                            apiClient.CheckRolesAndLimits();
                        }

                        if (!apiClient.CanAddActivity.Value || !IsCrmUser)
                        {
                            var messageBoxForm = new MessageBoxForm { Message = "You are not allowed to add activities to IxtafenCRM. Please see your system administrator." };
                            messageBoxForm.ShowDialog();
                            return;
                        }


                        // Short-circuit evaluation means currentItems[0] is read only when the add
                        // form is off. That path assumes the item being re-added sits at index 0.
                        if (!settings.ShowAddForm && currentItems[0].Attachments.Rows.Count > 0)
                        {
                            ShowDocumentsForm();
                        }
                        else if (settings.ShowAddForm)
                        {
                            ShowCreateActivityForm();
                        }
                        else
                        {
                            //display the wait message
                            var messageBoxFrm = new MessageBoxForm
                            {
                                Text = "Add-in Progress",
                                Message = "Do not close your Outlook application until you receive a confirmation message.",
                                TimerInterval = 4000
                            };
                            // The modal box must close before QuickAddSingleItem starts, and that
                            // call is made directly here, not through the background worker.
                            messageBoxFrm.ShowDialog();

                            QuickAddSingleItem();
                        }

                    }
                    break;

                case DialogResult.No:
                    if (addingContact)
                    {
                        if (apiClient.CheckIfContactExists(key))
                        {
                            // The whole detail path is URL-encoded because ShowDetailPage appends
                            // it as one deeplinkurl value. Example: key 1234 gives
                            // "ps_buscons/detailcontact.aspx?key=1234&direct=yes", and encoding it
                            // keeps its ? and & from splitting the outer query.
                            ShowDetailPage(HttpUtility.UrlEncode(string.Format("ps_buscons/detailcontact.aspx?key={0}&direct=yes", key.ToString())));
                        }
                        else
                        {
                            var messsageBoxForm = new MessageBoxForm {Message = "This item has been deleted from IxtafenCRM.  It may be in the Recycling Bin."};
                            messsageBoxForm.ShowDialog();
                        }
                    }
                    else
                    {
                        if (apiClient.CheckIfActivityExists(key))
                        {
                            string url = string.Format("ps_activities/detailactivity.aspx?key={0}&direct=yes", key.ToString());
                            ShowDetailPage(HttpUtility.UrlEncode(url));
                        }
                        else
                        {
                            var messsageBoxForm = new MessageBoxForm {Message = "This item has been deleted from IxtafenCRM.  It may be in the Recycling Bin."};
                            messsageBoxForm.ShowDialog();
                        }
                    }
                    break;

                case DialogResult.Cancel:
                    break;

            }
        }

        /// <summary>
        /// Wraps one selected item in its model class, looks it up with IsExistInCrm and appends it
        /// to currentItems whether or not it was found. The already-added counters grow only when
        /// the explorer selection holds more than one item. Appointments and tasks also count a
        /// nonzero Icomkey as added, while emails count only the flag or a server hit. Contacts are
        /// ignored here, and any other type is counted as invalid.
        /// </summary>
        private void ValidateItem(object outlookItem)
        {
            if (outlookItem is Outlook.AppointmentItem)
            {
                var appointment = new Appointment(outlookItem as Outlook.AppointmentItem, apiClient, settings);

                var itemFound = IsExistInCrm(appointment);

                if ((appointment.AddedToIxtafen || appointment.Icomkey != 0 || itemFound) && OutlookApp.ActiveExplorer().Selection.Count > 1)
                {
                    appointmentAlreadyAddedCount++;
                }
                currentItems.Add(appointment);
            }

            else if (outlookItem is Outlook.MailItem)
            {
                var email = new Email(outlookItem as Outlook.MailItem, apiClient, settings);

                var itemFound = IsExistInCrm(email);

                if ((email.AddedToIxtafen || itemFound) && OutlookApp.ActiveExplorer().Selection.Count > 1)
                {
                    emailAlreadyAddedCount++;
                }
                currentItems.Add(email);
            }

            else if (outlookItem is Outlook.TaskItem)
            {
                var task = new Task(outlookItem as Outlook.TaskItem, apiClient, settings);

                var itemFound = IsExistInCrm(task);

                if ((task.AddedToIxtafen || task.Icomkey != 0 || itemFound) && OutlookApp.ActiveExplorer().Selection.Count > 1)
                {
                    taskAlreadyAddedCount++;
                }

                currentItems.Add(task);
            }
            else if (!(outlookItem is Outlook.ContactItem))
            {
                invalidItemCount++;
            }
        }


        /// <summary>
        /// The selection hands items over as object, so each one is saved through its typed
        /// interface. Types other than these four are left untouched.
        /// </summary>
        private void SaveOutlookItem(object outlookItem)
        {
            try
            {
                if (outlookItem is Outlook.AppointmentItem)
                {
                    (outlookItem as Outlook.AppointmentItem).Save();
                }
                else if (outlookItem is Outlook.ContactItem)
                {
                    (outlookItem as Outlook.ContactItem).Save();
                }
                else if (outlookItem is Outlook.MailItem)
                {
                    (outlookItem as Outlook.MailItem).Save();
                }
                else if (outlookItem is Outlook.TaskItem)
                {
                    (outlookItem as Outlook.TaskItem).Save();
                }
            }
            catch (System.UnauthorizedAccessException)
            {
                //do nothing.  item is readonly
            }
        }

        /// <summary>
        /// Adds one activity on the worker thread. An item already flagged, keyed or found is
        /// skipped when more than one item was validated, while a lone item carries on and is added
        /// again. Its addresses are matched against contacts: no match creates an unassigned item,
        /// subject to the email limit, and a match passes the matched rows and attachments to the
        /// add call. Counters change only on these paths, and any exception is shown and swallowed
        /// so the loop continues.
        /// </summary>
        private void QuickAddOutlookItem(IActivity activity)
        {
            // With short-circuit order, IsExistInCrm queries the server only when the item has
            // neither the flag nor a key.
            if (activity.AddedToIxtafen || activity.Icomkey != 0 || IsExistInCrm(activity))
            {
                // This runs on the worker thread: the items validated from the selection are
                // counted, not the live selection.
                if (currentItems.Count > 1)
                {
                    return;
                }
            }

            // The sender is added only when present, and the To, Cc and Bcc lists are appended as
            // they are, duplicates included.
            var addresses = new List<string>();

            if (!string.IsNullOrEmpty(activity.SenderAddress))
            {
                addresses.Add(activity.SenderAddress);
            }
            addresses.AddRange(activity.ToAddresses);
            addresses.AddRange(activity.CcAddresses);
            addresses.AddRange(activity.BccAddresses);

            try
            {
                DataSet ds = apiClient.MatchContacts(activity.SenderAddress, activity.ToAddresses, addresses, Common.Utilities.GetCurrentUserEmailAddress(OutlookApp), true);
                if (ds.Tables[0].Rows.Count == 0)
                {
                    if (activity is Email)
                    {
                        // The limit covers unassigned emails the rep already holds plus those
                        // created earlier in this run. Example: 48 held plus 2 created gives 50,
                        // which reaches a limit of 50, so this email is counted as not added and
                        // skipped. A null limit means no cap.
                        var unassignedEmailCount = repUnassignedEmailsCount + this.unassignedEmailCount;
                        if (apiClient.UnassignedEmailsLimit != null && unassignedEmailCount >= apiClient.UnassignedEmailsLimit)
                        {
                            unassignedEmailsNotAddedCount++;
                            return;
                        }
                    }
                    CreateUnassignedItem(activity);
                    if (activity is Appointment)
                    {
                        unassignedAppointmentCount++;
                    }
                    else if (activity is Email)
                    {
                        unassignedEmailCount++;
                    }
                    else if (activity is Task)
                    {
                        unassignedTaskCount++;
                    }
                }
                else
                {
                    // Two flag columns are added to the matched-contact table before the add call.
                    // chkAttach is set true on every row and rdoPrimary only on the first row, so
                    // the first match is primary and the others stay unset.
                    DataColumn dcAttach = new DataColumn("chkAttach", typeof(bool));
                    ds.Tables[0].Columns.Add(dcAttach);
                    DataColumn dcPrimary = new DataColumn("rdoPrimary", typeof(bool));
                    ds.Tables[0].Columns.Add(dcPrimary);

                    for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                    {
                        ds.Tables[0].Rows[i]["chkAttach"] = true;
                    }

                    ds.Tables[0].Rows[0]["rdoPrimary"] = true;
                    AddActivityToIxtafen(ds.Tables[0], null, activity.Attachments, activity);

                    if (activity is Appointment)
                    {
                        appointmentAddedCount++;
                    }
                    else if (activity is Email)
                    {
                        emailAddedCount++;
                    }
                    else if (activity is Task)
                    {
                        taskAddedCount++;
                    }
                }
            }
            catch (Exception ex)
            {
                ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Opens a CRM page in the default browser by logging in through default.aspx with the
        /// target page passed as deeplinkurl. Nothing happens if the server time cannot be read.
        /// The caller must supply deeplinkurl already URL-encoded, as both calls in
        /// HandleAlreadyAddedResult do.
        /// </summary>
        internal void ShowDetailPage(string deeplinkurl)
        {
            var dt = apiClient.GetServerDateTime();

            if (dt == null)
            {
                return;
            }

            // The token is the server time in ticks, formatted with the invariant culture so the
            // digits do not depend on the local culture. It is then passed through
            // Encryption.EncryptAscii and URL-encoded.
            string token = HttpUtility.UrlEncode(Encryption.EncryptAscii(dt.Value.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture)));

            string relativeUrl;

            // With SAML only the token is sent. Otherwise the stored user name and password are
            // each passed through Encryption.EncryptAscii and URL-encoded into the query.
            if (apiClient.UseSaml)
            {
                 relativeUrl = string.Format("default.aspx?token={0}", token);
            }
            else
            {
                relativeUrl = string.Format("default.aspx?rep={0}&password={1}&token={2}",
                    HttpUtility.UrlEncode(Encryption.EncryptAscii(settings.Username)),
                    HttpUtility.UrlEncode(Encryption.EncryptAscii(settings.Password)),
                    token);
            }

            var encodedWebUrl = settings.Url;
            // The trailing slash matters for Uri resolution. A base path ending in /crm would have
            // default.aspx replace the crm segment, while /crm/ keeps it.
            if (!encodedWebUrl.EndsWith("/")) encodedWebUrl += "/";

            var baseUri = new Uri(encodedWebUrl);

            var relativeUri = new Uri(relativeUrl, UriKind.Relative);

            var validatedUri = new Uri(baseUri, relativeUri);

            // The relative URL already carries a query, so the deep link is joined with & rather
            // than ?.
            var targetUrlWithParams = validatedUri.AbsoluteUri + "&deeplinkurl=" + deeplinkurl;

            // One Process object is reused across calls: each call sets the new URL and starts it
            // again. UseShellExecute, set when the object was first created, lets the shell open
            // the URL with its default handler.
            if (browserProcess != null)
            {
                browserProcess.StartInfo.FileName = targetUrlWithParams;
                browserProcess.Start();
            }
            else
            {
                browserProcess = new Process { StartInfo = { UseShellExecute = true, FileName = targetUrlWithParams } };
                browserProcess.Start();
            }
        }
    }
}
