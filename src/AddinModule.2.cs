/*
 * Runs an Outlook add-in's startup and its toolbar, context-menu and ribbon commands against a CRM
 * web API. On initialize, the module loads settings and builds the API client. It then reconciles
 * the saved SAML choice with what the site reports and checks the license, which shows or hides
 * the command bars and ribbon controls. It may also hide side-panel buttons for older server
 * versions, run a job named in the subject of an open mail, and, for licensed users, check the
 * saved sync folders and sync when the last run is over a day old. The lazily created settings
 * object is shared by all steps, and its MustChangeSavedPassword flag gates the API calls and most
 * command handlers. Folder lookup searches each store's default folders, then its folder tree
 * depth-first, and records deeper matches through SetFolder.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using AddinExpress.MSO;
using Microsoft.Office.Interop.Outlook;
using ZennoRel.Common;
using ZennoRel.Forms;
using ZennoRel.Models;
using Exception = System.Exception;

namespace ZennoRel
{
    public partial class AddinModule : ADXAddinModule
    {
        #region Add-In Express automatic code

        // Required by Add-In Express - do not modify.

        #region Component Designer generated code

        public override System.ComponentModel.IContainer GetContainer()
        {
            // The container is created on the first call only; later calls return that same
            // instance.
            if (components == null)
                components = new System.ComponentModel.Container();
            return components;
        }
        #region Add-In Express automatic code

        /// <summary>
        /// Called by COM registration; it hands the type to the Add-In Express registration
        /// routine.
        /// </summary>
        [ComRegisterFunction()]
        public static void AddinRegister(Type t)
        { ADXRegister(t); }

        /// <summary>
        /// The unregistration counterpart of AddinRegister, handing the type to ADXUnregister.
        /// </summary>
        [ComUnregisterFunction()]
        public static void AddinUnregister(Type t)
        { ADXUnregister(t); }

        public override void UninstallControls()
        { base.UninstallControls(); }
        #endregion

        #endregion

        #endregion

        #region My Add-in Code

        /// <summary>
        /// The as cast yields null when the running module instance is not of this type.
        /// </summary>
        public static AddinModule CurrentInstance => ADXAddinModule.CurrentInstance as AddinModule;

        /// <summary>
        /// Null when the host application is not an Outlook application object, because the cast
        /// uses as.
        /// </summary>
        public Microsoft.Office.Interop.Outlook._Application OutlookApp => HostApplication as Microsoft.Office.Interop.Outlook._Application;
        /// <summary>
        /// Set by CheckIsCrmLicensed; initialize uses it to decide whether to sync and whether the
        /// side panel setting must be turned off.
        /// </summary>
        public bool IsCrmUser { get; set; }

        /// <summary>
        /// Startup sequence. The order matters: the license check resets control visibility, so the
        /// server-version check that hides side-panel buttons must come after it or its hiding
        /// would be undone. Any exception not caught by an inner block ends startup through the
        /// outer catch, which shows the error form and skips all later steps, including sync.
        /// </summary>
        private void AddinModule_AddinInitialize(object sender, EventArgs e)
        {
            // On host major version 14 or later, the context menu command bar has its UseForRibbon
            // flag turned off; older hosts leave it as designed.
            if (HostMajorVersion >= 14) 
            { 
                ((ADXCommandBar)IxtafenContextMenu).UseForRibbon = false; 
            }

            try
            {
                // Rebuilds settings from the registry key through the property setter, replacing
                // any instance the lazy getter may already have made.
                settings = new Settings(addinRegistryKey);
                // Until setup is complete, only the settings form appears, with no message; no
                // client is built and no license check, job run or sync happens on this start.
                if (!settings.SettingsSetup)
                {
                    ShowSettingsForm(string.Empty);
                    return;
                }

                //populate apiClient
                apiClient = new ApiClient { 
                    Username = settings.Username, 
                    Password = settings.Password, 
                    Url = settings.Url, 
                    ProxyAddress = settings.ProxyAddress,
                    UseSaml = settings.UseSaml
                };

                //check database for saml on/off
                var urlIsSaml = false;
                try
                {
                    // Asks the site whether SAML is on; this reply overrides the saved choice in
                    // the two blocks below.
                    urlIsSaml = apiClient.IsSamlSite();
                }
                // When the site cannot be asked, the saved choice stays.
                catch (Exception) { urlIsSaml = settings.UseSaml; }

                //db says not on, so need to switch saml off even if it is on.
                if (settings.UseSaml && !urlIsSaml)
                {
                    // Saved SAML is on but the site says off: SAML is switched off in both
                    // settings and client, and the saved password is marked as needing change.
                    // That flag makes the license, version and sync steps skip their API calls.
                    // Saving keeps the change for later starts.
                    settings.UseSaml = false;
                    apiClient.UseSaml = false;
                    
                    settings.MustChangeSavedPassword = true;
                    settings.Save();
                }

                //db says saml on, but local is off, so switch saml on
                if (!settings.UseSaml && !string.IsNullOrEmpty(settings.Url) && urlIsSaml)
                {
                    // Site says SAML is on but the saved choice is off, and a URL exists: SAML is
                    // switched on in settings and client, both passwords are cleared, and the
                    // change-password flag is cleared so the later API steps still run.
                    settings.UseSaml = true;
                    apiClient.UseSaml = true;

                    settings.MustChangeSavedPassword = false;
                    settings.Password = "";
                    apiClient.Password = "";
                    settings.Save();
                }


                // Sets IsCrmUser and the visibility of every command control before anything else
                // talks to the API.
                CheckIsCrmLicensed();

                // When a SAML login has failed, startup stops here: no version check, job run or
                // sync.
                if (AppGlobal.SamlLoginFailed)
                    return;

                // Skipped while a password change is pending, since the version call would use the
                // stale password.
                if (!settings.MustChangeSavedPassword)
                {
                    try
                    {
                        var crmVersionString = apiClient.GetCrmVersion();
                        // The major and minor parts come from the first two dot-separated fields.
                        // For "16.2.5", version1 is 16 and version2 is 2, so 16 with 2 below 3
                        // hides the side-panel buttons; "16.3" or "17.0" leaves them. A string
                        // with no dot makes the index throw, and the empty catch leaves the
                        // buttons as the license check set them.
                        var version1 = Convert.ToInt32(crmVersionString.Split('.')[0]);
                        var version2 = Convert.ToInt32(crmVersionString.Split('.')[1]);
                        if (version1 < 16 || (version1 == 16 && version2 < 3))
                        {
                            ribbtnShowHideSidePanel.Visible = false;
                            HomeShowHideRibbonButton.Visible = false;
                            adxRibbonButton_MainSidePanel.Visible = false;
                            // For an unlicensed user with the side panel on, the saved setting is
                            // switched off and saved.
                            if (!this.IsCrmUser && this.settings.showSidePanel)
                            {
                                this.settings.showSidePanel = false;
                                this.settings.Save();
                            }
                        }
                    }
                    catch (Exception) { }
                }

                // If an item window is open at startup, its mail subject may carry a job request
                // that the add-in must carry out.
                var activeInspector = OutlookApp.ActiveInspector();
                if (OutlookApp.ActiveInspector() != null)
                {
                    var item = activeInspector.CurrentItem;
                    if (item is MailItem)
                    {
                        var mail = (MailItem)item;
                        if (!string.IsNullOrEmpty(mail.Subject))
                        {
                            // Six subject prefixes, each followed by the separator, mark a job
                            // request; any other subject is left alone.
                            if (mail.Subject.StartsWith("IxtafenEmailTemplateRun|||^^^|||") || mail.Subject.StartsWith("IxtafenOpenInOutlook|||^^^|||") || mail.Subject.StartsWith("IxtafenAddToOutlookCalendar|||^^^|||") || mail.Subject.StartsWith("IxtafenMailMergeBcc|||^^^|||") || mail.Subject.StartsWith("IxtafenAddTaskToOutlook|||^^^|||") || mail.Subject.StartsWith("IxtafenMergeDocument|||^^^|||"))
                            {
                                // The job id is the text after the first separator. For example,
                                // "IxtafenOpenInOutlook|||^^^|||abc" gives "abc". A prefix with
                                // nothing after it still yields an empty second element, so the id
                                // can be empty.
                                var jobId = mail.Subject.Split(new[] { "|||^^^|||" }, StringSplitOptions.None)[1];
                                // This list leaves out IxtafenEmailTemplateRun, so that prefix
                                // falls through to the else branch and runs without the job-id
                                // existence check.
                                if (mail.Subject.StartsWith("IxtafenOpenInOutlook") || mail.Subject.StartsWith("IxtafenAddToOutlookCalendar") || mail.Subject.StartsWith("IxtafenMailMergeBcc") || mail.Subject.StartsWith("IxtafenMergeDocument") || mail.Subject.StartsWith("IxtafenAddTaskToOutlook"))
                                {
                                    // The model is built from the job id. An unknown id throws
                                    // here, and the outer catch shows the message in the error
                                    // form and ends startup.
                                    var emailTemplateRun = new ZennoRel.Models.EmailTemplateRun(this, apiClient, jobId);
                                    if (!emailTemplateRun.JobGuidExists)
                                    {
                                        throw new Exception($"Job Id not found.{Environment.NewLine}Please make sure your Outlook Addin Settings are pointed to correct site.");
                                    }
                                    // The prefix picks the action; OpenInOutlook and MailMergeBcc
                                    // receive the mail itself.
                                    if (mail.Subject.StartsWith("IxtafenOpenInOutlook"))
                                    { 
                                        emailTemplateRun.OpenInOutlook(mail);
                                    }
                                    else if (mail.Subject.StartsWith("IxtafenAddToOutlookCalendar"))
                                    {
                                        // The body and subject are replaced with a notice before
                                        // the call, so the open window shows that work is in
                                        // progress while the calendar item is made.
                                        mail.HTMLBody = "<html><head><title></title></head><body>Calendar item is being created.  Please do not close until item is created.</body></html>";
                                        mail.Subject = "Ixtafen Add to Outlook";
                                        emailTemplateRun.AddToOutlookCalendar();
                                    }
                                    else if (mail.Subject.StartsWith("IxtafenAddTaskToOutlook"))
                                    {
                                        // Same notice pattern as the calendar branch, for task
                                        // creation.
                                        mail.HTMLBody = "<html><head><title></title></head><body>Task is being created.  Please do not close until task is created.</body></html>";
                                        mail.Subject = "Ixtafen Add to Tasks";
                                        emailTemplateRun.AddTaskToOutlook();
                                    }
                                    else if (mail.Subject.StartsWith("IxtafenMergeDocument"))
                                    {
                                        // Same notice pattern, for the merge document.
                                        mail.HTMLBody = "<html><head><title></title></head><body>Merge document is being created.  Please do not close until document is created.</body></html>";
                                        mail.Subject = "Ixtafen Merge Document";
                                        emailTemplateRun.MergeDocument();
                                    }
                                    else
                                    {
                                        // The only prefix still unmatched at this point is
                                        // IxtafenMailMergeBcc.
                                        emailTemplateRun.MailMergeBcc(mail);
                                    }
                                    // Ends initialize after the job, so no sync runs on this
                                    // start.
                                    return;
                                }
                                else
                                {
                                    mail.HTMLBody = "<html><head><title></title></head><body>Email Templates are being sent.  Please do not close until confirmation message is displayed.</body></html>";
                                    mail.Subject = "Ixtafen Email Template Run";
                                    // Unlike the other jobs, control continues after this call to
                                    // the license gate and sync steps below.
                                    EmailTemplateRun(jobId);
                                }
                            }
                        }
                    }
                }
                // Sync is reached only by licensed users who were not handled by an earlier
                // return.
                if (!IsCrmUser)
                {
                    // Do not attempt start syncing if not a licensed user
                    return;
                }
                try
                {
                    bool bValid = false;
                    // Folder entry ids are resolved through the MAPI namespace.
                    NameSpace outlookNs = OutlookApp.GetNamespace("MAPI");
                    // An empty saved entry id leaves ContactsFolder unchanged. A failure in
                    // GetFolderFromID itself escapes to the catch at the end of the sync block,
                    // not the small catch below.
                    if (settings.SyncContactsEntryId != string.Empty)
                    {
                        MAPIFolder folder = outlookNs.GetFolderFromID(settings.SyncContactsEntryId, System.Type.Missing);
                        if (folder != null)
                        {
                            ContactsFolder = folder;
                            try
                            {
                                // Reading Name is a probe: an unreachable folder throws here, and
                                // the catch clears the field. A path containing "deleted items",
                                // compared in lower case, is rejected the same way by throwing.
                                string err = ContactsFolder.Name;
                                string folderName = ContactsFolder.FolderPath.ToLower();
                                if (folderName.Contains("deleted items"))
                                {
                                    throw new Exception();
                                }
                                // Any one folder passing its checks is enough for sync to run.
                                bValid = true;
                            }
                            catch (Exception)
                            {
                                ContactsFolder = null;
                            }
                        }
                    }
                    // Same resolve-and-probe sequence for the appointments folder; failure clears
                    // AppointmentsFolder only.
                    if (settings.SyncAppointmentsEntryId != string.Empty)
                    {
                        MAPIFolder folder = outlookNs.GetFolderFromID(settings.SyncAppointmentsEntryId, System.Type.Missing);
                        if (folder != null)
                        {
                            AppointmentsFolder = folder;
                            try
                            {
                                string err = AppointmentsFolder.Name;
                                string folderName = AppointmentsFolder.FolderPath.ToLower();
                                if (folderName.Contains("deleted items"))
                                {
                                    throw new Exception();
                                }
                                bValid = true;
                            }
                            catch (Exception)
                            {
                                AppointmentsFolder = null;
                            }
                        }
                    }
                    // Same sequence for the tasks folder; failure clears TasksFolder only.
                    if (settings.SyncTasksEntryId != string.Empty)
                    {
                        MAPIFolder folder = outlookNs.GetFolderFromID(settings.SyncTasksEntryId, System.Type.Missing);
                        if (folder != null)
                        {
                            TasksFolder = folder;
                            try
                            {
                                string err = TasksFolder.Name;
                                string folderName = TasksFolder.FolderPath.ToLower();
                                if (folderName.Contains("deleted items"))
                                {
                                    throw new Exception();
                                }
                                bValid = true;
                            }
                            catch (Exception)
                            {
                                TasksFolder = null;
                            }
                        }
                    }
                    // Sync runs only if at least one folder passed. Folders that failed are passed
                    // to SyncNow as null.
                    if (bValid)
                    {
                        if (!settings.MustChangeSavedPassword)
                        {
                            // Reads the two-way flags before SyncNow uses them.
                            GetSyncDirection();
                            // Null means no sync has ever been stamped, so the first branch syncs
                            // at once.
                            var LastRunTime = settings.GetLastSyncDateTimeTicks();
                            if (LastRunTime == null)
                            {
                                SyncNow(ContactsFolder, AppointmentsFolder, TasksFolder, ContactTwoWay, AppointmentTasksTwoWay, false); settings.SetLastSyncDateTimeTicks();
                            }
                            else
                            {
                                // The stored value is a tick count. If the last run was 30 hours
                                // ago, it is earlier than now minus 24 hours, so sync runs and the
                                // stamp is renewed; at 10 hours nothing happens. The stamp is
                                // written only after SyncNow returns, so a throwing sync is
                                // retried on the next start.
                                if (new DateTime(Convert.ToInt64(LastRunTime)) < DateTime.Now.AddHours(-24))
                                { SyncNow(ContactsFolder, AppointmentsFolder, TasksFolder, ContactTwoWay, AppointmentTasksTwoWay, false); settings.SetLastSyncDateTimeTicks(); }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A message containing "password invalid" or "password expired"
                    // (case-insensitive) leads to the settings form only if that alert has not
                    // been shown yet; otherwise, and for every other error, the error form is
                    // shown.
                    if ((ex.Message.ToLower().Contains("password invalid") || ex.Message.ToLower().Contains("password expired")) && !settings.ShownPasswordChangeAlert)
                    {
                        settings.SetMustChangeSavedPassword(true);
                        ShowSettingsForm("Your password doesn't match your current IxtafenCRM password.  Please update your password.");
                    }
                    else
                    {
                        ShowErrorForm(ex);
                    }
                }
            }
            catch (Exception ex)
            {
                // Catches everything from settings load through the job run, including the
                // unknown-job-id exception.
                ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Decides IsCrmUser and the visibility of all command controls. While a password change is
        /// pending, no call is made and enableButtons stays true, so the controls are shown and
        /// IsCrmUser ends true. Any failure other than the first password alert also leaves
        /// enableButtons true after the error form.
        /// </summary>
        public void CheckIsCrmLicensed()
        {
            IsCrmUser = false;
            bool enableButtons = true;
            if (!settings.MustChangeSavedPassword)
            {
                try
                {
                    if (!apiClient.GetIsCrmUser())
                    {
                        // Hide buttons if not a licensed user
                        enableButtons = false;
                    }
                }
                catch (Exception ex)
                {
                    // On the first password alert, the flag is set and the method returns early,
                    // leaving IsCrmUser false and every control's visibility unchanged. Once the
                    // alert has been shown, the error falls through to the error form.
                    if (ex.Message.ToLower().Contains("password invalid") || ex.Message.ToLower().Contains("password expired"))
                    {
                        if (!settings.ShownPasswordChangeAlert)
                        {
                            settings.SetMustChangeSavedPassword(true);
                            ShowSettingsForm("Your password doesn't match your current IxtafenCRM password.  Please update your password.");
                            return;
                        }
                    }
                    ShowErrorForm(ex);
                }
            }

            // Every command bar, ribbon group and button gets the same value. This also re-shows
            // the side-panel buttons, which the caller may hide again afterwards.
            IxtafenCRMEmailCommandBar.Visible = enableButtons;
            btnSendAndAdd.Visible = enableButtons;

            adxRibbonGroup1.Visible = enableButtons;
            ribbtnSendAndAddEmail.Visible = enableButtons;
            adxRibbonGroup2.Visible = enableButtons;
            ribbtnAddEmail.Visible = enableButtons;
            adxRibbonGroup3.Visible = enableButtons;
            ribbtnAddAppointment.Visible = enableButtons;
            adxRibbonGroup4.Visible = enableButtons;
            ribbtnAddTask.Visible = enableButtons;
            ribbtnShowHideSidePanel.Visible = enableButtons;
            HomeShowHideRibbonButton.Visible = enableButtons;
            adxRibbonButton_MainSidePanel.Visible = enableButtons;
            adxRibbonGroup5.Visible = enableButtons;
            ribbtnAddContact.Visible = enableButtons;

            IxtafenCommandBarButton.Visible = enableButtons;
            IxtafenContextMenu.Visible = enableButtons;
            IxtafenRibbonButton.Visible = enableButtons;

            adxRibbonGroup6.Visible = enableButtons;
            HomeEmailRibbonButton.Visible = enableButtons;
            adxRibbonGroup7.Visible = enableButtons;
            HomeCalendarRibbonButton.Visible = enableButtons;
            adxRibbonGroup8.Visible = enableButtons;
            HomeTaskRibbonButton.Visible = enableButtons;
            adxRibbonGroup9.Visible = enableButtons;
            HomeContactRibbonButton.Visible = enableButtons;
            adxRibbonGroup10.Visible = enableButtons;
            AppointmentRibbonButton.Visible = enableButtons;
            adxRibbonGroup11.Visible = enableButtons;
            RecurringAppointmentRibbonButton.Visible = enableButtons;
            adxRibbonButton_MainAdd.Visible = enableButtons;


            // IsCrmUser mirrors the visibility just applied.
            IsCrmUser = enableButtons;


            // Keeps the saved side-panel setting off for users without a license.
            if (!this.IsCrmUser && this.settings.showSidePanel)
            {                    
                this.settings.showSidePanel = false;
                this.settings.Save();
            }
            
        }
        /// <summary>
        /// Reads the first row of the first table of global settings. With no rows, ContactTwoWay
        /// and AppointmentTasksTwoWay keep their current values.
        /// </summary>
        private void GetSyncDirection()
        {
            DataRowCollection drappts = apiClient.GetGlobalSettings().Tables[0].Rows;
            if (drappts.Count > 0)
            {
                ContactTwoWay = Convert.ToBoolean(drappts[0]["lTwoWay"]);
                AppointmentTasksTwoWay = Convert.ToBoolean(drappts[0]["lTwoWayAct"]);
            }
        }
        /// <summary>
        /// Returns the name of the folder with the given entry id, or an empty string if none
        /// matches. A match on a store's default calendar, contacts or tasks folder returns its
        /// name without calling SetFolder. A match found in the folder tree also stores the folder
        /// through SetFolder under the given type.
        /// </summary>
        public string GetFolderName(Common.FolderType type, string entryId)
        {
            NameSpace outlookNs = OutlookApp.GetNamespace("MAPI");

            string strReturn = string.Empty;

            // Stores is a one-based COM collection, so the loop runs from 1 through Count.
            for (int i = 1; i < (outlookNs.Stores.Count + 1); i++)
            {
                Store store = outlookNs.Stores[i];
                MAPIFolder calendarFolder = store.GetDefaultFolder(OlDefaultFolders.olFolderCalendar);
                MAPIFolder contactFolder = store.GetDefaultFolder(OlDefaultFolders.olFolderContacts);
                MAPIFolder taskFolder = store.GetDefaultFolder(OlDefaultFolders.olFolderTasks);
                if (calendarFolder.EntryID == entryId)
                {
                    return calendarFolder.Name;
                }
                if (contactFolder.EntryID == entryId)
                {
                    return contactFolder.Name;
                }
                if (taskFolder.EntryID == entryId)
                {
                    return taskFolder.Name;
                }
                // Each top-level folder under the store root is checked, then searched depth-first
                // through GetChildNodes.
                Folders folders = store.GetRootFolder().Folders;
                for (int j = 1; j < (folders.Count + 1); j++)
                {
                    MAPIFolder folder = folders[j];
                    if (folder.EntryID == entryId)
                    {
                        SetFolder(type, folder);
                        return folder.Name;
                    }
                    foreach (Folder child_folder in folder.Folders)
                    {
                        strReturn = GetChildNodes(type, child_folder, entryId);
                        if (strReturn != string.Empty)
                        {
                            return strReturn;
                        }
                    }
                    // A top-level folder is released only after its subtree was searched with no
                    // match.
                    if (folder != null) { Marshal.ReleaseComObject(folder); }
                }
            }
            return strReturn;
        }
        /// <summary>
        /// Depth-first search of one folder and its descendants. The folder itself is checked
        /// before its children, and the first match is stored through SetFolder and its name
        /// returned. An empty string means no match anywhere in this subtree.
        /// </summary>
        public string GetChildNodes(Common.FolderType type, MAPIFolder folder, string entryId)
        {
            string strReturn = string.Empty;

            MAPIFolder newFolder = folder.Items as MAPIFolder;
            if (folder.EntryID == entryId)
            {
                SetFolder(type, folder);
                return folder.Name;
            }
            foreach (Folder child_folder in folder.Folders)
            {
                strReturn = GetChildNodes(type, child_folder, entryId);

                if (strReturn != string.Empty)
                {
                    return strReturn;
                }
                // A child is released only after its subtree was searched without a match; a
                // matched folder stays referenced.
                if (child_folder != null) { Marshal.ReleaseComObject(child_folder); }
            }
            return strReturn;
        }
        /// <summary>
        /// Stores the folder in the field for the given type; any other type leaves all three
        /// fields unchanged.
        /// </summary>
        public void SetFolder(Common.FolderType type, MAPIFolder folder)
        {
            switch (type)
            {
                case FolderType.Contacts:
                    ContactsFolder = folder;
                    break;
                case FolderType.Appointments:
                    AppointmentsFolder = folder;
                    break;
                case FolderType.Tasks:
                    TasksFolder = folder;
                    break;
            }
        }
        /// <summary>
        /// The getter builds a Settings object from the registry key on first use, so handlers can
        /// read settings even if initialize stopped early.
        /// </summary>
        internal Settings settings
        {
            get
            {
                if (_settings == null) 
                    _settings = new Settings(addinRegistryKey);
                
                return _settings;
            }
            set { _settings = value; }
        }
        #endregion

        #region Commands

        #region Email

        /// <summary>
        /// Context-menu handler. It shares the pattern of the other menu handlers: check Outlook
        /// with false, stop on a pending password change, then send a multi-selection to the bulk
        /// add and a single item to the single add.
        /// </summary>
        private void btnMenuAddToIxtafenCRM_OnClick(object sender)
        {
            if (!ValidateOutlook(false)) { return; }
            if (settings.MustChangeSavedPassword)
            {
                ShowSettingsForm("Your password doesn't match your current IxtafenCRM password.  Please update your password.");
                return;
            }
            // More than one selected item in the active explorer goes to the bulk path.
            if(OutlookApp.ActiveExplorer().Selection.Count > 1)
            {
                AddMultipleItemsToIxtafen();
                return;
            }
            AddSingleItemToIxtafen(false,false);
        }

        /// <summary>
        /// Same checks and routing as the context-menu handler.
        /// </summary>
        private void btnCommandBarAddToIxtafenCRM_OnClick(object sender)
        {
            if (!ValidateOutlook(false)) { return; }
            if (settings.MustChangeSavedPassword)
            {
                ShowSettingsForm("Your password doesn't match your current IxtafenCRM password.  Please update your password.");
                return;
            }
            if (OutlookApp.ActiveExplorer().Selection.Count > 1)
            {
                AddMultipleItemsToIxtafen();
                return;
            }
            AddSingleItemToIxtafen(false,false);
        }

        /// <summary>
        /// Opens the settings form with no message.
        /// </summary>
        private void btnSettings_OnClick(object sender)
        {
            ShowSettingsForm(string.Empty);
        }

        /// <summary>
        /// The About form is shown modally and disposed after it closes; any failure goes to the
        /// error form.
        /// </summary>
        private void btnAbout_OnClick(object sender)
        {
            try
            {
                AboutForm frm = new AboutForm();
                frm.ShowDialog();
                frm.Dispose();
            }
            catch (Exception ex)
            {
                ShowErrorForm(ex);
            }
        }

        /// <summary>
        /// Checks Outlook with true and then calls AddSingleItemToIxtafen(true, true), the same
        /// arguments as the ribbon send-and-add button.
        /// </summary>
        private void btnSendAndAdd_OnClick(object sender)
        {
            if (!ValidateOutlook(true)) { return; }
            if (settings.MustChangeSavedPassword)
            {
                ShowSettingsForm("Your password doesn't match your current IxtafenCRM password.  Please update your password.");
                return;
            }
            AddSingleItemToIxtafen(true, true);
        }

       

        /// <summary>
        /// Ribbon counterpart of btnSendAndAdd_OnClick, with the same checks and arguments.
        /// </summary>
        private void ribbtnSendAndAddEmail_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            if (!ValidateOutlook(true)) { return; }
            if (settings.MustChangeSavedPassword)
            {
                ShowSettingsForm("Your password doesn't match your current IxtafenCRM password.  Please update your password.");
                return;
            }
            AddSingleItemToIxtafen(true, true);
        }

        /// <summary>
        /// Same checks, but passes false as the second argument, like the task and contact buttons.
        /// </summary>
        private void ribbtnAddEmail_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            if (!ValidateOutlook(true)) { return; }
            if (settings.MustChangeSavedPassword)
            {
                ShowSettingsForm("Your password doesn't match your current IxtafenCRM password.  Please update your password.");
                return;
            }
            AddSingleItemToIxtafen(true,false);
        }

        #endregion

        #region Calendar

        private void ribbtnAddAppointment_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            if (!ValidateOutlook(true)) { return; }
            if (settings.MustChangeSavedPassword)
            {
                ShowSettingsForm("Your password doesn't match your current IxtafenCRM password.  Please update your password.");
                return;
            }
            // The button caption picks the second argument. Only the exact caption "Add to
            // IxtafenCRM" passes false.
            if (ribbtnAddAppointment.Caption == "Add to IxtafenCRM")
            {
                AddSingleItemToIxtafen(true, false);
            }
            else
            {
                AddSingleItemToIxtafen(true, true);
            }

        }

        #endregion

        #region Task

        /// <summary>
        /// Same checks and arguments as the ribbon add-email button.
        /// </summary>
        private void ribbtnAddTask_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            if (!ValidateOutlook(true)) { return; }
            if (settings.MustChangeSavedPassword)
            {
                ShowSettingsForm("Your password doesn't match your current IxtafenCRM password.  Please update your password.");
                return;
            }
            AddSingleItemToIxtafen(true, false);
        }

        #endregion

        #region Contact

        /// <summary>
        /// Same checks and arguments as the ribbon add-email button.
        /// </summary>
        private void ribbtnAddContact_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            if (!ValidateOutlook(true)) { return; }
            if (settings.MustChangeSavedPassword)
            {
                ShowSettingsForm("Your password doesn't match your current IxtafenCRM password.  Please update your password.");
                return;
            }
            AddSingleItemToIxtafen(true, false);
        }

        #endregion

        #region Menu Commands

        /// <summary>
        /// Ribbon version of the context-menu handler, with the same checks and selection-based
        /// routing.
        /// </summary>
        private void IxtafenRibbonButton_OnClick(object sender, IRibbonControl control, bool pressed)
        {
            if (!ValidateOutlook(false)) { return; }
            if (settings.MustChangeSavedPassword)
            {
                ShowSettingsForm("Your password doesn't match your current IxtafenCRM password.  Please update your password.");
                return;
            }
            if (OutlookApp.ActiveExplorer().Selection.Count > 1)
            {
                AddMultipleItemsToIxtafen();
                return;
            }
            AddSingleItemToIxtafen(false, false);
        }

        /// <summary>
        /// Command bar version of the same routing: more than one selected item goes to the bulk
        /// add, otherwise a single add with both arguments false.
        /// </summary>
        private void IxtafenCommandBarButton_Click(object sender)
        {
            if (!ValidateOutlook(false)) { return; }
            if (settings.MustChangeSavedPassword)
            {
                ShowSettingsForm("Your password doesn't match your current IxtafenCRM password.  Please update your password.");
                return;
            }
            if (OutlookApp.ActiveExplorer().Selection.Count > 1)
            {
                AddMultipleItemsToIxtafen();
                return;
            }
            AddSingleItemToIxtafen(false, false);
        }

        #endregion

        #endregion

        
    }
}
