/*
 * Keeps user connection and sync options and persists them as values under a subkey of the current
 * user's registry hive. Building the object with a subkey path loads every value at once through
 * GetSettings, and Save writes them back. A few helpers read or write single values, such as the
 * last sync ticks, the SAML session id and the password-change flags, without touching the rest.
 * Booleans are stored as their ToString text and parsed back with Convert.ToBoolean, with a fixed
 * default when a value is missing. The password passes through Encryption before it is written.
 */
using Microsoft.Win32;
using ZennoRel.Common;
using System;

namespace ZennoRel.Models
{
    public class Settings
    {
        /// <summary>
        /// Backing field for Username, holding the upper-cased form.
        /// </summary>
        private string _username;

        public string RegistrySubKey { get; set; }
        /// <summary>
        /// The setter upper-cases its input, so "abc" is held and later saved as "ABC". A null
        /// value cannot be assigned, because ToUpper is called on it.
        /// </summary>
        public string Username
        {
            get
            {
                return _username;
            }
            set
            {
                _username = value.ToUpper();
            }
        }
        public string Password { get; set; }
        public string Url { get; set; }
        public string ProxyAddress { get; set; }
        public bool UseSaml { get; set; }
        public bool ShowAddForm { get; set; }
        public bool ShowDetailForm { get; set; }
        public bool AddAttachments { get; set; }
        public bool CheckSpelling { get; set; }
        public bool EnableLogging { get; set; }
        public bool SyncContacts { get; set; }
        public string SyncContactsFolder { get; set; }
        public bool SyncAppointments { get; set; }
        public string SyncAppointmentsFolder { get; set; }
        public bool SyncTasks { get; set; }
        public string SyncTasksFolder { get; set; }
        public string SyncContactsEntryId { get; set; }
        public string SyncAppointmentsEntryId { get; set; }
        public string SyncTasksEntryId { get; set; }
        /// <summary>
        /// Filled only by GetLastSyncDateTimeTicks; GetSettings and Save leave it alone.
        /// </summary>
        public string LastSyncDateTime { get; set; }
        public bool MustChangeSavedPassword { get; set; }
        public bool ShownPasswordChangeAlert { get; set; }
        public bool showSidePanel { get; set; }
        /// <summary>
        /// True when a Username value already existed at load time, or once Save has run.
        /// </summary>
        public bool SettingsSetup { get; set; }
        public bool DisableCustomFields { get; set; }

        /// <summary>
        /// Loads all values from the subkey at once, so the object is populated as soon as it is
        /// built.
        /// </summary>
        public Settings(string registrySubKey)
        {
            RegistrySubKey = registrySubKey;
            GetSettings();
        }

        /// <summary>
        /// Leaves every property at its default, including null strings and a null RegistrySubKey,
        /// and reads nothing.
        /// </summary>
        public Settings()
        {
        }

        public void Save()
        {
            // CreateSubKey opens the key if it exists and creates it otherwise, so a first save
            // needs no prior setup.
            using var myKey = Registry.CurrentUser.CreateSubKey(RegistrySubKey);

            if (myKey == null) { return; }

            myKey.SetValue("Username", Username);
            // Only the encrypted form is kept, and the plain Password value is blanked on every
            // save.
            myKey.SetValue("EncPassword", Encryption.EncryptUtf8(Password));
            myKey.SetValue("Password", "");
            // URL and proxy are lower-cased before storage, and GetSettings lower-cases them again
            // on load.
            myKey.SetValue("URL", Url.ToLower());
            myKey.SetValue("ProxyAddress", ProxyAddress.ToLower());
            myKey.SetValue("useSaml", UseSaml.ToString());
            myKey.SetValue("showAddForms", ShowAddForm.ToString());
            myKey.SetValue("showDetailsForms", ShowDetailForm.ToString());
            myKey.SetValue("addAttachments", AddAttachments.ToString());
            myKey.SetValue("checkSpelling", CheckSpelling.ToString());
            myKey.SetValue("enableLogging", EnableLogging.ToString());
            myKey.SetValue("mustChangeSavedPassword", MustChangeSavedPassword.ToString());
            myKey.SetValue("shownPasswordChangeAlert", ShownPasswordChangeAlert.ToString());
            myKey.SetValue("showSidePanel", showSidePanel.ToString());
            myKey.SetValue("DisableCustomFields", DisableCustomFields.ToString());

            // A sync flag stays on only when its folder entry ID is known. With an empty ID and
            // the flag set, the flag is stored as false and the stored entry ID is left as it was.
            if (SyncContactsEntryId == string.Empty && SyncContacts == true)
            {
                myKey.SetValue("syncContacts", false);
            }
            else
            {
                myKey.SetValue("syncContacts", SyncContacts.ToString());
                myKey.SetValue("syncContactsEntryId", SyncContactsEntryId.ToString());
            }
            if (SyncAppointmentsEntryId == string.Empty && SyncAppointments == true)
            {
                myKey.SetValue("syncAppointments", false);
            }
            else
            {
                myKey.SetValue("syncAppointments", SyncAppointments.ToString());
                myKey.SetValue("syncAppointmentsEntryId", SyncAppointmentsEntryId.ToString());
            }
            if (SyncTasksEntryId == string.Empty && SyncTasks == true)
            {
                myKey.SetValue("syncTasks", false);
            }
            else
            {
                myKey.SetValue("syncTasks", SyncTasks.ToString());
                myKey.SetValue("syncTasksEntryId", SyncTasksEntryId.ToString());
            }

            // Marks the settings as set up. The Username value just written also makes the next
            // load report SettingsSetup as true.
            SettingsSetup = true;
        }

        private void GetSettings()
        {
            using var myKey = Registry.CurrentUser.CreateSubKey(RegistrySubKey);

            if (myKey == null) { return; }

            // A missing Username value means nothing was stored yet. Writing an empty Username
            // here makes the next load report SettingsSetup as true.
            SettingsSetup = myKey.GetValue("Username") == null ? false : true;
            if (!SettingsSetup)
                myKey.SetValue("Username", "");

            Username = myKey.GetValue("Username", string.Empty).ToString();
            Password = myKey.GetValue("EncPassword", string.Empty).ToString();

            // When no encrypted password exists, a plain Password value is read, stored again in
            // encrypted form, and its plain copy blanked. The in-memory Password ends up as the
            // plain text on both paths.
            if (Password == string.Empty)
            {
                Password = myKey.GetValue("Password", string.Empty).ToString();
                if (Password != string.Empty)
                {
                    myKey.SetValue("EncPassword", Encryption.EncryptUtf8(Password));
                    myKey.SetValue("Password", string.Empty);
                }
            }
            else
            {
                Password = Encryption.DecryptUtf8(Password);
            }

            Url = myKey.GetValue("URL", string.Empty).ToString().ToLower();
            ProxyAddress = myKey.GetValue("ProxyAddress", string.Empty).ToString().ToLower();

            // Each flag follows one pattern: a missing or empty value gives a fixed default,
            // otherwise the stored text ("True" or "False", any case) is parsed. Any other text
            // makes Convert.ToBoolean throw a FormatException.
            if (myKey.GetValue("useSaml", string.Empty).ToString() == string.Empty)
                UseSaml = false;
            else
            {
                UseSaml = Convert.ToBoolean(myKey.GetValue("useSaml", string.Empty).ToString());
                // The saved SAML session id is copied, lower-cased, into the shared
                // AppGlobal.SessionId only when a useSaml value exists, whatever that value is.
                if (myKey.GetValue("SamlSessionId", string.Empty).ToString() != string.Empty)
                    AppGlobal.SessionId = myKey.GetValue("SamlSessionId", string.Empty).ToString().ToLower();
            }
            if (myKey.GetValue("showAddForms", string.Empty).ToString() == string.Empty)
                ShowAddForm = false;
            else
                ShowAddForm = Convert.ToBoolean(myKey.GetValue("showAddForms", string.Empty).ToString());

            if (myKey.GetValue("showDetailsForms", string.Empty).ToString() == string.Empty)
                ShowDetailForm = false;
            else
                ShowDetailForm = Convert.ToBoolean(myKey.GetValue("showDetailsForms", string.Empty).ToString());

            // Unlike most flags, this one defaults to true when the value is missing.
            if (myKey.GetValue("addAttachments", string.Empty).ToString() == string.Empty)
                AddAttachments = true;
            else
                AddAttachments = Convert.ToBoolean(myKey.GetValue("addAttachments", string.Empty).ToString());

            if (myKey.GetValue("checkSpelling", string.Empty).ToString() == string.Empty)
                CheckSpelling = false;
            else
                CheckSpelling = Convert.ToBoolean(myKey.GetValue("checkSpelling", string.Empty).ToString());

            if (myKey.GetValue("enableLogging", string.Empty).ToString() == string.Empty)
                EnableLogging = false;
            else
                EnableLogging = Convert.ToBoolean(myKey.GetValue("enableLogging", string.Empty).ToString());

            if (myKey.GetValue("syncContacts", string.Empty).ToString() == string.Empty)
                SyncContacts = false;
            else
                SyncContacts = Convert.ToBoolean(myKey.GetValue("syncContacts", string.Empty).ToString());

            // Folder names are lower-cased on load, while the entry IDs read at the end are kept
            // exactly as stored.
            SyncContactsFolder = myKey.GetValue("syncContactsFolder", string.Empty).ToString().ToLower();

            if (myKey.GetValue("syncAppointments", string.Empty).ToString() == string.Empty)
                SyncAppointments = false;
            else
                SyncAppointments = Convert.ToBoolean(myKey.GetValue("syncAppointments", string.Empty).ToString());

            SyncAppointmentsFolder = myKey.GetValue("syncAppointmentsFolder", string.Empty).ToString().ToLower();

            if (myKey.GetValue("syncTasks", string.Empty).ToString() == string.Empty)
                SyncTasks = false;
            else
                SyncTasks = Convert.ToBoolean(myKey.GetValue("syncTasks", string.Empty).ToString());

            if (myKey.GetValue("mustChangeSavedPassword", string.Empty).ToString() == string.Empty)
                MustChangeSavedPassword = false;
            else
                MustChangeSavedPassword = Convert.ToBoolean(myKey.GetValue("mustChangeSavedPassword", string.Empty).ToString());

            if (myKey.GetValue("shownPasswordChangeAlert", string.Empty).ToString() == string.Empty)
                ShownPasswordChangeAlert = false;
            else
                ShownPasswordChangeAlert = Convert.ToBoolean(myKey.GetValue("shownPasswordChangeAlert", string.Empty).ToString());

            if (myKey.GetValue("DisableCustomFields", string.Empty).ToString() == string.Empty)
                DisableCustomFields = false;
            else
                DisableCustomFields = Convert.ToBoolean(myKey.GetValue("DisableCustomFields", string.Empty).ToString());

            // Also defaults to true when the value is missing.
            if (myKey.GetValue("showSidePanel", string.Empty).ToString() == string.Empty)
                showSidePanel = true;
            else
                showSidePanel = Convert.ToBoolean(myKey.GetValue("showSidePanel", "true").ToString());

            SyncTasksFolder = myKey.GetValue("syncTasksFolder", string.Empty).ToString().ToLower();
            SyncContactsEntryId = myKey.GetValue("syncContactsEntryId", string.Empty).ToString();
            SyncAppointmentsEntryId = myKey.GetValue("syncAppointmentsEntryId", string.Empty).ToString();
            SyncTasksEntryId = myKey.GetValue("syncTasksEntryId", string.Empty).ToString();
        }

        /// <summary>
        /// Stores the current local time as DateTime ticks in decimal text, separately from Save.
        /// </summary>
        public void SetLastSyncDateTimeTicks()
        {
            using var myKey = Registry.CurrentUser.CreateSubKey(RegistrySubKey);

            if (myKey == null) { return; }

            myKey.SetValue("lastSyncDateTime", DateTime.Now.Ticks.ToString());
        }

        /// <summary>
        /// Returns null when no sync time was stored. Otherwise it caches the ticks string in
        /// LastSyncDateTime and returns that string.
        /// </summary>
        public string GetLastSyncDateTimeTicks()
        {
            using var myKey = Registry.CurrentUser.CreateSubKey(RegistrySubKey);

            if (myKey.GetValue("lastSyncDateTime", string.Empty).ToString() == string.Empty)
                return null;

            LastSyncDateTime = myKey.GetValue("lastSyncDateTime", string.Empty).ToString();

            return LastSyncDateTime;
        }

        /// <summary>
        /// Writes to the registry only when the value changes. Turning it on also sets
        /// shownPasswordChangeAlert to true, both in the registry and in memory. If the key cannot
        /// be opened, the method returns before MustChangeSavedPassword is updated.
        /// </summary>
        public void SetMustChangeSavedPassword(bool value)
        {
            if (MustChangeSavedPassword != value)
            {
                using var myKey = Registry.CurrentUser.CreateSubKey(RegistrySubKey);

                if (myKey == null) { return; }

                myKey.SetValue("mustChangeSavedPassword", value.ToString());

                if (value == true)
                {
                    myKey.SetValue("shownPasswordChangeAlert", value.ToString());
                    ShownPasswordChangeAlert = value;
                }
            }

            MustChangeSavedPassword = value;
        }

        public static bool CheckUrl(string testUrl, out string url)
        {
            url = testUrl.Replace("default.aspx", "");

            if (!url.EndsWith("/"))
                url += "/";

            if (!Uri.TryCreate(url, UriKind.Absolute, out Uri tryBuildUri))
            {
                url = string.Empty;
                return false;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Stores the SAML session id on its own. GetSettings restores it, lower-cased, into
        /// AppGlobal.SessionId when a useSaml value is present.
        /// </summary>
        public void SaveSessionId(string value)
        {
            using var myKey = Registry.CurrentUser.CreateSubKey(RegistrySubKey);

            if (myKey == null) { return; }

            myKey.SetValue("SamlSessionId", value.ToString());
        }
    }
}
