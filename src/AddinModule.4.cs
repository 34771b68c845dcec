/*
 * Takes Outlook items into the IxtafenCRM service through apiClient. It opens the dialogs that
 * create contacts, activities, documents and attachment choices, then sends activities, documents,
 * attachments, unassigned items and unassigned contacts to the API. It also turns API error text
 * into messages, settings prompts, optional log entries and an error dialog. The methods share
 * fields of the add-in: currentContactItem and iconkey for contact creation, currentItems and
 * currentDocuments for activities, and templateInfo, outlookItemType and syncFolderPath, which the
 * error log reads and then clears. When an activity is saved, CreateActivity must run before
 * CreateDocument, because the document link uses the Icomkey that CreateActivity stores.
 */
using AddinExpress.MSO;
using AddinExpress.OL;
using Microsoft.Office.Interop.Outlook;
using ZennoRel.Common;
using ZennoRel.Forms;
using ZennoRel.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using Appt = Microsoft.Office.Interop.Outlook.AppointmentItem;
using ExchangeUser = Microsoft.Office.Interop.Outlook.ExchangeUser;
using Folder = Microsoft.Office.Interop.Outlook.Folder;
using Item = Microsoft.Office.Interop.Outlook.MailItem;
using Note = Microsoft.Office.Interop.Outlook.NoteItem;
using Task = Microsoft.Office.Interop.Outlook.TaskItem;
using ZennoRel.IxtafenCRMAPI;
using System.Xml.Linq;
using System.Windows.Forms;

namespace ZennoRel
{
    public partial class AddinModule : ADXAddinModule
    {
        #region CRM Methods

        #region CreateContactForm
        private void ShowCreateContactForm(object outlookItem)
        {
            try
            {
                // Any item that is not a ContactItem ends the method quietly. The finally block
                // still resets iconkey.
                currentContactItem = outlookItem as ContactItem;

                if (currentContactItem == null)
                {
                    return;
                }

                // CanAddContact stays null until roles and limits have been fetched once. After
                // that, the cached value is reused on later calls.
                if (!apiClient.CanAddContact.HasValue)
                {
                    apiClient.CheckRolesAndLimits();
                }

                // Both the API permission and IsCrmUser must hold. If either fails, a message is
                // shown and no dialog opens.
                if (!apiClient.CanAddContact.Value || !IsCrmUser)
                {
                    MessageBoxForm objForm = new MessageBoxForm
                    {
                        Message = "You are not allowed to add contacts to IxtafenCRM. Please see your system administrator."
                    };
                    _ = objForm.ShowDialog();
                    return;
                }

                CreateContactForm objCreateContactForm = new CreateContactForm
                {
                    ParentApplication = this
                };

                // Only a Yes result continues. Any other result skips the Outlook update and the
                // detail page, but the finally block still closes the item.
                if (objCreateContactForm.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                {
                    // Find-or-Add means that running this again on the same contact reuses the
                    // existing AddedToIxtafen and iconkey properties instead of adding second
                    // ones. The shared iconkey field is written into the contact as a number.
                    if (!settings.DisableCustomFields)
                    {
                        //Update new contact with custom properties.
                        UserProperty currentContactFlagUserProperty = currentContactItem.UserProperties.Find("AddedToIxtafen") ??
                            currentContactItem.UserProperties.Add("AddedToIxtafen", OlUserPropertyType.olYesNo, Type.Missing, Type.Missing);
                        Utilities.SuppressPrint(currentContactFlagUserProperty);
                        currentContactFlagUserProperty.Value = true;
                        UserProperty iconkeyUserProperty = currentContactItem.UserProperties.Find("iconkey") ??
                            currentContactItem.UserProperties.Add("iconkey", OlUserPropertyType.olNumber, Type.Missing, Type.Missing);
                        Utilities.SuppressPrint(iconkeyUserProperty);
                        iconkeyUserProperty.Value = iconkey;
                        currentContactItem.Save();
                    }

                    if (settings.ShowDetailForm)
                    {
                        // The whole relative path is URL-encoded before it is passed on. For
                        // example, key 42 becomes
                        // ps_buscons%2fdetailcontact.aspx%3fkey%3d42%26direct%3dyes.
                        string uri = $"ps_buscons/detailcontact.aspx?key={iconkey}&direct=yes";
                        ShowDetailPage(HttpUtility.UrlEncode(uri).ToString());
                    }
                }
            }
            catch (System.Exception ex)
            {
                ShowErrorForm(ex);
            }
            finally
            {
                if (currentContactItem != null)
                {
                    // The item is closed with discard after the explicit Save above. Only the
                    // saved property changes stay, and the COM reference is then released.
                    currentContactItem.Close(OlInspectorClose.olDiscard);
                    Marshal.ReleaseComObject(currentContactItem);
                }
                // Resetting iconkey to 0 means a later contact cannot pick up the key from this
                // run, even after an exception.
                iconkey = 0;
            }
        }
        #endregion

        #region CreateActivityForm
        private bool ShowCreateActivityForm()
        {
            string form = string.Empty;
            // The title follows the type of the first selected item only. Any other type leaves
            // the title empty.
            if (currentItems[0] is Appointment)
            {
                form = "Add Appointment to IxtafenCRM";
            }
            else if (currentItems[0] is Email)
            {
                form = "Add Email to IxtafenCRM";
            }
            else if (currentItems[0] is Models.Task)
            {
                form = "Add Task to IxtafenCRM";
            }

            CreateActivityForm objCreateActivityForm = new CreateActivityForm
            {
                ParentApplication = this,
                Text = form
            };

            if (objCreateActivityForm.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
            {
                // Only the first item in currentItems is flagged and its imported status updated.
                // An item without an EntryId is flagged in memory but not marked in Outlook.
                currentItems[0].AddedToIxtafen = true;
                if (!string.IsNullOrEmpty(currentItems[0].EntryId))
                {
                    currentItems[0].SetImportedStatus(OutlookApp);
                }

                if (settings.ShowDetailForm)
                {
                    string uri = $"ps_activities/detailactivity.aspx?key={currentItems[0].Icomkey}&direct=yes";
                    ShowDetailPage(HttpUtility.UrlEncode(uri).ToString());
                }
                return true;
            }
            return false;
        }
        #endregion

        #region CreateDocumentForm
        private void ShowDocumentsForm()
        {
            DocumentForm objIncludeAttachmentForm = new DocumentForm
            {
                ParentApplication = this
            };

            objIncludeAttachmentForm.ShowDialog();
        }
        #endregion

        #region ItemAttachmentsForm
        private bool ShowItemAttachmentsForm()
        {
            bool includeAttachments = false;
            // The loop stops at the first item that has at least one row with chkAttachDocument
            // set. Items whose Attachments table is null are skipped.
            foreach (IActivity mail in currentItems)
            {

                if (mail.Attachments != null)
                {
                    if (mail.Attachments.Rows.Cast<DataRow>().Any(row => Convert.ToBoolean(row["chkAttachDocument"])))
                    {
                        includeAttachments = true;
                        break;
                    }
                }
            }

            // When no item has a checked attachment, the method returns true without showing the
            // dialog, so callers treat that case as confirmed.
            if (!includeAttachments)
            {
                return true;
            }

            ItemAttachmentsForm frmItemAttachmentsForm = new ItemAttachmentsForm
            {
                ParentApplication = this
            };

            if (frmItemAttachmentsForm.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
            {
                return true;
            }
            return false;


        }
        #endregion

        #region Calls to save activities
        /// <summary>
        /// Adds activity to IxtafenCRM.
        /// </summary>
        /// <param name="dtContacts">The data table with contact info or null for including all contact people.</param>
        /// <param name="dtBusiness">The data table with business info, used when all contact people are included.</param>
        /// <param name="dtAttachments">The data table with attachments info or null if no attachments are to be included.</param>
        /// <param name="activity">The activity to add.</param>
        internal void AddActivityToIxtafen(DataTable dtContacts, DataTable dtBusiness, DataTable dtAttachments, IActivity activity)
        {
            DataTable dtAllContacts = null;
            if (dtContacts != null)
            {
                // The copy is taken before duplicates are removed. AddUnassignedContacts therefore
                // still sees every matched address, including addresses of rows deleted below.
                dtAllContacts = dtContacts.Copy();
                //Remove any contact duplicates as there will never be a contact with multiple emails that subscribed to same activity.
                for (int i = dtContacts.Rows.Count - 1; i >= 0; i--)
                {
                    // A row is deleted when another row has the same iconkey but a different
                    // ccEmail. For rows (5, a@x) and (5, b@x), the later row finds the earlier one
                    // and is deleted, leaving one row for contact 5. Walking backwards keeps rows
                    // not yet visited at their indices.
                    DataRow row1 = dtContacts.Rows[i];
                    for (int j = 0; j < dtContacts.Rows.Count; j++)
                    {
                        if (Convert.ToInt32(dtContacts.Rows[j]["iconkey"]) == Convert.ToInt32(row1["iconkey"]) &&
                            dtContacts.Rows[j]["ccEmail"].ToString() != row1["ccEmail"].ToString())
                        {
                            row1.Delete();
                            break;
                        }
                    }
                }
            }
            // A null dtContacts here means all contact people of the business in dtBusiness are
            // included.
            CreateActivity(dtContacts, dtBusiness, activity);

            if (dtAllContacts != null)
            {
                //Don't add unassigned records if this is synching from Other .pst/.odt Folders
                if (activity.ItemUtcStartDate != null)
                    AddUnassignedContacts(activity, dtAllContacts);
            }

            if (dtAttachments != null)
            {
                // Document work starts only when at least one attachment is checked.
                if (dtAttachments.AsEnumerable().Any(r => r.Field<bool>("chkAttachDocument")))
                {

                    // The document needs the document permission and a currentDocuments entry with
                    // the activity's EntryId. CreateDocument relies on that entry through First.
                    if ((bool)apiClient.CanAddDocument && currentDocuments.Any(s => s.EntryId == activity.EntryId))
                    {
                        int idocKey = CreateDocument(dtContacts, dtBusiness, activity);
                        CreateAttachments(idocKey, dtAttachments, activity);
                    }
                }
            }
            // The activity is flagged and marked as imported in Outlook after the activity, the
            // unassigned contacts and any document have been sent.
            activity.AddedToIxtafen = true;
            activity.SetImportedStatus(OutlookApp);
        }

        internal void CreateActivity(DataTable dtContacts, DataTable dtBusiness, IActivity activity)
        {
            bool allPeople = (dtContacts == null);
            if (activity.ItemUtcStartDate == null)
            {
                // When there is no start date, the current UTC time is used, so the XML always has
                // a value. This assignment is also what the ItemUtcStartDate check in
                // AddActivityToIxtafen detects.
                activity.ItemUtcStartDate = DateTime.UtcNow;
            }
            // When all people are included, the activity is tied to the ibuskey in the first row
            // of dtBusiness. Otherwise it is tied to the contact rows.
            string activityXml = allPeople ? activity.CreateActivityXml(dtBusiness.Rows[0].Field<int>("ibuskey"), apiClient).ToString() :
                activity.CreateActivityXml(dtContacts, apiClient).ToString();
            // The key the API returns is stored on the activity. CreateDocument and
            // AddUnassignedContacts read it later.
            activity.Icomkey = apiClient.AddActivity(activityXml);
        }

        /// <summary>
        /// Creates the document on the business or on the contacts, using the same rule as
        /// CreateActivity. It takes the description and type from the first currentDocuments entry
        /// with the activity's EntryId. It then links the new document to the activity's Icomkey
        /// and returns the document key for CreateAttachments.
        /// </summary>
        internal int CreateDocument(DataTable dtContacts, DataTable dtBusiness, IActivity activity)
        {
            string docXml;
            if (dtContacts == null)
                docXml = Document.CreateDocumentXml(dtBusiness.Rows[0].Field<int>("ibuskey"), activity.StartDate, currentDocuments.First(s => s.EntryId == activity.EntryId).Description,
                currentDocuments.First(s => s.EntryId == activity.EntryId).DocumentType, apiClient).ToString();
            else
                docXml = Document.CreateDocumentXml(dtContacts, activity.StartDate, currentDocuments.First(s => s.EntryId == activity.EntryId).Description,
                    currentDocuments.First(s => s.EntryId == activity.EntryId).DocumentType, apiClient).ToString();
            int idocKey = apiClient.AddDocument(docXml);
            XElement docLinkElement = Document.CreateDocumentLinkXml(idocKey, Convert.ToInt32(activity.Icomkey));
            apiClient.LinkDocumentToActivity(docLinkElement.ToString());
            return idocKey;
        }

        internal void CreateAttachments(int idockey, DataTable dtAttachments, IActivity activity)
        {
            foreach (DataRow attachmentRow in dtAttachments.AsEnumerable())
            {
                if (Convert.ToBoolean(attachmentRow["chkAttachDocument"]))
                {
                    byte[] attachmentBytes;
                    // The byte cache is keyed by file name and attachment index, for example
                    // "report.pdf:2". If no entry matches, attachmentBytes stays null and the row
                    // is skipped.
                    activity.AttachmentBytes.TryGetValue($"{attachmentRow["File"]}:{attachmentRow["AttachmentIndex"]}", out attachmentBytes);
                    if (attachmentBytes != null)
                    {
                        apiClient.AddAttachment(idockey, attachmentRow["File"].ToString(), attachmentBytes);
                    }
                }
            }
        }

        /// <summary>
        /// Sends an activity that has no matched contacts to the API as an unassigned email or an
        /// unassigned appointment or task. It then uploads checked attachments against the returned
        /// key and records the recipients as unassigned contacts.
        /// </summary>
        private void CreateUnassignedItem(IActivity activity)
        {
            List<string> EmailAddressList = new List<string>();
            EmailAddressList.AddRange(activity.ToAddresses);
            EmailAddressList.AddRange(activity.CcAddresses);
            EmailAddressList.AddRange(activity.BccAddresses);
            if (!string.IsNullOrEmpty(activity.SenderAddress))
            {
                EmailAddressList.Add(activity.SenderAddress);
            }

            //remove current user
            EmailAddressList.RemoveAll(s => s.ToLower().Trim() == Utilities.GetCurrentUserEmailAddress(OutlookApp).ToLower().Trim());
            //Pass the document type (if present) when we add the unassigned item.
            string docTypeName = currentDocuments.FirstOrDefault(s => s.EntryId == activity.EntryId)?.DocumentType;
            var unassignedItemKey = 0;
            if (activity is Email)
            {
                // Emails keep their To, Cc and Bcc lists and sender separate, along with header
                // info and direction, instead of using the merged list.
                unassignedItemKey = apiClient.AddUnassignedEmail(activity.StartDate, activity.Subject ?? string.Empty, activity.Body ?? string.Empty, activity.HtmlBody ?? string.Empty,
                    activity.ToAddresses, activity.SenderAddress, activity.CcAddresses, activity.BccAddresses, docTypeName,
                    Utilities.GetCurrentUserEmailAddress(OutlookApp), ((Email)activity).HeaderInfo, activity.Important, ((Email)activity).Direction, activity.ItemUtcStartDate, activity.InternetMessageId);
                //Update unassignedItemKey field in Outlook email.
                NameSpace ns = OutlookApp.GetNamespace("MAPI");
                // The Outlook mail is looked up again by EntryId so the returned key can be stored
                // on it as the numeric user property unassignedItemKey.
                var olkEmail = (Item)ns.GetItemFromID(activity.EntryId);
                olkEmail.UserProperties.Add("unassignedItemKey", OlUserPropertyType.olNumber).Value = unassignedItemKey;

                // Attachments are uploaded only when the activity has an entry in
                // currentDocuments. The bytes are looked up with the same "File:AttachmentIndex"
                // key as in CreateAttachments.
                if (currentDocuments.Any(s => s.EntryId == activity.EntryId))
                {
                    foreach (DataRow attachmentRow in activity.Attachments.AsEnumerable())
                    {
                        if (Convert.ToBoolean(attachmentRow["chkAttachDocument"]))
                        {
                            byte[] attachmentBytes;
                            activity.AttachmentBytes.TryGetValue($"{attachmentRow["File"]}:{attachmentRow["AttachmentIndex"]}", out attachmentBytes);
                            if (attachmentBytes != null)
                            {
                                apiClient.AddUnassignedEmailAttachment(unassignedItemKey, attachmentRow["File"].ToString(), attachmentBytes);
                            }
                        }
                    }
                }
            }
            else
            {
                // Anything that is not an email or a Models.Task is sent with the type
                // "Appointment".
                string type = "Appointment";
                if (activity is Models.Task)
                {
                    type = "Task";
                }

                // Participants are sent as one distinct, semicolon-joined string. The list a@x,
                // b@x, a@x becomes "a@x;b@x".
                unassignedItemKey = apiClient.AddUnassignedActivity(type, activity.StartDate, activity.EndDate, activity.Subject ?? string.Empty, activity.Body ?? string.Empty, string.Join(";", EmailAddressList.Select(s => s).Distinct()),
                    docTypeName, activity.Important, activity.Complete, activity.ItemUtcStartDate, activity.InternetMessageId);

                if (currentDocuments.Any(s => s.EntryId == activity.EntryId))
                {
                    foreach (DataRow attachmentRow in activity.Attachments.AsEnumerable())
                    {
                        if (Convert.ToBoolean(attachmentRow["chkAttachDocument"]))
                        {
                            byte[] attachmentBytes;
                            activity.AttachmentBytes.TryGetValue($"{attachmentRow["File"]}:{attachmentRow["AttachmentIndex"]}", out attachmentBytes);
                            if (attachmentBytes != null)
                            {
                                apiClient.AddUnassignedActivityAttachment(unassignedItemKey, attachmentRow["File"].ToString(), attachmentBytes);
                            }
                        }
                    }
                }
            }
            activity.AddedToIxtafen = true;
            // Icomkey is set to 0 so AddUnassignedContacts leaves the contacts' Icomkey unset,
            // because that method copies it only when it is greater than 0.
            activity.Icomkey = 0;
            // Passing no matched contacts means every address left after the ignored-domain filter
            // is sent as an unassigned contact, tied to the new unassigned item key.
            AddUnassignedContacts(activity, null, unassignedItemKey);
            activity.SetImportedStatus(OutlookApp);
        }

        private void AddUnassignedContacts(IActivity activity, DataTable matchedContacts = null, int? unassignedItemKey = null)
        {
            // The API decides whether unassigned contacts may be added at all. If not, nothing is
            // collected or sent.
            if (!apiClient.AllowAddUnassignedContacts())
                return;

            // The type defaults to the email word. Appointment and Models.Task override it, and
            // the unassigned item key field chosen below depends on this value.
            var activityType = Email.emailWord;
            if (activity is Appointment)
            {
                activityType = "Appointment";
            }

            if (activity is Models.Task)
            {
                activityType = "Task";
            }

            // Unlike CreateUnassignedItem, this list is not made distinct. An address that appears
            // twice yields two unassigned contacts.
            List<string> EmailAddressList = new List<string>(activity.ToAddresses.Concat(activity.CcAddresses).Concat(activity.BccAddresses));
            if (!string.IsNullOrEmpty(activity.SenderAddress))
            {
                EmailAddressList.Add(activity.SenderAddress);
            }

            //remove current user
            EmailAddressList.RemoveAll(s => s.ToLower().Trim() == Utilities.GetCurrentUserEmailAddress(OutlookApp).ToLower().Trim());

            List<UnassignedContact> unassignedContactsList = new List<UnassignedContact>();
            foreach (var emailAddress in EmailAddressList)
            {
                // An address is skipped when any matched contact row has the same non-empty
                // ccEmail, compared without regard to case or surrounding spaces.
                if (matchedContacts == null || !matchedContacts.AsEnumerable().Any(row => !string.IsNullOrEmpty(row.Field<string>("ccEmail")) && row.Field<string>("ccEmail").ToLower().Trim() == emailAddress.ToLower().Trim()))
                {
                    if (!Utilities.GetIgnoredDomains(apiClient).ToList().Any(s => s.Field<string>("Domain").Trim().StartsWith("@") && emailAddress.ToLower().Trim().Contains(s.Field<string>("Domain").Trim().ToLower())
                        || (!s.Field<string>("Domain").Trim().StartsWith("@") && emailAddress.ToLower().Trim().Equals(s.Field<string>("Domain").Trim().ToLower()))))
                    {
                        UnassignedContact unassignedContact = new UnassignedContact
                        {
                            EmailAddress = emailAddress,
                            ActivityType = activityType,
                            StartDate = activity.StartDate,
                            Subject = activity.Subject ?? string.Empty,
                            Rep = apiClient.Username
                        };

                        // With an item key, appointments and tasks fill UnassignedActivityKey and
                        // emails fill UnassignedEmailKey. Without a key, both stay unset.
                        if (unassignedItemKey != null)
                        {
                            if (activityType == "Appointment" || activityType == "Task")
                            {
                                unassignedContact.UnassignedActivityKey = unassignedItemKey.Value;
                            }
                            else
                            {
                                unassignedContact.UnassignedEmailKey = unassignedItemKey.Value;
                            }
                        }

                        if (activity.Icomkey > 0)
                        {
                            unassignedContact.Icomkey = (int)activity.Icomkey;
                        }
                        unassignedContactsList.Add(unassignedContact);
                        // unassignedContactCount is a shared field, so it adds up over every call
                        // rather than per activity.
                        unassignedContactCount++;
                    }
                }
            }
            // The API is called even when the list is empty.
            apiClient.AddUnassignedContacts(unassignedContactsList);
        }
        #endregion

        #region General
        /// <summary>
        /// The checks ignore case and run in order, so the first phrase found wins. "Password
        /// Expired for user" maps to the expiry text. Text that matches no phrase is returned
        /// unchanged.
        /// </summary>
        internal string FormatErrorMessage(string exceptionMessage)
        {
            if (exceptionMessage.ToLower().Contains("user name invalid"))
            {
                return "Invalid username.";
            }
            else if (exceptionMessage.ToLower().Contains("password invalid"))
            {
                return "Your password doesn't match your current IxtafenCRM password.  Please update your password.";
            }
            else if (exceptionMessage.ToLower().Contains("password expired"))
            {
                return "Your IxtafenCRM password has expired. Please click on 'Forgot Password' link on the IxtafenCRM login page or contact your Ixtafen administrator.";
            }
            else if (exceptionMessage.ToLower().Contains("no endpoint listening"))
            {
                return "Unable to connect to IxtafenCRM site.  Please check your Outlook Add-in settings.";
            }
            return exceptionMessage;
        }

        internal void ShowErrorForm(System.Exception ex)
        {
            // The Outlook window handle, when there is one, makes Outlook the owner of the dialogs
            // shown below.
            OutlookWin32Window win32Window = null;
            if (OutlookApp.ActiveWindow() != null)
            {
                win32Window = new OutlookWin32Window(OutlookApp.ActiveWindow());
            }
            string message = FormatErrorMessage(ex.Message);
            // A message containing SAML_LOGIN_FAILED is dropped without any dialog or log entry.
            if (message.Contains("SAML_LOGIN_FAILED"))
            {
                return;
            }
            else if (message.Contains("USER BLOCKED"))
            {
                // The saved password is flagged as needing change before the settings form opens.
                // The logging branch later reads that flag when it decides whether to query the
                // CRM version.
                settings.SetMustChangeSavedPassword(true);
                ShowSettingsForm("Your IxtafenCRM account has been blocked." +
                  "Please click on 'Forgot Password' link on the IxtafenCRM login page or contact your Ixtafen administrator.");
                return;
            }
            else if (message.ToUpper().Contains("USERNAME INVALID") || message.ToUpper().Contains("INVALID PASSWORD") || message.ToUpper().Contains("PASSWORD INVALID")
                || message.Contains("Your password doesn't match your current IxtafenCRM password."))
            {
                settings.SetMustChangeSavedPassword(true);
                ShowSettingsForm("Invalid Username or Password. If you have recently updated your IxtafenCRM Password, please update your Add-In settings as well.");
                return;
            }
            else if (message == "Invalid password.")
            {
                ShowSettingsForm(message);
                return;
            }
            else if (message == "Your IxtafenCRM password has expired. Please click on 'Forgot Password' link on the IxtafenCRM login page or contact your Ixtafen administrator.")
            {
                MessageBoxForm form = new MessageBoxForm
                {
                    Message = message
                };
                if (win32Window != null)
                {
                    form.ShowDialog(win32Window);
                }
                else
                {
                    form.ShowDialog();
                }

                string uri = settings.Url;
                if (!uri.EndsWith("/"))
                {
                    uri = uri + "/";
                }
                // The browserProcess field is reused by replacing its FileName and starting it
                // again. It is created with shell execute only the first time.
                if (browserProcess != null)
                {
                    browserProcess.StartInfo.FileName = uri;
                    browserProcess.Start();
                }
                else
                {
                    browserProcess = new System.Diagnostics.Process()
                    {
                        StartInfo = new ProcessStartInfo
                        {
                            UseShellExecute = true,
                            FileName = uri
                        }
                    };
                    browserProcess.Start();
                }
                return;
            }
            if (settings.EnableLogging)
            {
                // The file (and its folder) is created first so that AppendText has a file to add
                // to, and the handle is closed straight away.
                if (!File.Exists(logFileLocation))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(logFileLocation));
                    File.CreateText(logFileLocation).Dispose();
                }

                //Check every time to make sure password may have been entered after initial error.
                if (string.IsNullOrEmpty(crmVersion))
                {
                    // While the saved password is flagged, "Unknown" is stored instead of calling
                    // the API. Because that value is not empty, later errors keep it.
                    if (settings.MustChangeSavedPassword)
                    {
                        crmVersion = "Unknown";
                    }
                    else
                    {
                        crmVersion = apiClient.GetCrmVersion();
                    }
                }

                using (StreamWriter w = File.AppendText(logFileLocation))
                {
                    w.WriteLine(DateTime.Now.ToString());
                    w.WriteLine("Add-in version: " + Assembly.GetExecutingAssembly().GetName().Version?.ToString());
                    w.WriteLine("CRM version: " + crmVersion);
                    w.WriteLine("Outlook version: " + HostVersion);
                    w.WriteLine("URL: " + settings.Url);
                    w.WriteLine("Proxy: " + settings.ProxyAddress);
                    w.WriteLine("SAML: " + settings.UseSaml.ToString());
                    w.WriteLine("Item Type: " + outlookItemType);
                    if (!string.IsNullOrEmpty(syncFolderPath))
                    {
                        w.WriteLine("Sync Folder: " + syncFolderPath);
                    }
                    if (!string.IsNullOrEmpty(templateInfo))
                    {
                        w.WriteLine(templateInfo);
                    }
                    w.WriteLine("Connection Mode: " + this.OutlookApp.Session.ExchangeConnectionMode.ToString());
                    w.WriteLine(ex.ToString());
                    w.WriteLine("\r\n");
                }
                //For scenarios where additional errors follow.
                templateInfo = "";
                outlookItemType = "";
                syncFolderPath = "";
            }
            // The dialog shows the formatted message, not the exception's full text, which goes
            // only to the log.
            ErrorForm errorForm = new ErrorForm
            {
                txtDetails = { Text = message }
            };
            if (win32Window != null)
            {
                // A minimized explorer gives no useful parent area, so the form is centred on the
                // screen there and over Outlook otherwise.
                if (OutlookApp.ActiveExplorer().WindowState == OlWindowState.olMinimized)
                {
                    errorForm.StartPosition = FormStartPosition.CenterScreen;
                }
                else
                {
                    errorForm.StartPosition = FormStartPosition.CenterParent;
                }
                errorForm.ShowDialog(win32Window);
            }
            else
            {
                errorForm.StartPosition = FormStartPosition.CenterScreen;
                errorForm.ShowDialog();
            }

        }
        #endregion

        #region SettingsForm
        internal void ShowSettingsForm(string errorMessage)
        {
            // The wait cursor is restored in finally even when the form throws. Exceptions are
            // shown through ShowErrorForm.
            Cursor.Current = Cursors.WaitCursor;

            try
            {
                SettingsForm f = new SettingsForm
                {
                    ParentApplication = this,
                    ErrorMessage = errorMessage
                };

                f.ShowDialog();
            }
            catch (System.Exception ex)
            {
                ShowErrorForm(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

        }
        #endregion

        #region Browse Folder Form
        /// <summary>
        /// Show browse folders form.
        /// </summary>
        /// <param name="entryId">The selected folder entry id.</param>
        /// <param name="type">The folder type.</param>
        public Models.FolderModel ShowBrowseFoldersForm(string entryId, Common.FolderType type)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                BrowseFoldersForm browseFoldersForm = new BrowseFoldersForm
                {
                    ParentApplication = this,
                    SelectedEntryId = entryId,
                    Type = type
                };
                // The chosen folder is returned only on OK. Cancel, any other result, or an
                // exception returns null.
                if (browseFoldersForm.ShowDialog() == DialogResult.OK)
                {
                    return browseFoldersForm.Folder;
                }
            }
            catch (System.Exception ex)
            {
                this.ShowErrorForm(ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            return null;
        }
        #endregion


        /// <summary>
        /// Returns -1 for a null folder without syncing. Otherwise it returns the result of
        /// ContactSync.Process.
        /// </summary>
        public int SyncContacts(MAPIFolder contactsFolder, bool contactTwoWay)
        {
            if (contactsFolder == null)
            {
                return -1;
            }
            // The folder path is stored so that an error logged during this sync includes it.
            // ShowErrorForm clears it after logging.
            syncFolderPath = "Contact sync: " + contactsFolder.FolderPath;
            ContactSync objSync = new ContactSync(this, apiClient, contactsFolder, contactTwoWay);
            return objSync.Process();
        }


        #endregion
    }
}
