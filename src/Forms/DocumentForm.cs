/*
 * Shows a dialog where the user ticks attachments of the first current item and sets a document
 * type and description, then queues a Document and starts a quick add. Load lays a loading overlay
 * over the form and builds a "check all" box in the grid header. Shown starts a BackgroundWorker:
 * GetData fills the shared fields, and SetupForm binds them on the UI thread and locks rows that
 * fail the size or extension checks. After that, the header box, grid edits, the type list and the
 * description box all call one routine that sets whether Add is enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using ZennoRel.Common;
using ZennoRel.Models;


namespace ZennoRel.Forms
{
    public partial class DocumentForm : Form
    {
        /// <summary>
        /// Must be set before the form is shown, because the worker and the Add button read its
        /// apiClient, currentItems and currentDocuments.
        /// </summary>
        internal AddinModule ParentApplication { get; set; }

        /// <summary>
        /// Replaced by a cancellable instance in DocumentForm_Shown. If the form closes before
        /// Shown, FormClosing sees this unstarted worker, which is not busy.
        /// </summary>
        private BackgroundWorker backgroundWorker = new BackgroundWorker();
        /// <summary>
        /// "Check all" box placed over the header of the checkbox column. It stays disabled until
        /// SetupForm finds a valid attachment.
        /// </summary>
        private CheckBox chkAttachments;
        /// <summary>
        /// Attachments of the first current item, bound to the grid. It needs the columns
        /// chkAttachDocument, ValidSize, ValidExtension and IgnoredExtension. It stays null if the
        /// API does not allow adding documents.
        /// </summary>
        private DataTable dtAttachments = null;

        private List<string> documentTypes = null;
        private string documentTypeLabel = null;
        private string documentDescriptionLabel = null;

        /// <summary>
        /// Overlay that hides the controls until SetupForm succeeds and disposes it.
        /// </summary>
        private Panel loadPanel;

        public DocumentForm()
        {
            InitializeComponent();
        }

        # region Form Events

        private void DocumentForm_Load(object sender, EventArgs e)
        {
            // The overlay is sized to the whole form and brought in front of the attachments
            // panel, so nothing can be used while data loads.
            loadPanel = Utilities.CreateLoadPanel(this.Width, this.Height);
            this.Controls.Add(loadPanel);

            pnlAttachDocuments.SendToBack();
            loadPanel.BringToFront();
            CreateCheckAllCheckboxes();
        }

        private void DocumentForm_Shown(object sender, EventArgs e)
        {
            // The worker starts on Shown rather than Load, so the form and its overlay are painted
            // before the fetch begins.
            backgroundWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
            backgroundWorker.DoWork += new DoWorkEventHandler(GetData);
            backgroundWorker.RunWorkerCompleted +=
                new RunWorkerCompletedEventHandler(SetupForm);
            backgroundWorker.RunWorkerAsync();
        }

        private void GetData(object sender, DoWorkEventArgs e)
        {
            // When adding documents is not allowed, the worker leaves every field null. SetupForm
            // still runs and binds those nulls.
            if (!ParentApplication.apiClient.CanAddDocument.Value) { return; }

            // Each step checks for cancellation, so a form closed mid-load skips the remaining
            // calls.
            if (!backgroundWorker.CancellationPending)
            {
                dtAttachments = ParentApplication.currentItems[0].Attachments;
            }

            if (!backgroundWorker.CancellationPending)
            {
                DocumentType docType = Utilities.GetDocumentTypesAndLabels(ParentApplication.apiClient);

                documentTypes = docType.Types;
                documentTypeLabel = docType.TypeLabel;
                documentDescriptionLabel = docType.DescriptionLabel;
            }

        }

        private void SetupForm(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cancellation comes only from FormClosing, so the controls may already be going away
            // and must not be touched.
            if (backgroundWorker.CancellationPending) { return; }

            // An exception thrown in GetData arrives here as e.Error rather than being raised on
            // the worker thread.
            if (e.Error != null)
            {
                ParentApplication.ShowErrorForm(e.Error);
                this.Close();
                return;
            }

            try
            {
                dgAttachDocuments.AutoGenerateColumns = false;
                dgAttachDocuments.DataSource = dtAttachments;

                if (dtAttachments != null && dtAttachments.Rows.Count > 0)
                {
                    bool ignoredFileExists = false;

                    // Any one fully valid row enables the type list, the description and the
                    // header box, and fills the description with the item's subject.
                    for (int i = 0; i < dgAttachDocuments.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(dgAttachDocuments.Rows[i].Cells["ValidSize"].Value) &&
                            Convert.ToBoolean(dgAttachDocuments.Rows[i].Cells["ValidExtension"].Value))
                        {
                            cboDocumentType.Enabled = true;
                            txtDocumentDescription.Enabled = true;
                            chkAttachments.Enabled = true;
                            txtDocumentDescription.Text = ParentApplication.currentItems[0].Subject;
                        }

                        // A row that fails either check is unticked, made read-only and shown in
                        // grey italics, and the error icon appears.
                        if (!Convert.ToBoolean(dgAttachDocuments.Rows[i].Cells["ValidSize"].Value) ||
                            !Convert.ToBoolean(dgAttachDocuments.Rows[i].Cells["ValidExtension"].Value))
                        {
                            ignoredFileExists = true;
                            picBoxAttachments.Visible = true;
                            dgAttachDocuments.Rows[i].Cells["chkAttachDocument"].Value = false;
                            dgAttachDocuments.Rows[i].Cells["chkAttachDocument"].ReadOnly = true;

                            dgAttachDocuments.Rows[i].Cells["File"].Style = new DataGridViewCellStyle
                            { Font = new Font(dgAttachDocuments.Font, FontStyle.Italic), ForeColor = Color.Gray };
                        }
                        // An ignored extension does not lock the row. It only prevents the
                        // automatic check-all below.
                        if (Convert.ToBoolean(dgAttachDocuments.Rows[i].Cells["IgnoredExtension"].Value))
                        {
                            ignoredFileExists = true;
                        }
                    }

                    // The header box starts unchecked, so setting true raises CheckedChanged and
                    // ticks every valid row. For example, with three valid files and none ignored,
                    // all three end up ticked. With any invalid or ignored file the value stays
                    // false, no event fires and nothing is ticked.
                    chkAttachments.Checked = !ignoredFileExists;
                }

                cboDocumentType.DataSource = new BindingSource(documentTypes, "");

                lblDocumentType.Text = documentTypeLabel;
                lblDocumentDescription.Text = documentDescriptionLabel;

                // Disposing the overlay removes it from the form and reveals the bound controls.
                // This happens only when setup succeeds.
                loadPanel.Dispose();
            }
            catch (Exception ex)
            {
                ParentApplication.ShowErrorForm(ex);
                this.Close();
                return;
            }
        }

        #endregion

        #region Attachments

        private void CreateCheckAllCheckboxes()
        {
            chkAttachments = new CheckBox();
            // Column 0, row -1 is the header cell of the checkbox column. The box is added as a
            // child of the grid, so it sits over that header.
            Rectangle Rect = dgAttachDocuments.GetCellDisplayRectangle(0, -1, true);
            chkAttachments.Size = new Size(18, 18);
            chkAttachments.Location = Rect.Location;
            chkAttachments.CheckAlign = ContentAlignment.MiddleCenter;
            chkAttachments.Enabled = false;
            chkAttachments.CheckedChanged += new EventHandler(chkAttachments_CheckedChanged);
            dgAttachDocuments.Controls.Add(chkAttachments);
        }

        private void chkAttachments_CheckedChanged(object sender, EventArgs e)
        {
            // Values are written to the DataTable rather than to the grid cells. Only rows passing
            // both checks change, so locked rows stay unticked.
            for (int i = 0; i < dtAttachments.Rows.Count; i++)
            {
                if (Convert.ToBoolean(dtAttachments.Rows[i]["ValidSize"]) &&
                    Convert.ToBoolean(dtAttachments.Rows[i]["ValidExtension"]))
                {
                    dtAttachments.Rows[i]["chkAttachDocument"] = chkAttachments.Checked;
                }
            }

            // Rebinding makes the grid show the new table values. It also drops the per-cell
            // ReadOnly and Style settings, which is why the loop below applies them again.
            dgAttachDocuments.DataSource = null;
            dgAttachDocuments.DataSource = dtAttachments;

            for (int i = 0; i < (dgAttachDocuments.Rows.Count); i++)
            {
                if (!Convert.ToBoolean(dgAttachDocuments.Rows[i].Cells["ValidSize"].Value) ||
                    !Convert.ToBoolean(dgAttachDocuments.Rows[i].Cells["ValidExtension"].Value))
                {
                    dgAttachDocuments.Rows[i].Cells["chkAttachDocument"].Value = false;
                    dgAttachDocuments.Rows[i].Cells["chkAttachDocument"].ReadOnly = true;

                    dgAttachDocuments.Rows[i].Cells["File"].Style = new DataGridViewCellStyle
                    { Font = new Font(dgAttachDocuments.Font, FontStyle.Italic), ForeColor = Color.Gray };
                }
            }

            dgAttachDocuments.EndEdit();

            EnableOrDisableAddAttachmentsButton();
        }

        /// <summary>
        /// After a sort, the invalid rows are relocked and restyled, so the locking follows those
        /// rows into their new positions.
        /// </summary>
        private void dgAttachDocuments_Sorted(object sender, EventArgs e)
        {
            for (int i = 0; i < dgAttachDocuments.Rows.Count; i++)
            {
                if (!Convert.ToBoolean(dgAttachDocuments.Rows[i].Cells["ValidSize"].Value) ||
                    !Convert.ToBoolean(dgAttachDocuments.Rows[i].Cells["ValidExtension"].Value))
                {
                    dgAttachDocuments.Rows[i].Cells["chkAttachDocument"].Value = false;
                    dgAttachDocuments.Rows[i].Cells["chkAttachDocument"].ReadOnly = true;

                    dgAttachDocuments.Rows[i].Cells["File"].Style = new DataGridViewCellStyle
                    { Font = new Font(dgAttachDocuments.Font, FontStyle.Italic), ForeColor = Color.Gray };
                }
            }

        }

        private void txtDocumentDescription_Leave(object sender, EventArgs e)
        {
            EnableOrDisableAddAttachmentsButton();
        }

        private void cboDocumentType_SelectedValueChanged(object sender, EventArgs e)
        {
            EnableOrDisableAddAttachmentsButton();
        }

        private void txtDocumentDescription_KeyUp(object sender, KeyEventArgs e)
        {
            EnableOrDisableAddAttachmentsButton();
        }

        /// <summary>
        /// Add is allowed with nothing ticked, since the item can be added without attachments.
        /// Once any row is ticked, both a non-blank type and a non-blank description are required.
        /// For example, one ticked file with an empty description disables Add.
        /// </summary>
        private void EnableOrDisableAddAttachmentsButton()
        {
            if (dtAttachments == null ||
                !dtAttachments.AsEnumerable().Any(r => r.Field<bool>("chkAttachDocument")))
            {
                btnAddAttachments.Enabled = true;
                return;
            }

            if (dtAttachments.AsEnumerable().Any(r => r.Field<bool>("chkAttachDocument")))
            {
                if (cboDocumentType.SelectedValue == null ||
                    string.IsNullOrEmpty(cboDocumentType.SelectedValue.ToString().Trim()) ||
                    string.IsNullOrEmpty(txtDocumentDescription.Text.Trim()))
                { btnAddAttachments.Enabled = false; }
                else { btnAddAttachments.Enabled = true; }
            }
        }

        private void dgAttachDocuments_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Only the checkbox column (index 0) matters. Row -1 is the header.
            if (e.ColumnIndex == 0 && e.RowIndex != -1)
            {
                EnableOrDisableAddAttachmentsButton();
            }
        }

        private void dgAttachDocuments_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.ColumnIndex == 0 && e.RowIndex != -1)
            {
                // A checkbox cell holds its change in edit mode. Ending the edit on mouse-up
                // commits it at once, so CellValueChanged refreshes the Add button without waiting
                // for focus to leave the cell.
                dgAttachDocuments.EndEdit();
            }
        }

        #endregion

        private void DocumentForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Requesting cancellation makes GetData skip remaining steps and makes SetupForm
            // return without touching controls.
            if (backgroundWorker.IsBusy) { backgroundWorker.CancelAsync(); }
        }

        private void btnAddAttachments_Click(object sender, EventArgs e)
        {
            if (dtAttachments != null)
            {
                // This repeats the rule from EnableOrDisableAddAttachmentsButton. The message uses
                // the label texts, which come from the API.
                if (dtAttachments.AsEnumerable().Any(r => r.Field<bool>("chkAttachDocument")))
                {
                    if (cboDocumentType.SelectedValue == null || string.IsNullOrEmpty(cboDocumentType.SelectedValue.ToString().Trim()) || string.IsNullOrEmpty(txtDocumentDescription.Text.Trim()))
                    {
                        MessageBoxForm missingDataForm = new MessageBoxForm()
                        {
                            Message = lblDocumentType.Text + " and " + lblDocumentDescription.Text + " are required if attachments are being added."
                        };
                        missingDataForm.ShowDialog();
                        return;
                    }
                }
            }

            this.Cursor = Cursors.WaitCursor;

            try
            {
                // The Document is keyed on the first current item's EntryId and added to
                // currentDocuments before QuickAddSingleItem runs. A blank type list gives a null
                // DocumentType.
                ParentApplication.currentDocuments.Add(new Document()
                {
                    EntryId = ParentApplication.currentItems[0].EntryId,
                    DocumentType = (cboDocumentType.SelectedValue == null) ?
                                                    null : cboDocumentType.SelectedValue.ToString(),
                    Description = txtDocumentDescription.Text.Trim()
                });

                MessageBoxForm qaForm = new MessageBoxForm
                {
                    Text = "Add-in Progress",
                    Message = "Do not close your Outlook application until you receive a confirmation message.",
                    TimerInterval = 4000
                };
                // This progress notice is modal, so the quick add starts only after it closes.
                qaForm.ShowDialog();

                ParentApplication.QuickAddSingleItem();
                this.Close();
            }
            catch (Exception ex)
            {
                // On failure the dialog stays open so the user can retry. The finally block
                // restores the cursor on every path.
                ParentApplication.ShowErrorForm(ex);
                return;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e) { this.Close(); }
    }
}
