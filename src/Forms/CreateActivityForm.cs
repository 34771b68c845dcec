using ZennoRel.Common;
using ZennoRel.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZennoRel.Forms
{
    public partial class CreateActivityForm : Form
    {
        /// <summary>
        /// Replaced in CreateActivityForm_Shown. This first instance means FormClosing's IsBusy
        /// check never sees null if the form closes before it is shown.
        /// </summary>
        BackgroundWorker backgroundWorker = new BackgroundWorker();
        private CheckBox chkAttachments;
        private CheckBox chkContacts;
        private Rectangle dragBoxFromMouseDown;
        private int rowIndexFromMouseDown;
        private MouseEventArgs dgSearchContactsMouseDownArgs;  // tracks the mouse down event so it can be faked if the up is released
        private List<string> recipients;  // all email address found in the To, CC, and BCC
        private List<string> documentTypes;
        private string documentTypeLabel;
        private string documentDescriptionLabel;
        private DataSet matchedRecipients;
        private DataSet ignoredDomains;
        private DataTable dtSearchContacts;
        private DataTable dtSearchBusinesses;
        internal DataTable dtAttachContacts;  // DataTable to attachments to Contact
        private DataTable dtAttachBusiness;  // DataTable to attachment to Business
        private DataTable dtAttachments;  // DataTable to attachments from Primary Contact or Business
        private Panel loadPanel;

        // The form's namespace or .NET classes make it impossible to get to the add-in's properties and methods, so this is a way to get there
        internal AddinModule ParentApplication { get; set; }

        public CreateActivityForm()
        {
            InitializeComponent();
        }

        private void CreateActivityForm_Load(object sender, EventArgs e)
        {
            // Create the load panel. Load panel defaulted to being on visible form.
            loadPanel = Utilities.CreateLoadPanel(Width, Height);
            this.Controls.Add(loadPanel);
            pnlSearchContacts.SendToBack();
            pnlUnmatchedContacts.SendToBack();
            pnlAttachDocuments.SendToBack();
            
            // Brought forward after the panels are sent back, so it covers them until SetupForm
            // disposes it.
            loadPanel.BringToFront();

            // Create the individual check alls for each grid
            CreateCheckAllCheckboxes();

            // Toggle grids on form load
            ToggleGrids();
        }
        /// <summary>
        /// Work starts on Shown rather than Load, so the form and its load panel are on screen
        /// while data is fetched.
        /// </summary>
        private void CreateActivityForm_Shown(object sender, EventArgs e)
        {
            // Set up the background worker to get all the data
            backgroundWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
            backgroundWorker.DoWork += GetData;
            backgroundWorker.RunWorkerCompleted += SetupForm;

            backgroundWorker.RunWorkerAsync();
        }
        /// <summary>
        /// Runs on the worker thread, so it only fills fields; SetupForm reads them on the UI
        /// thread. Cancellation is checked between steps, and a call already running is not
        /// interrupted.
        /// </summary>
        private void GetData(object sender, DoWorkEventArgs e)
        {
            if (!backgroundWorker.CancellationPending)
            {
                // Add all emails from To, CC, and BCC to a list.
                List<string> allRecipients = new List<string>();
                recipients = new List<string>();

                // The sender is listed first, and only when it has an address.
                if (!string.IsNullOrEmpty(ParentApplication.currentItems[0].SenderAddress))
                {
                    allRecipients.Add(ParentApplication.currentItems[0].SenderAddress);
                }
                // Distinct below uses ordinal string equality, so addresses that differ only in
                // case stay separate entries.
                allRecipients.AddRange(ParentApplication.currentItems[0].ToAddresses);
                allRecipients.AddRange(ParentApplication.currentItems[0].CcAddresses);
                allRecipients.AddRange(ParentApplication.currentItems[0].BccAddresses);

                // Make them unique
                recipients = allRecipients.Distinct().ToList();

            }
            if (!backgroundWorker.CancellationPending)
            {
                // Fetch matched recipients
                matchedRecipients = ParentApplication.apiClient.MatchContacts(ParentApplication.currentItems[0].SenderAddress, ParentApplication.currentItems[0].ToAddresses, recipients, Utilities.GetCurrentUserEmailAddress(ParentApplication.OutlookApp), true);
            }
            if (!backgroundWorker.CancellationPending)
            {
                //Fetch ignored domains
                ignoredDomains = ParentApplication.apiClient.GetIgnoredDomains();
            }
            // Without document rights, the attachments and document types are never loaded and
            // dtAttachments stays null. SetupForm and btnCreateActivity_Click test it for null.
            if (!ParentApplication.apiClient.CanAddDocument.Value)
            {
                return;
            }
            if (!backgroundWorker.CancellationPending)
            {
                // Get attachments
                dtAttachments = ParentApplication.currentItems[0].Attachments;
            }
            if (!backgroundWorker.CancellationPending)
            {
                // Get document types
                DocumentType docTypes = Utilities.GetDocumentTypesAndLabels(ParentApplication.apiClient);
                documentTypes = docTypes.Types;
                documentTypeLabel = docTypes.TypeLabel;
                documentDescriptionLabel = docTypes.DescriptionLabel;
            }
        }
        private void SetupForm(object sender, RunWorkerCompletedEventArgs e)
        {
            // A close requested during loading leaves the controls untouched.
            if (backgroundWorker.CancellationPending)
                return;

            // An exception thrown in GetData arrives here as e.Error; the form reports it and
            // closes.
            if (e.Error != null)
            {
                ParentApplication.ShowErrorForm(e.Error);
                Close();
                return;
            }

            try
            {
                string currentUserEmailAddress = Utilities.GetCurrentUserEmailAddress(ParentApplication.OutlookApp);

                // find the unmatched recipients
                foreach (string recipient in recipients)
                {
                    if (!matchedRecipients.Tables[0].AsEnumerable().Any(row => recipient.ToLower().Trim() == row.Field<string>("ccEmail").ToLower().Trim()) 
                        && recipient.ToLower().Trim() != currentUserEmailAddress.ToLower().Trim()
                        && !ignoredDomains.Tables[0].AsEnumerable().Any(row =>  
                        row.Field<string>("Domain").Trim().StartsWith("@") && recipient.ToLower().Trim().Contains(row.Field<string>("Domain").Trim().ToLower()) ||
                        !row.Field<string>("Domain").Trim().StartsWith("@") && recipient.ToLower().Trim().Equals(row.Field<string>("Domain").Trim().ToLower())))
                    {
                        object[] row = { recipient };
                        dgUnmatchedContacts.Rows.Add(row);
                        btnAddContact.Enabled = true;
                        dgUnmatchedContacts.Enabled = true;
                    }
                }

                // Make sure all the grids are populated correctly, specifically any contacts in the dgUnmatchedGrid are only there if the primary person is that person.
                for (int x = matchedRecipients.Tables[0].Rows.Count - 1; x >= 0; x--)
                {
                    // The outer loop runs from the last row down, so a row removed by Delete does
                    // not shift the rows still to be visited.
                    DataRow dr = matchedRecipients.Tables[0].Rows[x];
                    for (int y = 0; y < matchedRecipients.Tables[0].Rows.Count; y++)
                    {
                        // A contact matched under more than one address keeps a single row: a row
                        // is deleted when another row shares its iconkey with a different ccEmail.
                        // Example: rows 0 and 1 both have iconkey 7, with a@x and b@x; at x = 1
                        // row 1 is deleted and the inner loop stops.
                        if (Convert.ToInt32(matchedRecipients.Tables[0].Rows[y]["iconkey"]) == Convert.ToInt32(dr["iconkey"]) && matchedRecipients.Tables[0].Rows[y]["ccEmail"].ToString() != dr["ccEmail"].ToString())
                        {
                            dr.Delete();
                            break;
                        }
                    }
                }

                // add extra columns to attach individuals DataTable
                var rdoPrimary = new DataColumn("rdoPrimary", typeof(bool));
                // These columns must exist before the table is bound below, because the grid's
                // chkAttach and rdoPrimary columns bind to them and new rows set them.
                matchedRecipients.Tables[0].Columns.Add(rdoPrimary);
                var chkAttach = new DataColumn("chkAttach", typeof(bool));
                matchedRecipients.Tables[0].Columns.Add(chkAttach);

                // Default the first contact matched to the primary contact
                for (int x = 0; x < matchedRecipients.Tables[0].Rows.Count; x++)
                {
                    // The first row left after duplicates are removed is primary; every other row
                    // gets an explicit false.
                    if (x == 0)
                    {
                        matchedRecipients.Tables[0].Rows[x]["rdoPrimary"] = true;
                    }
                    else
                    {
                        matchedRecipients.Tables[0].Rows[x]["rdoPrimary"] = false;
                    }
                }

                // Attach Contacts Grid
                dgAttachContacts.AutoGenerateColumns = false;
                dtAttachContacts = matchedRecipients.Tables[0];
                dgAttachContacts.DataSource = dtAttachContacts;

                // Create Activity stays disabled until at least one contact is attached.
                if (dtAttachContacts.Rows.Count > 0)
                {
                    // Setting Checked raises chkContacts_CheckedChanged, which marks every matched
                    // contact as attached, not just the first.
                    chkContacts.Checked = true;
                    // The primary contact's attach box is locked on, so it is always part of the
                    // activity.
                    dgAttachContacts.Rows[0].Cells["chkAttach"].ReadOnly = true;
                    dtAttachContacts.Rows[0]["chkAttach"] = true;
                    btnCreateActivity.Enabled = true;
                }

                // Build grid to attach documents - add extra "ValidSize" column and flag invalid documents
                dgAttachDocuments.AutoGenerateColumns = false;
                dgAttachDocuments.DataSource = dtAttachments;

                if (dtAttachments != null && dtAttachments.Rows.Count > 0)
                {
                    // Are there any exclusions?
                    bool exclusions = false;
                    for (int x = 0; x < dgAttachDocuments.Rows.Count; x++)
                    {
                        // A single fully valid row is enough to enable the document type,
                        // description and check-all controls, and to prefill the description with
                        // the item's subject.
                        if (Convert.ToBoolean(dgAttachDocuments.Rows[x].Cells["ValidSize"].Value) && Convert.ToBoolean(dgAttachDocuments.Rows[x].Cells["ValidExtension"].Value))
                        {
                            cboDocumentType.Enabled = true;
                            txtDocumentDescription.Enabled = true;
                            chkAttachments.Enabled = true;
                            txtDocumentDescription.Text = ParentApplication.currentItems[0].Subject;
                        }
                        // Rows too large or with a blocked extension are forced unchecked, locked
                        // and grayed, and they make the warning icon visible.
                        if (!Convert.ToBoolean(dgAttachDocuments.Rows[x].Cells["ValidSize"].Value) || !Convert.ToBoolean(dgAttachDocuments.Rows[x].Cells["ValidExtension"].Value))
                        {
                            exclusions = true;
                            picBoxAttachments.Visible = true;
                            dgAttachDocuments.Rows[x].Cells["chkAttachDocument"].Value = false;
                            dgAttachDocuments.Rows[x].Cells["chkAttachDocument"].ReadOnly = true;
                            dgAttachDocuments.Rows[x].Cells["File"].Style = new DataGridViewCellStyle { Font = new Font(dgAttachDocuments.Font, FontStyle.Italic), ForeColor = Color.Gray };  // gray out the message
                        }
                        // An ignored extension counts as an exclusion for the check-all default
                        // but leaves the row selectable.
                        if (Convert.ToBoolean(dgAttachDocuments.Rows[x].Cells["IgnoredExtension"].Value))
                        {
                            exclusions = true;
                        }
                    }

                    // Setting true raises chkAttachments_CheckedChanged, which ticks every valid
                    // row and rebinds the grid. Setting false on a box that is already false
                    // raises nothing, so with exclusions the rows keep the chkAttachDocument
                    // values from the table.
                    chkAttachments.Checked = !exclusions;  // check the validated attachments unless there were exclusions
                }

                // Document Types
                cboDocumentType.DataSource = new BindingSource(documentTypes, "");  // set above in GetData()
                lblDocumentType.Text = documentTypeLabel;

                // Document Description Label
                lblDocumentDescription.Text = documentDescriptionLabel;

                // Create Business DataTable to attach a Business
                dtAttachBusiness = new DataTable();
                dtAttachBusiness.Columns.Add("ibuskey", typeof(int));
                dtAttachBusiness.Columns.Add("Cbusiness", typeof(string));
                dtAttachBusiness.Columns.Add("Ccity", typeof(string));
                dtAttachBusiness.Columns.Add("Crep", typeof(string));

                dgAttachBusiness.AutoGenerateColumns = false;
                dgAttachBusiness.DataSource = dtAttachBusiness;

                // The load panel is removed only after every grid is bound; on failure the form
                // closes instead.
                loadPanel.Dispose();
            }
            catch (Exception ex)
            {
                ParentApplication.ShowErrorForm(ex);
                Close();
            }
        }
        /// <summary>
        /// Each check-all box is placed once, at load, over the header of the grid's first column.
        /// </summary>
        private void CreateCheckAllCheckboxes()
        {
            // Attach Documents Check All

            chkAttachments = new CheckBox();

            // Get the headerCell location
            Rectangle attachDocumentsHeadCell = dgAttachDocuments.GetCellDisplayRectangle(0, -1, true);

            // Place the checkbox in the headcell
            chkAttachments.Size = new Size(18, 18);
            chkAttachments.Location = attachDocumentsHeadCell.Location;
            chkAttachments.CheckAlign = ContentAlignment.MiddleCenter;
            // Stays disabled until SetupForm finds an attachment valid on both size and extension.
            chkAttachments.Enabled = false;

            // Assign Click event
            chkAttachments.CheckedChanged += new EventHandler(chkAttachments_CheckedChanged);

            // Add chkbox to Documents grid
            dgAttachDocuments.Controls.Add(chkAttachments);


            // Attach Contacts Check All

            chkContacts = new CheckBox();

            // Get the headerCell location
            Rectangle attachContTooHeadCell = dgAttachContacts.GetCellDisplayRectangle(0, -1, true);

            // Place the checkbox in the headcell
            chkContacts.Size = new Size(18, 18);
            chkContacts.Location = attachContTooHeadCell.Location;
            chkContacts.CheckAlign = ContentAlignment.MiddleCenter;

            // Assign Click event
            chkContacts.CheckedChanged += new EventHandler(chkContacts_CheckedChanged);

            // Add chkbox to Attach To Contacts grid
            dgAttachContacts.Controls.Add(chkContacts);
        }
        private void chkShowBusinesses_CheckedChanged(object sender, EventArgs e)
        {
            ToggleGrids();
        }
        /// <summary>
        /// The contact and business grids share the same positions; only the pair for the current
        /// mode is visible.
        /// </summary>
        private void ToggleGrids()
        {
            if (chkShowBusinesses.Checked)
            {
                // Null during Load, which calls this before SetupForm builds the tables.
                if (dtAttachBusiness != null)
                {
                    // Create Activity follows the attach table of the mode shown, so business mode
                    // needs an attached business.
                    btnCreateActivity.Enabled = dtAttachBusiness.Rows.Count != 0;
                }
                //Label
                lblAttach.Text = "Attach Business";
                //Grids
                dgSearchBusinesses.Visible = true;
                dgSearchContacts.Visible = false;
                dgAttachBusiness.Visible = true;
                dgAttachContacts.Visible = false;
                //Pnl
                pnlSearchContacts.Invalidate();
            }
            else
            {
                if (dtAttachContacts != null)
                {
                    btnCreateActivity.Enabled = dtAttachContacts.Rows.Count != 0;
                }
                // Unmatched contacts can only be acted on in contact mode.
                btnAddContact.Enabled = dgUnmatchedContacts.Rows.Count != 0;
                dgUnmatchedContacts.Enabled = dgUnmatchedContacts.Rows.Count != 0;
                if (dgUnmatchedContacts.Rows.Count > 0)
                {
                    dgUnmatchedContacts.Rows[0].Selected = true;
                }

                //Label
                lblAttach.Text = "Attach Contacts";
                //Grids
                dgSearchContacts.Visible = true;
                dgSearchBusinesses.Visible = false;
                dgAttachContacts.Visible = true;
                dgAttachBusiness.Visible = false;
                //Pnl
                pnlSearchContacts.Invalidate();
            }
        }
        private void chkAttachments_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox header = (CheckBox)sender;

            // Check/Uncheck all checkboxes in the grid depending
            for (int i = 0; i < dtAttachments.Rows.Count; i++)
            {
                // Only rows valid on both size and extension follow the header; invalid rows are
                // never set true here.
                if (Convert.ToBoolean(dtAttachments.Rows[i]["ValidSize"]) && Convert.ToBoolean(dtAttachments.Rows[i]["ValidExtension"]))
                {
                    dtAttachments.Rows[i]["chkAttachDocument"] = header.Checked;
                }
            }

            // Reset the datagrid
            dgAttachDocuments.DataSource = null;
            dgAttachDocuments.DataSource = dtAttachments;

            // Disable the checkboxes with invalid size or extension
            for (int i = 0; i < dgAttachDocuments.Rows.Count; i++)
            {
                if (!Convert.ToBoolean(dgAttachDocuments.Rows[i].Cells["ValidSize"].Value) || !Convert.ToBoolean(dgAttachDocuments.Rows[i].Cells["ValidExtension"].Value))
                {
                    dgAttachDocuments.Rows[i].Cells["chkAttachDocument"].Value = false;
                    dgAttachDocuments.Rows[i].Cells["chkAttachDocument"].ReadOnly = true;
                    dgAttachDocuments.Rows[i].Cells["File"].Style = new DataGridViewCellStyle { Font = new Font(dgAttachDocuments.Font, FontStyle.Italic), ForeColor = Color.Gray };  // gray out the message
                }
            }
        }
        private void chkContacts_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox header = (CheckBox)sender;

            // Check/Uncheck all checkboxes in the grid depending on the header checkbox
            for (int i = 0; i < dtAttachContacts.Rows.Count; i++)
            {
                // The primary row stays attached whatever the header says; unchecking the header
                // detaches everyone else.
                if (Convert.ToBoolean(dtAttachContacts.Rows[i]["rdoPrimary"]))
                {
                    dtAttachContacts.Rows[i]["chkAttach"] = true;
                }
                else
                {
                    dtAttachContacts.Rows[i]["chkAttach"] = header.Checked;
                }
            }
        }
        private void txtSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter in the search box runs the same search as the button.
            if (e.KeyChar == '\r')
            {
                Search();
            }
        }
        private void btnSearch_Click(object sender, EventArgs e)
        {
            Search();
        }
        private void Search()
        {
            // Remove any trailing spaces
            txtSearch.Text = txtSearch.Text.Trim();

            // Check for a search critiera
            if (!string.IsNullOrEmpty(txtSearch.Text.Trim()))
            {
                Cursor = Cursors.WaitCursor;
                try
                {
                    // Table 0 holds contacts and table 1 businesses. Both grids are refilled, but
                    // only the mode shown reports an empty result.
                    DataSet ds = ParentApplication.apiClient.Search(txtSearch.Text.Trim());

                    // Contacts
                    dgSearchContacts.AutoGenerateColumns = false;
                    dtSearchContacts = ds.Tables[0];
                    dgSearchContacts.DataSource = dtSearchContacts;

                    // Businesses
                    dgSearchBusinesses.AutoGenerateColumns = false;
                    dtSearchBusinesses = ds.Tables[1];
                    dgSearchBusinesses.DataSource = dtSearchBusinesses;

                    if (!chkShowBusinesses.Checked && ds.Tables[0].Rows.Count == 0)
                    {
                        new MessageBoxForm { Message = "No contacts match the search criteria." }.ShowDialog();
                    }

                    if (chkShowBusinesses.Checked && ds.Tables[1].Rows.Count == 0)
                    {
                        new MessageBoxForm { Message = "No businesses match the search criteria." }.ShowDialog();
                    }
                }
                catch (Exception ex)
                {
                    ParentApplication.ShowErrorForm(ex);
                }
                finally
                {
                    Cursor = Cursors.Default;
                }
            }
            else
            {
                MessageBoxForm frm = new MessageBoxForm();
                frm.Message = "Please enter a contact or business to search.";
                frm.ShowDialog();
            }
        }
        private void btnAddContact_Click(object sender, EventArgs e)
        {
            // Roles and limits are fetched on first use, when CanAddContact has no value yet.
            if (!ParentApplication.apiClient.CanAddContact.HasValue)
            {
                ParentApplication.apiClient.CheckRolesAndLimits();
            }
            if (!ParentApplication.apiClient.CanAddContact.Value)
            {
                new MessageBoxForm { Message = "You are not allowed to add contacts to IxtafenCRM. Please see your system administrator." }.ShowDialog();
            }
            else
            {
                // Switches to contact mode before the dialog opens.
                chkShowBusinesses.Checked = false;

                AddContactForm frm = new AddContactForm
                {
                    ParentApplication = this,
                    EmailAddress = dgUnmatchedContacts.SelectedRows[0].Cells["Email"].Value.ToString(),
                    DisplayNames = ParentApplication.currentItems[0].DisplayNames
                };
                if (frm.ShowDialog() == DialogResult.Yes)
                {
                    dgUnmatchedContacts.Rows.RemoveAt(dgUnmatchedContacts.SelectedRows[0].Index);
                    btnAddContact.Enabled = dgUnmatchedContacts.Rows.Count > 0;
                    dgUnmatchedContacts.Enabled = dgUnmatchedContacts.Rows.Count > 0;
                    btnCreateActivity.Enabled = true;

                    if (dtAttachContacts.Rows.Count == 1)
                    {
                        dgAttachContacts.Rows[0].Cells["chkAttach"].ReadOnly = true;
                    }
                }
            }
        }
        private void btnCreateActivity_Click(object sender, EventArgs e)
        {
            if (dtAttachments != null)
            {
                // Document type and description are required only when at least one attachment is
                // ticked.
                if (dtAttachments.AsEnumerable().Any(r => r.Field<bool>("chkAttachDocument")))
                {
                    if (cboDocumentType.SelectedValue == null || string.IsNullOrEmpty(cboDocumentType.SelectedValue.ToString().Trim()) || string.IsNullOrEmpty(txtDocumentDescription.Text.Trim()))
                    {
                        MessageBoxForm mbFrm = new MessageBoxForm { Message = lblDocumentType.Text + " and " + lblDocumentDescription.Text + " are required if Add Attachments is checked." };
                        mbFrm.ShowDialog();
                        return;
                    }
                }
            }

            Cursor = Cursors.WaitCursor;
            try 
            {
                // A Document entry is recorded for the item even when no attachment is ticked.
                ParentApplication.currentDocuments.Add(new Document
                {
                    EntryId = ParentApplication.currentItems[0].EntryId,
                    DocumentType = cboDocumentType.SelectedValue?.ToString(),
                    Description = txtDocumentDescription.Text.Trim()
                });

                // Only the table for the mode shown is sent; the other is passed as null.
                if (chkShowBusinesses.Checked)
                {
                    ParentApplication.AddActivityToIxtafen(null, dtAttachBusiness, dtAttachments, ParentApplication.currentItems[0]);
                }
                else
                {
                    ParentApplication.AddActivityToIxtafen(dtAttachContacts, null, dtAttachments, ParentApplication.currentItems[0]);
                }
                // Stays empty if the item is not an appointment, email or task.
                string message = string.Empty;
                if (ParentApplication.currentItems[0] as Appointment != null)
                {
                    message = "Appointment has been added to IxtafenCRM.";
                }
                else if (ParentApplication.currentItems[0] as Email != null)
                {
                    message = "Email has been added to IxtafenCRM.";
                }
                else if (ParentApplication.currentItems[0] as ZennoRel.Models.Task != null)
                {
                    message = "Task has been added to IxtafenCRM.";
                }

                // The notification is owned by the active Outlook window and shown modelessly,
                // since this form closes right after.
                OutlookWin32Window owin = new OutlookWin32Window(ParentApplication.OutlookApp.ActiveWindow());
                new NotificationForm { Message = message }.Show(owin);

                // Yes tells the caller the activity was filed; Cancel returns No.
                DialogResult = DialogResult.Yes;
                Close();
            }
            catch (Exception ex)
            {
                ParentApplication.ShowErrorForm(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
            Close();
        }
        private void dgSearchContacts_MouseDown(object sender, MouseEventArgs e)
        {
            // Get the index of the item the mouse is below.
            rowIndexFromMouseDown = dgSearchContacts.HitTest(e.X, e.Y).RowIndex;

            // The drag box is DragSize centered on the press, and a drag starts only once the
            // pointer leaves it. Example: with a 4 by 4 DragSize and a press at (100, 50), the box
            // spans x 98 to 101 and y 48 to 51, so a move to (103, 50) starts a drag.
            if (rowIndexFromMouseDown >= 0)
            {
                // Remember the point where the mouse down occurred. The DragSize indicates the size that the mouse can move before a drag event should be started.                
                Size dragSize = SystemInformation.DragSize;

                // Create a rectangle using the DragSize, with the mouse position being at the center of the rectangle.
                dragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize);

                // Store the mouse down args in case the mouse up needs to be faked
                dgSearchContactsMouseDownArgs = e;
            }
            else
            {
                // Reset the rectangle if the mouse is not over a row in the grid.
                dragBoxFromMouseDown = Rectangle.Empty;
                // Cleared so a later MouseUp has no press to replay.
                dgSearchContactsMouseDownArgs = null;
            }
        }
        private void dgSearchContacts_MouseMove(object sender, MouseEventArgs e)
        {
            // Only a left-button move can start a drag. A press outside any row leaves the box
            // empty, so it never starts one.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                // If the mouse moves outside the rectangle, start the drag.
                if (dragBoxFromMouseDown != Rectangle.Empty && !dragBoxFromMouseDown.Contains(e.X, e.Y))
                {
                    // The contact to drag is passed to the DoDragDrop method in the DataObject parameter. DragDropEffects.Move may need to be changed to other effect if desired.
                    dgSearchContacts.DoDragDrop(dgSearchContacts.SelectedRows, DragDropEffects.Move);
                }
            }
        }
        /// <summary>
        /// A drop back on a search grid is accepted but does nothing.
        /// </summary>
        private void dgSearchContacts_DragDrop(object sender, DragEventArgs e) { }
        private void dgSearchContacts_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }
        private void dgSearchBusinesses_MouseDown(object sender, MouseEventArgs e)
        {
            // Get the index of the item the mouse is below.
            rowIndexFromMouseDown = dgSearchBusinesses.HitTest(e.X, e.Y).RowIndex;

            if (rowIndexFromMouseDown >= 0)
            {
                // Remember the point where the mouse down occurred. The DragSize indicates the size that the mouse can move before a drag event should be started.                
                Size dragSize = SystemInformation.DragSize;

                // Create a rectangle using the DragSize, with the mouse position being at the center of the rectangle.
                dragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize);
            }
            else
                // Reset the rectangle if the mouse is not over a row in the grid.
                dragBoxFromMouseDown = Rectangle.Empty;
        }
        private void dgSearchBusinesses_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                // If the mouse moves outside the rectangle, start the drag.
                if (dragBoxFromMouseDown != Rectangle.Empty && !dragBoxFromMouseDown.Contains(e.X, e.Y))
                {
                    // The contact to drag is passed to the DoDragDrop method in the DataObject parameter. DragDropEffects.Move may need to be changed to other effect if desired.
                    dgSearchContacts.DoDragDrop(dgSearchContacts.SelectedRows, DragDropEffects.Move);
                }
            }
        }
        private void dgSearchBusinesses_DragDrop(object sender, DragEventArgs e) { }
        private void dgSearchBusinesses_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }
        /// <summary>
        /// The dropped data is not read; the rows added are the ones currently selected in the
        /// search grid. The drop acts only when DragOver set Move.
        /// </summary>
        private void dgAttachContacts_DragDrop(object sender, DragEventArgs e)
        {
            // Only allow the add if it is a move effect. Only occurs if the DoDragDrop method was used to initilize the DragDrop event.
            if (e.Effect == DragDropEffects.Move)
                AddRowsToAttachContactsGrid();
        }
        /// <summary>
        /// Setting Move here is what lets the drag be accepted and DragDrop run.
        /// </summary>
        private void dgAttachContacts_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }
        private void dgAttachBusiness_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Effect == DragDropEffects.Move)
                AddRowToAttachBusinessGrid();
        }
        private void dgAttachBusiness_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }
        /// <summary>
        /// Clears the selection so no row shows the highlight.
        /// </summary>
        private void dgAttachContacts_SelectionChanged(object sender, EventArgs e)
        {
            // This eliminates the cells from being visible selected
            if (dgAttachContacts.SelectedCells.Count > 0)
            {
                dgAttachContacts.SelectedCells[0].Selected = false;
            }
        }
        private void dgAttachBusiness_SelectionChanged(object sender, EventArgs e)
        {
            if (dgAttachBusiness.SelectedCells.Count > 0)
            {
                dgAttachBusiness.SelectedCells[0].Selected = false;
            }
        }
        private void dgAttachDocuments_SelectionChanged(object sender, EventArgs e)
        {
            if (dgAttachDocuments.SelectedCells.Count > 0)
            {
                dgAttachDocuments.SelectedCells[0].Selected = false;
            }
        }
        /// <summary>
        /// In business mode the unmatched grid is disabled and its selection cleared.
        /// </summary>
        private void dgUnmatchedContacts_SelectionChanged(object sender, EventArgs e)
        {
            //Disable the Unmatched Contacts Grid when the Search Businesses is being used
            if (dgUnmatchedContacts.SelectedCells.Count > 0 && chkShowBusinesses.Checked)
            {
                dgUnmatchedContacts.Enabled = false;
                dgUnmatchedContacts.SelectedCells[0].Selected = false;
            }
            else
            {
                dgUnmatchedContacts.Enabled = true;
            }
        }
        /// <summary>
        /// Draws the Primary bool column as radio buttons so it reads as a single choice; DBNull
        /// counts as unselected.
        /// </summary>
        private void dgAttachContacts_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (dgAttachContacts.Columns["rdoPrimary"] == null)
                return;

            // Ensure that the cell being drawn is in the Primary column and is not part of a header
            if (e.ColumnIndex == dgAttachContacts.Columns["rdoPrimary"].Index && e.RowIndex >= 0)
            {
                // Paint the background
                e.PaintBackground(e.ClipBounds, true);

                // Calculate the position where the radio button should be drawn
                Rectangle rectRadioButton = new Rectangle();
                rectRadioButton.Width = 14;
                rectRadioButton.Height = 14;
                // The 14 by 14 button is centered in the cell. Example: in a cell 58 wide and 22
                // high at (X, Y), it lands at (X + 22, Y + 4).
                rectRadioButton.X = e.CellBounds.X + (e.CellBounds.Width - rectRadioButton.Width) / 2;
                rectRadioButton.Y = e.CellBounds.Y + (e.CellBounds.Height - rectRadioButton.Height) / 2;
                // Check to see if this cell should contain a selected radio button
                if (e.Value == DBNull.Value || (bool)e.Value == false)
                {
                    // Draw an unselected radio button
                    ControlPaint.DrawRadioButton(e.Graphics, rectRadioButton, ButtonState.Normal);
                }
                else
                {
                    // Draw a selected radio button
                    ControlPaint.DrawRadioButton(e.Graphics, rectRadioButton, ButtonState.Checked);
                }

                e.Paint(e.ClipBounds, DataGridViewPaintParts.Focus);
                // Handled stops the grid from painting its own checkbox over the radio button;
                // only the focus rectangle is painted on top.
                e.Handled = true;
            }
        }
        private void dgAttachContacts_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // rdoPrimary here is the designer's grid column. The row is looked up by iconkey and
            // ibuskey in the table, not by grid index, so this still works after sorting.
            if (e.ColumnIndex == rdoPrimary.Index && e.RowIndex != -1)
            {
                //iconkey from datagridview information
                int iconkey = Convert.ToInt32(dgAttachContacts.Rows[e.RowIndex].Cells["attachIconkey"].Value);
                int ibuskey = Convert.ToInt32(dgAttachContacts.Rows[e.RowIndex].Cells["attachIbuskey"].Value);
                DataRow[] arr = dtAttachContacts.Select("iconkey=" + iconkey + " AND ibuskey=" + ibuskey);
                
                if (arr.Any())
                {
                    // Clicking the row that is already primary changes nothing.
                    if (arr[0]["rdoPrimary"] == DBNull.Value || !Convert.ToBoolean(arr[0]["rdoPrimary"]))
                    {
                        //check the checkbox in the datagridview, datatable, and sets other values to false
                        arr[0]["rdoPrimary"] = true;

                        // Clearing the column's ReadOnly unlocks every cell in it, including the
                        // old primary's, before the new primary's cell is locked.
                        DataGridViewColumn ckAttach = dgAttachContacts.Columns["chkAttach"];
                        if (ckAttach != null)
                            ckAttach.ReadOnly = false;

                        dgAttachContacts.Rows[e.RowIndex].Cells["chkAttach"].ReadOnly = true;
                        arr[0]["chkAttach"] = true;

                        // Exactly one row stays primary: every other row is reset to false.
                        for (int i = 0; i < dtAttachContacts.Rows.Count; i++)
                        {
                            if (dtAttachContacts.Rows[i] != arr[0])
                            {
                                dtAttachContacts.Rows[i]["rdoPrimary"] = false;
                            }
                        }
                    }
                }
            }
        }
        private void dgAttachContacts_Sorted(object sender, EventArgs e)
        {
            // Sorting rebuilds the grid rows and loses the cell-level lock, so the column is
            // unlocked and the primary's attach cell is locked again.
            DataGridViewColumn ckAttach = dgAttachContacts.Columns["chkAttach"];
            if (ckAttach != null)
                ckAttach.ReadOnly = false;

            for (int i = 0; i < dgAttachContacts.Rows.Count; i++)
            {
                if (Convert.ToBoolean(dgAttachContacts.Rows[i].Cells["rdoPrimary"].Value))
                {
                    dgAttachContacts.Rows[i].Cells["chkAttach"].ReadOnly = true;
                }
            }
        }
        private void dgAttachDocuments_Sorted(object sender, EventArgs e)
        {
            // Since this datagridview is recreating itself from the datatable, the chkAttachDocument needs to be false, not checked, and readonly
            for (int x = 0; x < dgAttachDocuments.Rows.Count; x++)
            {
                if (!Convert.ToBoolean(dgAttachDocuments.Rows[x].Cells["ValidSize"].Value) || !Convert.ToBoolean(dgAttachDocuments.Rows[x].Cells["ValidExtension"].Value))
                {
                    dgAttachDocuments.Rows[x].Cells["chkAttachDocument"].Value = false;
                    dgAttachDocuments.Rows[x].Cells["chkAttachDocument"].ReadOnly = true;
                    dgAttachDocuments.Rows[x].Cells["File"].Style = new DataGridViewCellStyle { Font = new Font(dgAttachDocuments.Font, FontStyle.Italic), ForeColor = Color.Gray };  // gray out the message
                }
            }
        }
        private void dgSearchContacts_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            AddRowsToAttachContactsGrid();
        }
        private void AddRowsToAttachContactsGrid()
        {
            // Add contact to dgAttachContacts on double-click
            for (int x = 0; x < dgSearchContacts.SelectedRows.Count; x++)
            {
                int contactKey = Convert.ToInt32(dgSearchContacts.SelectedRows[x].Cells["iconkey"].Value);
                int ibuskey = Convert.ToInt32(dgSearchContacts.SelectedRows[x].Cells["srchIbuskey"].Value);

                // A contact already attached under the same business is skipped; the same iconkey
                // under another ibuskey becomes a separate row.
                if (!dtAttachContacts.AsEnumerable().Any(row =>
                ibuskey == row.Field<int>("ibuskey") && contactKey == row.Field<int>("iconkey")))
                {
                    EnumerableRowCollection<DataRow> drRow = dtSearchContacts.AsEnumerable().Where(row =>
                    ibuskey == row.Field<int>("ibuskey") && contactKey == row.Field<int>("iconkey")).Select(row => row);

                    // Create row in dtAttachContacts
                    DataRow dr = dtAttachContacts.NewRow();
                    dr["chkAttach"] = true;
                    // The first contact added to an empty table becomes primary.
                    dr["rdoPrimary"] = dtAttachContacts.Rows.Count == 0;
                    dr["Name"] = drRow.First()["Name"];
                    dr["iconkey"] = drRow.First()["iconkey"];
                    dr["ibuskey"] = drRow.First()["ibuskey"];
                    dr["Cbusiness"] = drRow.First()["Cbusiness"];
                    dr["Ccity"] = drRow.First()["Ccity"];
                    dr["Crep"] = drRow.First()["Crep"];

                    dtAttachContacts.Rows.Add(dr);

                    // Enable Create Activity button
                    btnCreateActivity.Enabled = true;
                }
            }
            // A lone contact is the primary, so its attach box is locked.
            if (dtAttachContacts.Rows.Count == 1)
            {
                dgAttachContacts.Rows[0].Cells["chkAttach"].ReadOnly = true;
            }
        }
        private void dgSearchBusinesses_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            AddRowToAttachBusinessGrid();
        }
        /// <summary>
        /// At most one business is ever attached: each new selection replaces the previous one.
        /// </summary>
        private void AddRowToAttachBusinessGrid()
        {
            for (int x = 0; x < dgSearchBusinesses.SelectedRows.Count; x++)
            {
                int ibuskey = Convert.ToInt32(dgSearchBusinesses.SelectedRows[x].Cells["srchbusIbuskey"].Value);

                // Re-adding the business that is already attached does nothing.
                if (!dtAttachBusiness.AsEnumerable().Any(row => ibuskey == row.Field<int>("ibuskey")))
                {
                    EnumerableRowCollection<DataRow> drRow = dtSearchBusinesses.AsEnumerable().Where(row =>
                    ibuskey == row.Field<int>("ibuskey")).Select(row => row);

                    // Only allow one Business to be remain in datagridview taken from search okt 16 2014
                    dtAttachBusiness.Clear();

                    // Create row for dtAttachBusiness
                    DataRow dr = dtAttachBusiness.NewRow();
                    dr["ibuskey"] = drRow.First()["ibuskey"];
                    dr["Cbusiness"] = drRow.First()["Cbusiness"];
                    dr["Ccity"] = drRow.First()["Ccity"];
                    dr["Crep"] = drRow.First()["Crep"];

                    dtAttachBusiness.Rows.Add(dr);

                    // Enable Create Activity button
                    btnCreateActivity.Enabled = true;
                }
            }
        }
        // Based off http://stackoverflow.com/questions/6319624/datagridview-mousedown-event-and-its-args
        private void dgSearchContacts_MouseUp(object sender, MouseEventArgs e)
        {
            if (dgSearchContactsMouseDownArgs != null && (e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                // Fake the original mouse down event that was stored on the MouseDown so the DataGridView Selects the clicked row
                base.OnMouseDown(dgSearchContactsMouseDownArgs);
            }
            base.OnMouseUp(e); 
        }
        /// <summary>
        /// Cancellation only sets a flag; GetData stops at its next check, and SetupForm then
        /// returns early.
        /// </summary>
        private void CreateActivityForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (backgroundWorker.IsBusy)
            {
                backgroundWorker.CancelAsync();
            }
        }
        private void txtSearch_Leave(object sender, EventArgs e)
        {
            // Remove any trailing spaces
            txtSearch.Text = txtSearch.Text.Trim();
        }
    }
}
