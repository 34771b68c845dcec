/*
 * Lets the user edit the add-in's sign-in, display and sync settings, which live in
 * ParentApplication.settings. Load copies each stored value into a control and turns the three
 * saved folder entry ids into folder names; the browse buttons replace those ids in fields that
 * only SaveSettings writes back. Save and Sync Now both go through SaveSettings. It validates the
 * URL, asks the site whether it uses SAML, persists everything, and swaps in a new ApiClient, so
 * any CRM call made after it uses the new values. Sync Now then checks the licence, opens the
 * chosen Outlook folders by id, reads the sync directions from the CRM and runs the sync.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using ZennoRel.Common;
using ZennoRel.Models;

namespace ZennoRel.Forms
{
    public partial class SettingsForm : Form
    {
        /// <summary>
        /// Must be assigned before the form is shown, because Load reads the settings from it.
        /// Save, Sync Now and the browse buttons call back into it for folder dialogs, errors, the
        /// API client and the sync.
        /// </summary>
        internal AddinModule ParentApplication { get; set; }

        /// <summary>
        /// Shown at the top of the form, e.g. when the saved password no longer works; empty on a
        /// normal open.
        /// </summary>
        public string ErrorMessage
        {
            get { return lblErrorMessage.Text; }
            set
            {
                // A null or empty value hides the label, so the form shows no empty error area.
                lblErrorMessage.Text = value ?? string.Empty;
                lblErrorMessage.Visible = !string.IsNullOrEmpty(value);
            }
        }

        // The folders are chosen through BrowseFoldersForm; only their entry ids are saved.
        private string contactsEntryId = string.Empty;
        private string appointmentsEntryId = string.Empty;
        private string tasksEntryId = string.Empty;

        public SettingsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Controls are filled in order. If anything throws, the error form appears and the
        /// controls not yet reached keep their designer defaults.
        /// </summary>
        private void SettingsForm_Load(object sender, EventArgs e)
        {
            try
            {
                Settings settings = ParentApplication.settings;

                txtUsername.Text = settings.Username;
                txtPassword.Text = settings.Password;
                txtUrl.Text = settings.Url;
                txtProxyAddress.Text = settings.ProxyAddress;
                chkUseSaml.Checked = settings.UseSaml;
                chkShowAddForm.Checked = settings.ShowAddForm;
                chkShowDetailForm.Checked = settings.ShowDetailForm;
                chkAddAttachments.Checked = settings.AddAttachments;
                chkCheckSpelling.Checked = settings.CheckSpelling;
                chkEnableLogging.Checked = settings.EnableLogging;
                chkShowSidePanel.Checked = settings.showSidePanel;
                chkDisableCustomFields.Checked = settings.DisableCustomFields;

                chkSyncContacts.Checked = settings.SyncContacts;
                chkSyncAppointments.Checked = settings.SyncAppointments;
                chkSyncTasks.Checked = settings.SyncTasks;
                // Null ids are turned into empty strings, because GetFolderName and the Sync Now
                // checks test for string.Empty rather than null.
                contactsEntryId = settings.SyncContactsEntryId ?? string.Empty;
                appointmentsEntryId = settings.SyncAppointmentsEntryId ?? string.Empty;
                tasksEntryId = settings.SyncTasksEntryId ?? string.Empty;
                txtSyncContactsFolder.Text = GetFolderName(FolderType.Contacts, contactsEntryId);
                txtSyncAppointmentsFolder.Text = GetFolderName(FolderType.Appointments, appointmentsEntryId);
                txtSyncTasksFolder.Text = GetFolderName(FolderType.Tasks, tasksEntryId);
            }
            catch (System.Exception ex)
            {
                ParentApplication.ShowErrorForm(ex);
            }
        }

        private string GetFolderName(FolderType type, string entryId)
        {
            // An empty id means no folder was ever chosen, so the module is not asked at all.
            if (string.IsNullOrEmpty(entryId)) { return string.Empty; }

            // A folder that was deleted or whose store is gone simply shows no name.
            try
            {
                return ParentApplication.GetFolderName(type, entryId);
            }
            catch (System.Exception)
            {
                return string.Empty;
            }
        }

        private void chkUseSaml_CheckedChanged(object sender, EventArgs e)
        {
            // A SAML user signs in through the company's identity provider, so no password is kept.
            txtPassword.Enabled = !chkUseSaml.Checked;
        }

        #region Folders

        private void btnBrowseContacts_Click(object sender, EventArgs e)
        {
            // A null result leaves both the stored id and the shown name unchanged. Nothing is
            // persisted until SaveSettings runs.
            FolderModel folder = ParentApplication.ShowBrowseFoldersForm(contactsEntryId, FolderType.Contacts);
            if (folder != null)
            {
                contactsEntryId = folder.EntryId;
                txtSyncContactsFolder.Text = folder.FolderName;
            }
        }

        private void btnBrowseAppointments_Click(object sender, EventArgs e)
        {
            FolderModel folder = ParentApplication.ShowBrowseFoldersForm(appointmentsEntryId, FolderType.Appointments);
            if (folder != null)
            {
                appointmentsEntryId = folder.EntryId;
                txtSyncAppointmentsFolder.Text = folder.FolderName;
            }
        }

        private void btnBrowseTasks_Click(object sender, EventArgs e)
        {
            FolderModel folder = ParentApplication.ShowBrowseFoldersForm(tasksEntryId, FolderType.Tasks);
            if (folder != null)
            {
                tasksEntryId = folder.EntryId;
                txtSyncTasksFolder.Text = folder.FolderName;
            }
        }

        #endregion

        /// <summary>
        /// Checks the typed URL with Settings.CheckUrl, which adds the trailing slash. An empty URL
        /// is refused here too, because CheckUrl turns it into "/".
        /// </summary>
        private bool CheckUrl(out string url)
        {
            // The out value must be set on every path. On refusal the caller gets an empty string
            // and must stop.
            url = string.Empty;
            string typedUrl = txtUrl.Text.Trim();

            if (typedUrl == string.Empty || !Settings.CheckUrl(typedUrl, out url) ||
                !(url.ToLower().StartsWith("http://") || url.ToLower().StartsWith("https://")))
            {
                new MessageBoxForm { Message = "Please enter a valid IxtafenCRM URL, e.g. https://crm.example.com/" }.ShowDialog();
                txtUrl.Focus();
                return false;
            }

            // The normalised URL is written back so the box shows exactly what will be saved or
            // tested.
            txtUrl.Text = url;
            return true;
        }

        private void btnTestConnection_Click(object sender, EventArgs e)
        {
            if (!CheckUrl(out string url)) { return; }

            string message;
            Cursor = Cursors.WaitCursor;
            try
            {
                // For the test only, the username is upper-cased and the proxy lower-cased.
                // SaveSettings stores both trimmed but keeps the case as typed.
                ApiClient.TestConnection(txtUsername.Text.Trim().ToUpper(), txtPassword.Text, url, txtProxyAddress.Text.Trim().ToLower());
                message = "Connection successful.";
            }
            catch (System.Exception ex)
            {
                // Any failure, whether network, credentials or URL, ends up as text in the same
                // dialog; nothing is rethrown.
                message = "Connection failed: " + ParentApplication.FormatErrorMessage(ex.Message);
            }
            finally
            {
                // Restoring the cursor in finally means it comes back before the dialog opens,
                // whether or not the test threw.
                Cursor = Cursors.Default;
            }

            new MessageBoxForm { Message = message }.ShowDialog();
        }

        /// <summary>
        /// Saves the form to the registry through Settings, clears the stale-password flag and gives
        /// the module a fresh API client. Returns false when the URL is refused.
        /// </summary>
        private bool SaveSettings()
        {
            // A refused URL returns before any setting is touched, so nothing is half-saved.
            if (!CheckUrl(out string url)) { return false; }

            string proxyAddress = txtProxyAddress.Text.Trim();

            // VerifyUrl asks the site with Windows credentials; where that cannot run, the site is
            // taken as not SAML and the check box decides.
            bool urlIsSaml = false;
            try
            {
                // Any exception here is swallowed, which leaves urlIsSaml false.
                urlIsSaml = ApiClient.VerifyUrl(url, proxyAddress);
            }
            catch (System.Exception) { }
            // SAML can only be switched on here, never off. Example: the site reports false and
            // the box is checked, so useSaml is true. The site reports true and the box is
            // unchecked, so the box gets checked.
            bool useSaml = urlIsSaml || chkUseSaml.Checked;
            chkUseSaml.Checked = useSaml;

            Settings settings = ParentApplication.settings;
            settings.Username = txtUsername.Text.Trim();
            // A SAML login stores an empty password, even if the box still shows text.
            settings.Password = useSaml ? string.Empty : txtPassword.Text;
            settings.Url = url;
            settings.ProxyAddress = proxyAddress;
            settings.UseSaml = useSaml;
            settings.ShowAddForm = chkShowAddForm.Checked;
            settings.ShowDetailForm = chkShowDetailForm.Checked;
            settings.AddAttachments = chkAddAttachments.Checked;
            settings.CheckSpelling = chkCheckSpelling.Checked;
            settings.EnableLogging = chkEnableLogging.Checked;
            settings.showSidePanel = chkShowSidePanel.Checked;
            settings.DisableCustomFields = chkDisableCustomFields.Checked;
            settings.SyncContacts = chkSyncContacts.Checked;
            settings.SyncContactsEntryId = contactsEntryId;
            settings.SyncAppointments = chkSyncAppointments.Checked;
            settings.SyncAppointmentsEntryId = appointmentsEntryId;
            settings.SyncTasks = chkSyncTasks.Checked;
            settings.SyncTasksEntryId = tasksEntryId;
            settings.SetMustChangeSavedPassword(false);
            settings.Save();

            // The client is replaced rather than updated, so later calls on ParentApplication use
            // the saved values. These include CheckIsCrmLicensed in Save and GetGlobalSettings in
            // Sync Now.
            ParentApplication.apiClient = new ApiClient
            {
                Username = settings.Username,
                Password = settings.Password,
                Url = settings.Url,
                ProxyAddress = settings.ProxyAddress,
                UseSaml = settings.UseSaml
            };

            return true;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                // A refused URL keeps the form open; the finally block still restores the cursor.
                if (!SaveSettings()) { return; }

                // On a SAML site the first call to the CRM signs the user in (AuthenticateWithToken).
                ParentApplication.CheckIsCrmLicensed();
                // OK is set only after both the save and the licence check succeed. An exception
                // from either leaves the form open and shows the error form.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (System.Exception ex)
            {
                ParentApplication.ShowErrorForm(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void btnSyncNow_Click(object sender, EventArgs e)
        {
            try
            {
                // The sync runs with what the form shows, so it is saved first.
                if (!SaveSettings()) { return; }

                // By this point the settings are already saved, even when the user turns out not
                // to be licensed.
                if (!ParentApplication.IsCrmUser)
                {
                    new MessageBoxForm { Message = "Syncing is available to licensed IxtafenCRM users only." }.ShowDialog();
                    return;
                }

                NameSpace outlookNs = ParentApplication.OutlookApp.GetNamespace("MAPI");
                // A folder is opened only when its box is checked and an id was chosen; otherwise
                // null is passed on. If GetFolderFromID throws for an id that no longer resolves,
                // the catch below shows the error form.
                MAPIFolder contactsFolder = chkSyncContacts.Checked && contactsEntryId != string.Empty ?
                    outlookNs.GetFolderFromID(contactsEntryId, Type.Missing) : null;
                MAPIFolder appointmentsFolder = chkSyncAppointments.Checked && appointmentsEntryId != string.Empty ?
                    outlookNs.GetFolderFromID(appointmentsEntryId, Type.Missing) : null;
                MAPIFolder tasksFolder = chkSyncTasks.Checked && tasksEntryId != string.Empty ?
                    outlookNs.GetFolderFromID(tasksEntryId, Type.Missing) : null;

                // With all three folders null there is nothing to sync, so the user is told and
                // SyncNow is not called.
                if (contactsFolder == null && appointmentsFolder == null && tasksFolder == null)
                {
                    new MessageBoxForm { Message = "Please choose at least one folder to sync." }.ShowDialog();
                    return;
                }

                // The sync directions are the CRM's global settings (p_config).
                bool contactTwoWay = false;
                bool appointmentTasksTwoWay = false;
                // Only the first row of the first table is read. An empty table leaves both flags
                // false, and a DBNull value makes Convert.ToBoolean throw into the catch below.
                DataRowCollection rows = ParentApplication.apiClient.GetGlobalSettings().Tables[0].Rows;
                if (rows.Count > 0)
                {
                    contactTwoWay = Convert.ToBoolean(rows[0]["lTwoWay"]);
                    appointmentTasksTwoWay = Convert.ToBoolean(rows[0]["lTwoWayAct"]);
                }

                ParentApplication.SyncNow(contactsFolder, appointmentsFolder, tasksFolder, contactTwoWay, appointmentTasksTwoWay, showDialogs: true);
                // The sync time is stamped only when SyncNow returns without throwing.
                ParentApplication.settings.SetLastSyncDateTimeTicks();
            }
            catch (System.Exception ex)
            {
                ParentApplication.ShowErrorForm(ex);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without writing the controls. Settings already saved by Sync Now stay saved.
            Close();
        }
    }
}
