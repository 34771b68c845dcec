using System;
using AddinExpress.MSO;

namespace ZennoRel
{
    /// <summary>
    /// Per-item Outlook event handler. It clears CRM markers on forwarded items, turns specially
    /// titled unsent mails into CRM commands, sets the add-appointment button caption and offers to
    /// push changed appointment times back to the CRM. Overrides with empty bodies leave those
    /// events unhandled.
    /// </summary>
    public class OutlookItemEventsClass1 : AddinExpress.MSO.ADXOutlookItemEvents
    {
        internal AddinModule ParentApplication { get; set; }

        public OutlookItemEventsClass1(ADXAddinModule module) : base(module)
        {
            AddinModule macro = module as AddinModule;
            this.ParentApplication = macro;
            Microsoft.Office.Interop.Outlook.MAPIFolder outbox = ParentApplication.OutlookApp.Session.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderOutbox);

        }

        #region ProcessAttachmentAdd
        public override void ProcessAttachmentAdd(object attachment)
        {
        }
        #endregion
        #region ProcessAttachmentRead
        public override void ProcessAttachmentRead(object attachment)
        {
        }
        #endregion
        #region ProcessBeforeAttachmentSave
        public override void ProcessBeforeAttachmentSave(object attachment, ADXCancelEventArgs e)
        {
        }
        #endregion
        #region ProcessBeforeCheckNames
        public override void ProcessBeforeCheckNames(ADXCancelEventArgs e)
        {
        }
        #endregion
        #region ProcessClose
        public override void ProcessClose(ADXCancelEventArgs e)
        {
        }
        #endregion
        #region ProcessCustomAction
        public override void ProcessCustomAction(object action, object response, ADXCancelEventArgs e)
        {
        }
        #endregion
        #region ProcessCustomPropertyChange
        public override void ProcessCustomPropertyChange(string name)
        {
        }
        #endregion
        #region ProcessForward
        /// <summary>
        /// Each supported item type is handled the same way. The AddedToIxtafen flag is found or
        /// created and set to false, then every user property is removed and the item is saved.
        /// </summary>
        public override void ProcessForward(object forward, ADXCancelEventArgs e)
        {
            bool cached = true;
            try
            {
                cached = ParentApplication.OutlookApp.GetNamespace("MAPI").DefaultStore.IsCachedExchange;
            }
            catch (System.Exception)
            {
            }

            // Clearing only happens on a cached Exchange store. If reading IsCachedExchange
            // throws, cached stays true and the markers are still cleared.
            if (!cached) { return; }

            if (ParentApplication.settings.DisableCustomFields)
                return;

            Microsoft.Office.Interop.Outlook.UserProperty userPropertyType = null;
            try
            {

                // The type checks run in this order, and only the first match is processed.
                // Unsupported item types fall through untouched.
                if (forward is Microsoft.Office.Interop.Outlook.ContactItem)
                {
                    Microsoft.Office.Interop.Outlook.ContactItem itm = (Microsoft.Office.Interop.Outlook.ContactItem)forward;
                    //not using this here but just incase

                    userPropertyType = itm.UserProperties.Find("AddedToIxtafen") ??
                    itm.UserProperties.Add("AddedToIxtafen", Microsoft.Office.Interop.Outlook.OlUserPropertyType.olYesNo);


                    userPropertyType.Value = false;

                    //have to remove the custom fields or the timer in hosting application reopens items like crazy because of custom fields getting out of whack
                    //clearing all custom fields, oficer there were some issues when this was called for a sent item for the unauthorizedaccess exception
                    for (int i = (int)itm.UserProperties.Count; i >= 1; i-- )
                    {
                        // UserProperties is 1-based and reindexes after each removal, so removing
                        // index 1 Count times empties the collection; the loop counter only sets
                        // how many removals happen. Removing by i would skip entries.
                        itm.UserProperties.Remove(1);
                    }

                    // Saving makes the removal of the user properties persist on the item.
                    itm.Save();

                }
                else if (forward is Microsoft.Office.Interop.Outlook.AppointmentItem)
                {

                    Microsoft.Office.Interop.Outlook.AppointmentItem itm = (Microsoft.Office.Interop.Outlook.AppointmentItem)forward;
                    //not using this here but just incase 
                    userPropertyType = itm.UserProperties.Find("AddedToIxtafen") ??
                    itm.UserProperties.Add("AddedToIxtafen", Microsoft.Office.Interop.Outlook.OlUserPropertyType.olYesNo);

                    userPropertyType.Value = false;
                    //have to remove the custom fields or the timer in hosting application reopens items like crazy because of custom fields getting out of whack
                    //clearing all custom fields, oficer there were some issues when this was called for a sent item for the unauthorizedaccess exception
                    for (int i = (int)itm.UserProperties.Count; i >= 1; i--)
                    {
                        itm.UserProperties.Remove(1);
                    }

                    itm.Save();

                }
                else if (forward is Microsoft.Office.Interop.Outlook.TaskItem)
                {

                    Microsoft.Office.Interop.Outlook.TaskItem itm = (Microsoft.Office.Interop.Outlook.TaskItem)forward;
                    //not using this here but just incase
                    userPropertyType = itm.UserProperties.Find("AddedToIxtafen") ??
                    itm.UserProperties.Add("AddedToIxtafen", Microsoft.Office.Interop.Outlook.OlUserPropertyType.olYesNo);

                    userPropertyType.Value = false;
                    //have to remove the custom fields or the timer in hosting application reopens items like crazy because of custom fields getting out of whack
                    //clearing all custom fields, oficer there were some issues when this was called for a sent item for the unauthorizedaccess exception
                    for (int i = (int)itm.UserProperties.Count; i >= 1; i--)
                    {
                        itm.UserProperties.Remove(1);
                    }

                    itm.Save();

                }
                else if (forward is Microsoft.Office.Interop.Outlook.MeetingItem)
                {

                    Microsoft.Office.Interop.Outlook.MeetingItem itm = (Microsoft.Office.Interop.Outlook.MeetingItem)forward;
                    //not using this here but just incase
                    userPropertyType = itm.UserProperties.Find("AddedToIxtafen") ??
                    itm.UserProperties.Add("AddedToIxtafen", Microsoft.Office.Interop.Outlook.OlUserPropertyType.olYesNo);

                    userPropertyType.Value = false;
                    //have to remove the custom fields or the timer in hosting application reopens items like crazy because of custom fields getting out of whack
                    //clearing all custom fields, oficer there were some issues when this was called for a sent item for the unauthorizedaccess exception
                    for (int i = (int)itm.UserProperties.Count; i >= 1; i--)
                    {
                        itm.UserProperties.Remove(1);
                    }

                    itm.Save();
                }
                else if (forward is Microsoft.Office.Interop.Outlook.MailItem)
                {

                    Microsoft.Office.Interop.Outlook.MailItem itm = (Microsoft.Office.Interop.Outlook.MailItem)forward;
                    //not using this here but just incase
                    userPropertyType = itm.UserProperties.Find("AddedToIxtafen") ??
                    itm.UserProperties.Add("AddedToIxtafen", Microsoft.Office.Interop.Outlook.OlUserPropertyType.olYesNo);

                    userPropertyType.Value = false;
                    //have to remove the custom fields or the timer in hosting application reopens items like crazy because of custom fields getting out of whack
                    //clearing all custom fields, oficer there were some issues when this was called for a sent item for the unauthorizedaccess exception
                    for (int i = (int)itm.UserProperties.Count; i >= 1; i--)
                    {
                        itm.UserProperties.Remove(1);
                    }

                    itm.Save();
                }
            }
            catch (System.UnauthorizedAccessException) {
                //ignore

            }
            finally
            {
                if (userPropertyType != null)
                {
                    // Releases the one UserProperty reference held across branches. The item
                    // itself and the UserProperties collections are not released here.
                    Marshal.ReleaseComObject(userPropertyType);
                }
            }

        }
        #endregion
        #region ProcessOpen
        /// <summary>
        /// Adjusts the add-appointment button caption for the opened item. For unsent mails whose
        /// subject carries a command prefix, it runs the matching CRM action.
        /// </summary>
        public override void ProcessOpen(ADXCancelEventArgs e)
        {
            if (ItemObj is Microsoft.Office.Interop.Outlook.MeetingItem)
            {
                // Meeting requests always get the send-and-add caption.
                ParentApplication.ribbtnAddAppointment.Caption = "Send and Add to IxtafenCRM";
            }

            if (ItemObj is Microsoft.Office.Interop.Outlook.AppointmentItem)
            {
                Microsoft.Office.Interop.Outlook.AppointmentItem item = (Microsoft.Office.Interop.Outlook.AppointmentItem)ItemObj;

                // Non-meetings and received meetings can only be added. Meetings this user
                // organises also have to be sent, so the caption says so.
                ParentApplication.ribbtnAddAppointment.Caption = item.MeetingStatus == Microsoft.Office.Interop.Outlook.OlMeetingStatus.olNonMeeting || item.MeetingStatus == Microsoft.Office.Interop.Outlook.OlMeetingStatus.olMeetingReceived ? "Add to IxtafenCRM" : "Send and Add to IxtafenCRM";

            }

            if (ItemObj is Microsoft.Office.Interop.Outlook.MailItem)
            {
                Microsoft.Office.Interop.Outlook.MailItem item = (Microsoft.Office.Interop.Outlook.MailItem)ItemObj;
                // Exits on a null or empty subject before any StartsWith call, which would
                // otherwise throw on null.
                if (string.IsNullOrEmpty(item.Subject))
                    return;

                //CRM commands arrive as new, unsent mails; received or sent mails are never commands
                if (item.Sent)
                    return;

                if (item.Subject.StartsWith("IxtafenEmailTemplateRun|||^^^|||") ||
                    item.Subject.StartsWith("IxtafenOpenInOutlook|||^^^|||") ||
                    item.Subject.StartsWith("IxtafenAddToOutlookCalendar|||^^^|||") ||
                    item.Subject.StartsWith("IxtafenMailMergeBcc|||^^^|||") ||
                    item.Subject.StartsWith("IxtafenAddTaskToOutlook|||^^^|||") ||
                    item.Subject.StartsWith("IxtafenMergeDocument|||^^^|||"))
                {

                    // The matched prefix guarantees at least two parts, so index 1 exists. The
                    // parameter is only the text between the first and second separator. For
                    // "IxtafenOpenInOutlook|||^^^|||42|||^^^|||x" it is "42"; anything after a
                    // second separator is dropped.
                    string param = item.Subject.Split(new string[] { "|||^^^|||" }, StringSplitOptions.None)[1];
                    // Only the command name is checked here, without the separator, because the
                    // combined check above already confirmed the full prefix. A subject that
                    // passed the check but matches none of these names can only be
                    // IxtafenEmailTemplateRun, which the final else handles.
                    if (item.Subject.StartsWith("IxtafenOpenInOutlook"))
                    {

                        ParentApplication.OpenInOutlook(item, param);

                    }
                    else if (item.Subject.StartsWith("IxtafenAddToOutlookCalendar"))
                    {


                        // Body and subject are replaced before the CRM call. The user sees
                        // progress text while it runs, and the new subject no longer matches any
                        // command prefix, so reopening this mail will not run the command again.
                        item.HTMLBody = "<html><head><title></title></head><body>Calendar item is being created.  Please do not close until item is created.</body></html>";
                        item.Subject = "Ixtafen Add to Outlook";

                        ParentApplication.AddToOutlookCalendar(param);

                        // The inspector is closed with discard, so the temporary command mail is
                        // not saved, and only while an explorer window exists.
                        if (ParentApplication.OutlookApp.ActiveExplorer() != null)
                        {
                            item.GetInspector.Close(Microsoft.Office.Interop.Outlook.OlInspectorClose.olDiscard);
                        }

                    }

                    else if (item.Subject.StartsWith("IxtafenMailMergeBcc"))
                    {

                        ParentApplication.MailMergeBcc(item, param);

                    }

                    else if (item.Subject.StartsWith("IxtafenAddTaskToOutlook"))
                    {


                        item.HTMLBody = "<html><head><title></title></head><body>Task is being created.  Please do not close until task is created.</body></html>";
                        item.Subject = "Ixtafen Add to Tasks";


                        ParentApplication.AddTaskToOutlook(param);

                        if (ParentApplication.OutlookApp.ActiveExplorer() != null)
                        {
                            item.GetInspector.Close(Microsoft.Office.Interop.Outlook.OlInspectorClose.olDiscard);
                        }

                    }

                    else if (item.Subject.StartsWith("IxtafenMergeDocument"))
                    {

                        item.HTMLBody = "<html><head><title></title></head><body>Merge document is being created.  Please do not close until document is created.</body></html>";
                        item.Subject = "Ixtafen Merge Document";


                        ParentApplication.MergeDocument(param);

                        if (ParentApplication.OutlookApp.ActiveExplorer() != null)
                        {
                            item.GetInspector.Close(Microsoft.Office.Interop.Outlook.OlInspectorClose.olDiscard);
                        }
                    }

                    else
                    {

                        item.HTMLBody = "<html><head><title></title></head><body>Email Templates are being sent.  Please do not close until confirmation message is displayed.</body></html>";
                        item.Subject = "Ixtafen Email Template Run";

                        ParentApplication.EmailTemplateRun(param);

                        if (ParentApplication.OutlookApp.ActiveExplorer() != null)
                        {
                            item.GetInspector.Close(Microsoft.Office.Interop.Outlook.OlInspectorClose.olDiscard);
                        }
                    }
                }
            }

        }
        #endregion
        #region ProcessPropertyChange
        /// <summary>
        /// Only changes to the attendee lists update the caption, and only on appointments.
        /// </summary>
        public override void ProcessPropertyChange(string name)
        {
            // The property name is compared lower-cased and trimmed, so casing and padding from
            // Outlook do not matter.
            if (name.ToLower().Trim() == "requiredattendees" 
                || name.ToLower().Trim() == "optionalattendees" 
                )
            {


                if (ItemObj is Microsoft.Office.Interop.Outlook.AppointmentItem)
                {
                    Microsoft.Office.Interop.Outlook.AppointmentItem item = (Microsoft.Office.Interop.Outlook.AppointmentItem)ItemObj;


                    // More than one recipient is taken to mean an invitation that has to be sent;
                    // one or none means a plain appointment.
                    bool moreThanOne = item.Recipients.Count > 1;

                    ParentApplication.ribbtnAddAppointment.Caption = moreThanOne ? "Send and Add to IxtafenCRM" : "Add to IxtafenCRM";

                }

            }
        }
        #endregion
        #region ProcessRead
        public override void ProcessRead()
        {
        }
        #endregion
        #region ProcessReply
        public override void ProcessReply(object response, ADXCancelEventArgs e)
        {
        }
        #endregion
        #region ProcessReplyAll
        public override void ProcessReplyAll(object response, ADXCancelEventArgs e)
        {
        }
        #endregion
        #region Process Send
        public override void ProcessSend(ADXCancelEventArgs e)
        {

            Microsoft.Office.Interop.Outlook.MAPIFolder outbox = ParentApplication.OutlookApp.Session.GetDefaultFolder(Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderOutbox);

            Microsoft.Office.Interop.Outlook.Folder currentFolder = ParentApplication.OutlookApp.ActiveExplorer()?.CurrentFolder;



        }
        #endregion
        #region ProcessWrite
        /// <summary>
        /// Runs before an appointment is saved. It asks whether changed times should go to the CRM
        /// activity linked through the icomkey property.
        /// </summary>
        public override void ProcessWrite(ADXCancelEventArgs e)
        {

            if (ItemObj is Microsoft.Office.Interop.Outlook.AppointmentItem)
            {
                Microsoft.Office.Interop.Outlook.AppointmentItem appt = ItemObj as Microsoft.Office.Interop.Outlook.AppointmentItem;

                Microsoft.Office.Interop.Outlook.UserProperty ixtafenIcomKey = appt.UserProperties.Find("icomkey");

                // Without an icomkey property the key is 0, which marks the item as never linked
                // to the CRM.
                dynamic ixtafenActivityIcomKey = ixtafenIcomKey != null ? ixtafenIcomKey.Value : 0;

                //needs a ixtafen icomkey

                if (ixtafenActivityIcomKey == 0)
                    return;

                // The key is read dynamically and cast to double for the existence check. It is
                // converted to int only later, when the update is built.
                if (!ParentApplication.apiClient.CheckIfActivityExists((double)ixtafenActivityIcomKey))
                    return;


                // A missing AddedToIxtafen property counts as false.
                Microsoft.Office.Interop.Outlook.UserProperty addedToIxtafen = appt.UserProperties.Find("AddedToIxtafen");

                //add to ixtafen items are always two way

                bool addedIsTwoway = addedToIxtafen == null ? false : (bool)addedToIxtafen.Value;



                // Items added to the CRM through the add-in always write back here. For other
                // items, the account-wide two-way setting decides. When that setting is on, this
                // handler leaves the item alone.
                if (addedIsTwoway == false)
                {


                    // The setting is loaded lazily, and only when still unknown. If it is still
                    // null after CheckRolesAndLimits, reading .Value throws.
                    if (!ParentApplication.apiClient.TwoWayOutlookSynch.HasValue)
                        ParentApplication.apiClient.CheckRolesAndLimits();


                    if (ParentApplication.apiClient.TwoWayOutlookSynch.Value)
                        return;

                }



                Microsoft.Office.Interop.Outlook.UserProperty startDatePrevious = appt.UserProperties.Find("StartDatePrevious");
                // A missing snapshot defaults to MinValue and MaxValue. These never equal real
                // dates, so an item without stored previous dates always counts as changed and
                // prompts the user.
                DateTime sdp = (startDatePrevious == null) ? DateTime.MinValue : (DateTime)startDatePrevious.Value;

                Microsoft.Office.Interop.Outlook.UserProperty endDatePrevious = appt.UserProperties.Find("EndDatePrevious");
                DateTime edp = (endDatePrevious == null) ? DateTime.MaxValue : (DateTime)endDatePrevious.Value;


                //exit if dates have not changed           
                if ((sdp == appt.Start) && (edp == appt.End))
                    return;

                DateTime start = appt.Start;
                DateTime end = appt.End;

                //update in ixtafen dialog
                System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show("Do you want to update the activity in IxtafenCRM?", "Update Activity", System.Windows.Forms.MessageBoxButtons.YesNo);

                // On Yes, the CRM is updated first and the snapshot is refreshed afterwards. If
                // the update throws, the snapshot keeps its old dates, so the next save asks
                // again.
                if (result == System.Windows.Forms.DialogResult.Yes)
                {
                    dynamic xml = Models.Appointment.CreateAppointmentUpdatedXml(Convert.ToInt32(ixtafenActivityIcomKey), start, end).ToString();

                    // The same key may refer to a client issue or an ordinary activity. Each kind
                    // needs its own update call with the same XML.
                    var test = ParentApplication.apiClient.IsClientIssue(Convert.ToInt32(ixtafenActivityIcomKey));
                    if (test)
                        ParentApplication.apiClient.UpdateClientIssue(xml);
                    else
                        ParentApplication.apiClient.UpdateActivity(xml);



                    // Storing the current dates as the new snapshot stops the next save of the
                    // same times from prompting again.
                    Models.Appointment.SetPreviousDatesAndAddedToIxtafen(ParentApplication.OutlookApp, appt, ParentApplication.settings);
                }

                // On No, an item that is not two-way only gets a snapshot when it has none. This
                // stops repeated prompts for items never synced before, while an existing snapshot
                // is kept so the declined change is offered again on a later save.
                if (result == System.Windows.Forms.DialogResult.No && addedIsTwoway == false)
                {
                    if (startDatePrevious == null || endDatePrevious == null)
                        Models.Appointment.SetPreviousDatesAndAddedToIxtafen(ParentApplication.OutlookApp, appt, ParentApplication.settings);
                }




            }

        }
        #endregion
        #region ProcessBeforeDelete
        public override void ProcessBeforeDelete(object item, ADXCancelEventArgs e)
        {



        }
        #endregion
        #region ProcessAttachmentRemove
        public override void ProcessAttachmentRemove(object attachment)
        {
        }
        #endregion
        #region ProcessBeforeAttachmentAdd
        public override void ProcessBeforeAttachmentAdd(object attachment, ADXCancelEventArgs e)
        {
        }
        #endregion
        #region ProcessBeforeAttachmentPreview
        public override void ProcessBeforeAttachmentPreview(object attachment, ADXCancelEventArgs e)
        {
        }
        #endregion
        #region ProcessBeforeAttachmentRead
        public override void ProcessBeforeAttachmentRead(object attachment, ADXCancelEventArgs e)
        {
        }
        #endregion
        #region ProcessBeforeAttachmentWriteToTempFile
        public override void ProcessBeforeAttachmentWriteToTempFile(object attachment, ADXCancelEventArgs e)
        {
        }
        #endregion
        #region ProcessUnload
        public override void ProcessUnload()
        {
        }
        #endregion
        #region ProcessBeforeAutoSave
        public override void ProcessBeforeAutoSave(ADXCancelEventArgs e)
        {
        }
        #endregion
        #region ProcessBeforeRead
        public override void ProcessBeforeRead()
        {
        }
        #endregion
        #region ProcessAfterWrite
        public override void ProcessAfterWrite()
        {
        }
        #endregion

    }
}
