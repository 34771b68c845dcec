/*
 * Lets the user choose which pending items with attachments get recorded, and give each chosen
 * attachment a document type and description. On load, the form fetches the type list and column
 * labels and builds the grid. It then adds one row per item in ParentApplication.currentItems that
 * is not yet added and has at least one attachment row with chkAttachDocument set. The two header
 * checkboxes and the cell handlers keep one rule: a row's attachments box can be checked only when
 * its item box is. Add writes Document entries to ParentApplication.currentDocuments and prunes
 * currentItems; Cancel removes every listed item from currentItems.
 */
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
    public partial class ItemAttachmentsForm : Form
    {
        /// <summary>
        /// Filled in Load from the API before BuildGrid runs, because the combo column's DataSource
        /// and the dropdown width both read it.
        /// </summary>
        private List<string> documentTypes;
        /// <summary>
        /// Header text for the combo column; if it is blank, btnAdd_Click falls back to "Document
        /// Type" in its message.
        /// </summary>
        private string documentTypeLabel;
        private string documentDescriptionLabel;
        /// <summary>
        /// Created in CreateCheckAllCheckboxes, so it is null until BuildGrid has run; Load reads
        /// its Height afterwards to size the header.
        /// </summary>
        private CheckBox chkAddAllItems;
        private CheckBox chkAddAllAttachments;

        /// <summary>
        /// Must be set before the form loads, since Load, Add and Cancel all read it and change its
        /// currentItems and currentDocuments lists.
        /// </summary>
        internal AddinModule ParentApplication { get; set; }

        public ItemAttachmentsForm()
        {
            InitializeComponent();
        }

        private void ItemAttachmentsForm_Load(object sender, EventArgs e)
        {
            // This must come before BuildGrid, which builds the combo column from these types and
            // labels.
            DocumentType documentType = Utilities.GetDocumentTypesAndLabels(ParentApplication.apiClient);
            documentTypes = documentType.Types;
            documentTypeLabel = documentType.TypeLabel;
            documentDescriptionLabel = documentType.DescriptionLabel;

            BuildGrid();

            foreach (IActivity item in ParentApplication.currentItems)
            {
                // Items already marked as added are skipped, so they are never listed and Cancel
                // never removes them.
                if (item.AddedToIxtafen == false)
                    if (item.Attachments != null)
                    {
                        // An item gets a row only if at least one of its attachment rows is marked
                        // for attaching.
                        if (item.Attachments.Rows.Cast<DataRow>().Any(row => Convert.ToBoolean(row["chkAttachDocument"])))
                        {
                            string currentUserEmail = Utilities.GetCurrentUserEmailAddress(ParentApplication.OutlookApp);
                            List<string> fromOrTo = new List<string>();

                            // For email, the current user is dropped from the recipients. Except
                            // also removes duplicates, and it matches case exactly. The sender
                            // check ignores case and surrounding spaces. Example: To a@x, Cc the
                            // user, sender b@x gives "a@x;b@x". Appointments keep every address,
                            // the sender included.
                            if (item is Email)  // Email
                            {
                                fromOrTo.AddRange(item.ToAddresses.Except(new List<string> { currentUserEmail }));
                                fromOrTo.AddRange(item.CcAddresses.Except(new List<string> { currentUserEmail }));
                                fromOrTo.AddRange(item.BccAddresses.Except(new List<string> { currentUserEmail }));
                                if (item.SenderAddress.ToLower().Trim() != currentUserEmail.ToLower().Trim())
                                {
                                    fromOrTo.Add(item.SenderAddress);
                                }
                            }
                            else  // Appointment
                            {
                                fromOrTo.AddRange(item.ToAddresses);
                                fromOrTo.AddRange(item.CcAddresses);
                                fromOrTo.AddRange(item.BccAddresses);
                                fromOrTo.Add(item.SenderAddress);
                            }

                            // Values follow the column order from BuildGrid. Both checkboxes start
                            // true to match the header boxes. The document type starts empty so
                            // validation forces a choice, and the description defaults to the
                            // subject.
                            dgItems.Rows.Add(new object[] { item.EntryId, true, item.StartDate.ToString("ddd M/d/yyyy h:mm tt"), string.Join(";", fromOrTo), item.Subject, true, "", item.Subject });
                        }
                    }
            }

            // Set the header height accordingly based on the height of the check all checkboxes.
            dgItems.ColumnHeadersHeight = chkAddAllItems.Height + 10;
        }

        /// <summary>
        /// Column order is relied on elsewhere: index 1 is chkAddItem and 5 is chkAddAttachments in
        /// CellValueChanged, CellMouseUp and the header rectangles.
        /// </summary>
        private void BuildGrid()
        {

            DataGridViewTextBoxColumn entryIdColumn = new DataGridViewTextBoxColumn()
            {
                Name = "entryId",
                DataPropertyName = "entryId",
                HeaderText = "entryId",
                ReadOnly = true,
                Visible = false
            };

            // The width fits the word "Item", the widest word of the header checkbox text placed
            // over this column.
            DataGridViewCheckBoxColumn chkAddItemColumn = new DataGridViewCheckBoxColumn(false)
            {
                Name = "chkAddItem",
                DataPropertyName = "chkAddItem",
                HeaderText = string.Empty,
                Resizable = DataGridViewTriState.False,
                Width = GetWidthOfCheckBox("Item", dgItems.DefaultCellStyle.Font)
            };

            DataGridViewTextBoxColumn dateColumn = new DataGridViewTextBoxColumn()
            {
                Name = "startDate",
                DataPropertyName = "startDate",
                HeaderText = "Date",
                ReadOnly = true,
                Resizable = DataGridViewTriState.False,
                Width = 140
            };

            DataGridViewTextBoxColumn fromToColumn = new DataGridViewTextBoxColumn()
            {
                Name = "fromOrTo",
                DataPropertyName = "fromOrTo",
                HeaderText = "Contacts",
                ReadOnly = true,
                Resizable = DataGridViewTriState.False,
                Width = 150
            };

            DataGridViewTextBoxColumn subjectColumn = new DataGridViewTextBoxColumn()
            {
                Name = "subject",
                DataPropertyName = "subject",
                HeaderText = "Subject",
                ReadOnly = true,
                Resizable = DataGridViewTriState.False,
                Width = 150
            };

            DataGridViewCheckBoxColumn chkAttachDocumentColumn = new DataGridViewCheckBoxColumn(false)
            {
                Name = "chkAddAttachments",
                DataPropertyName = "chkAddAttachments",
                HeaderText = string.Empty,
                Resizable = DataGridViewTriState.False,
                Width = GetWidthOfCheckBox("Attachments", dgItems.DefaultCellStyle.Font)
            };

            // The selectable values are the type strings loaded in Load. A starting value of ""
            // that is not among them raises DataError, which the empty handler absorbs.
            DataGridViewComboBoxColumn documentTypeColumn = new DataGridViewComboBoxColumn()
            {
                Name = "documentType",
                DataPropertyName = "documentType",
                HeaderText = documentTypeLabel,
                DataSource = documentTypes.ToArray(),
                Resizable = DataGridViewTriState.False,
                Width = GetWidthOfDropDown(dgItems.DefaultCellStyle.Font)
            };

            // Takes whatever grid width is left. Example: checkbox widths 31 and 70 and a dropdown
            // of 130 give 848 − (130+70+150+150+140+31) = 177.
            DataGridViewTextBoxColumn documentDescriptionColumn = new DataGridViewTextBoxColumn()
            {
                Name = "documentDescription",
                DataPropertyName = "documentDescription",
                HeaderText = documentDescriptionLabel,
                Resizable = DataGridViewTriState.False,
                Width = dgItems.Width - (documentTypeColumn.Width + chkAttachDocumentColumn.Width + subjectColumn.Width + fromToColumn.Width + dateColumn.Width + chkAddItemColumn.Width)
            };

            dgItems.Columns.Add(entryIdColumn);
            dgItems.Columns.Add(chkAddItemColumn);
            dgItems.Columns.Add(dateColumn);
            dgItems.Columns.Add(fromToColumn);
            dgItems.Columns.Add(subjectColumn);
            dgItems.Columns.Add(chkAttachDocumentColumn);
            dgItems.Columns.Add(documentTypeColumn);
            dgItems.Columns.Add(documentDescriptionColumn);

            CreateCheckAllCheckboxes();
        }

        /// <summary>
        /// Overlays real CheckBox controls on the header cells of columns 1 and 5, so it must run
        /// after the columns exist; row index −1 asks for the header cell's rectangle.
        /// </summary>
        private void CreateCheckAllCheckboxes()
        {

            // Build the "Add" label and checkbox for the chkAddItem column
            chkAddAllItems = new CheckBox();
            Rectangle rectAddAllItemsHeader = dgItems.GetCellDisplayRectangle(1, -1, false);
            chkAddAllItems.Size = new Size(GetWidthOfCheckBox("Item", dgItems.DefaultCellStyle.Font), 45);
            chkAddAllItems.AutoSize = true;
            chkAddAllItems.Location = rectAddAllItemsHeader.Location;
            // Same colour as the designer's column header BackColor, so the checkbox blends into
            // the header.
            chkAddAllItems.BackColor = Color.FromArgb(255, 224, 235, 247);
            chkAddAllItems.CheckAlign = ContentAlignment.BottomCenter;
            // Set before the handler is attached, so no row update runs here; it matches the true
            // defaults given to each row.
            chkAddAllItems.Checked = true;
            chkAddAllItems.Text = "Add" + Environment.NewLine + "Item";
            chkAddAllItems.TextAlign = ContentAlignment.TopCenter;
            chkAddAllItems.CheckedChanged += new EventHandler(chkAddAllItems_CheckedChanged);
            dgItems.Controls.Add(chkAddAllItems);

            // Build the "Add" label and checkbox for the chkAddAttachments column
            chkAddAllAttachments = new CheckBox();
            Rectangle rectAddAllAttachmentHeader = dgItems.GetCellDisplayRectangle(5, -1, false);
            chkAddAllAttachments.Size = new Size(GetWidthOfCheckBox("Attachments", dgItems.DefaultCellStyle.Font), 45);
            chkAddAllAttachments.AutoSize = true;
            chkAddAllAttachments.Location = rectAddAllAttachmentHeader.Location;
            chkAddAllAttachments.BackColor = Color.FromArgb(255, 224, 235, 247);
            chkAddAllAttachments.CheckAlign = ContentAlignment.BottomCenter;
            chkAddAllAttachments.Checked = true;
            chkAddAllAttachments.Text = "Add" + Environment.NewLine + "Attachments";
            chkAddAllAttachments.TextAlign = ContentAlignment.TopCenter;
            chkAddAllAttachments.CheckedChanged += new EventHandler(chkAddAllAttachments_CheckedChanged);
            dgItems.Controls.Add(chkAddAllAttachments);
        }

        /// <summary>
        /// Applies the header state to every row. Unchecking items also unchecks the attachments
        /// header, whose own handler then clears every attachments cell, keeping the rule that
        /// attachments need their item.
        /// </summary>
        private void chkAddAllItems_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < dgItems.Rows.Count; i++)
            {
                dgItems.Rows[i].Cells["chkAddItem"].Value = chkAddAllItems.Checked;
            }

            if (chkAddAllItems.Checked == false)
            {
                chkAddAllAttachments.Checked = false;
                for (int i = 0; i < dgItems.Rows.Count; i++)
                {
                    dgItems.Rows[i].Cells["chkAddAttachments"].Value = false;
                }
            }

            // Redraws the cell being edited so it shows the value set in code, not its stale edit
            // value.
            dgItems.RefreshEdit();
        }
        /// <summary>
        /// Checking the attachments header forces the items header on; that raises its handler only
        /// if the state really changes.
        /// </summary>
        private void chkAddAllAttachments_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < dgItems.Rows.Count; i++)
            {
                dgItems.Rows[i].Cells["chkAddAttachments"].Value = chkAddAllAttachments.Checked;
            }

            if (chkAddAllAttachments.Checked)
            {
                chkAddAllItems.Checked = true;
                for (int i = 0; i < dgItems.Rows.Count; i++)
                {
                    dgItems.Rows[i].Cells["chkAddItem"].Value = true;
                }
            }

            dgItems.RefreshEdit();
        }

        /// <summary>
        /// With a handler attached, the grid shows no default error dialog, for example for the
        /// empty starting combo value.
        /// </summary>
        private void dgItems_DataError(object sender, DataGridViewDataErrorEventArgs anError) { }

        /// <summary>
        /// Validates every row before changing anything. A failing row shows a message and returns
        /// without setting DialogResult, so the form stays open and currentDocuments is untouched.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgItems.Rows)
            {
                // Show the required document type and description
                if (Convert.ToBoolean(row.Cells["chkAddItem"].Value) && Convert.ToBoolean(row.Cells["chkAddAttachments"].Value))
                {
                    if (row.Cells["documentType"].Value == null || string.IsNullOrWhiteSpace(row.Cells["documentType"].Value.ToString().Trim()))
                    {
                        string documentTypeHeader = string.IsNullOrWhiteSpace(dgItems.Columns["documentType"].HeaderText) ? "Document Type" : dgItems.Columns["documentType"].HeaderText;
                        MessageBoxForm msgBoxForm = new MessageBoxForm
                        {
                            Message = "A " + documentTypeHeader + " is required for each attachment selected."
                        };
                        msgBoxForm.ShowDialog();
                        return;
                    }

                    if (row.Cells["documentDescription"].Value == null || string.IsNullOrWhiteSpace(row.Cells["documentDescription"].Value.ToString().Trim()))
                    {
                        string documentDescriptionHeader = string.IsNullOrWhiteSpace(dgItems.Columns["documentDescription"].HeaderText) ? "Document Description" : dgItems.Columns["documentDescription"].HeaderText;
                        MessageBoxForm msgBoxForm = new MessageBoxForm
                        {
                            Message = "A " + documentDescriptionHeader + " is required for each attachment selected."
                        };
                        msgBoxForm.ShowDialog();
                        return;
                    }
                }
            }

            // Rows with both boxes checked yield a Document. Rows with the item checked but
            // attachments unchecked stay in currentItems with no Document. Rows with the item
            // unchecked are removed from currentItems.
            foreach (DataGridViewRow row in dgItems.Rows)
            {
                if (Convert.ToBoolean(row.Cells["chkAddItem"].Value) && Convert.ToBoolean(row.Cells["chkAddAttachments"].Value))
                {
                    ParentApplication.currentDocuments.Add(new Document { EntryId = row.Cells["entryId"].Value.ToString(), DocumentType = row.Cells["documentType"].Value.ToString(), Description = row.Cells["documentDescription"].Value.ToString() });
                }
                // If the Attach Item box was unchecked then remove from currentItems as these items are no longer being recorded to Ixtafen.
                else if (!Convert.ToBoolean(row.Cells["chkAddItem"].Value))
                {
                    ParentApplication.currentItems.RemoveAll(s => s.EntryId == row.Cells["entryId"].Value.ToString());
                }
            }

            // Setting DialogResult closes a form shown with ShowDialog, returning Yes to the
            // caller.
            DialogResult = DialogResult.Yes;
        }

        /// <summary>
        /// Removes every listed item, checked or not, from currentItems; items the form never
        /// listed stay there.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgItems.Rows)
            {
                ParentApplication.currentItems.RemoveAll(s => s.EntryId == row.Cells["entryId"].Value.ToString());
            }

            DialogResult = DialogResult.No;
        }

        /// <summary>
        /// Header changes (row −1) are ignored. Setting a cell here raises this handler again, but
        /// the re-entered call finds the pair consistent and stops.
        /// </summary>
        private void dgItems_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1)
                return;

            // If the chkAddAttachment column is checked and chkAddItem column is unchecked.
            if (e.ColumnIndex == 5 && Convert.ToBoolean(dgItems.Rows[e.RowIndex].Cells[5].Value) && !Convert.ToBoolean(dgItems.Rows[e.RowIndex].Cells[1].Value))
            {
                dgItems.Rows[e.RowIndex].Cells[1].Value = true;
                return;
            }

            // If the chkAddItem column is unchecked and chkAddAttachment column is checked
            if (e.ColumnIndex == 1 && !Convert.ToBoolean(dgItems.Rows[e.RowIndex].Cells[1].Value) && Convert.ToBoolean(dgItems.Rows[e.RowIndex].Cells[5].Value))
                dgItems.Rows[e.RowIndex].Cells[5].Value = false;
        }

        /// <summary>
        /// A checkbox click is not committed until editing ends. Ending the edit on mouse up
        /// commits the click at once, so CellValueChanged can enforce the pairing right away.
        /// </summary>
        private void dgItems_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            //makes the grid act like combobox or checkbox
            if (e.RowIndex > -1)
            {
                if (e.ColumnIndex == 1 || e.ColumnIndex == 5)
                {
                    if (dgItems.Rows[e.RowIndex].Cells[e.ColumnIndex].IsInEditMode)
                    {
                        dgItems.EndEdit();
                    }
                }
            }
        }

        /// <summary>
        /// Uses a temporary ComboBox's Graphics to measure each non-empty type in the grid font.
        /// The width never goes below 100, and 30 is added for the button. Example: widest 142.6
        /// rounds to 143, returning 173; an empty list returns 130.
        /// </summary>
        private int GetWidthOfDropDown(Font font)
        {
            ComboBox cboSpecial = new ComboBox();
            Graphics g = cboSpecial.CreateGraphics();
            float maxWidth = 100.0F;

            foreach (string s in documentTypes)
            {
                if (!string.IsNullOrEmpty(s))
                {
                    if (g.MeasureString(s, font).Width > maxWidth)
                    {
                        maxWidth = g.MeasureString(s, font).Width;
                    }
                }
            }
            g.Dispose();
            cboSpecial.Dispose();

            return Convert.ToInt32(maxWidth) + 30;
        }

        /// <summary>
        /// Measures one word in the given font and adds 7. Example: a width of 24.4 rounds to 24,
        /// returning 31. Both the column widths and the header checkbox sizes use it.
        /// </summary>
        private int GetWidthOfCheckBox(string widestWord, Font font)
        {
            CheckBox ckbox = new CheckBox();
            Graphics g = ckbox.CreateGraphics();
            float maxWidth = g.MeasureString(widestWord, font).Width;
            g.Dispose();
            ckbox.Dispose();

            return Convert.ToInt32(maxWidth) + 7;
        }
    }
}
