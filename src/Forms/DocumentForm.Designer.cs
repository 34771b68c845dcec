namespace ZennoRel.Forms
{
    partial class DocumentForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocumentForm));
            this.pnlAttachDocuments = new System.Windows.Forms.Panel();
            this.txtDocumentDescription = new System.Windows.Forms.TextBox();
            this.lblDocumentDescription = new System.Windows.Forms.Label();
            this.cboDocumentType = new System.Windows.Forms.ComboBox();
            this.lblDocumentType = new System.Windows.Forms.Label();
            this.picBoxAttachments = new System.Windows.Forms.PictureBox();
            this.dgAttachDocuments = new System.Windows.Forms.DataGridView();
            this.chkAttachDocument = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.File = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ValidSize = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.ValidExtension = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.IgnoredExtension = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.lblAttachments = new System.Windows.Forms.Label();
            this.btnAddAttachments = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlAttachDocuments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxAttachments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgAttachDocuments)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlAttachDocuments
            // 
            this.pnlAttachDocuments.BackColor = System.Drawing.SystemColors.Control;
            this.pnlAttachDocuments.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlAttachDocuments.Controls.Add(this.txtDocumentDescription);
            this.pnlAttachDocuments.Controls.Add(this.lblDocumentDescription);
            this.pnlAttachDocuments.Controls.Add(this.cboDocumentType);
            this.pnlAttachDocuments.Controls.Add(this.lblDocumentType);
            this.pnlAttachDocuments.Controls.Add(this.picBoxAttachments);
            this.pnlAttachDocuments.Controls.Add(this.dgAttachDocuments);
            this.pnlAttachDocuments.Controls.Add(this.lblAttachments);
            this.pnlAttachDocuments.Location = new System.Drawing.Point(5, 5);
            this.pnlAttachDocuments.Name = "pnlAttachDocuments";
            this.pnlAttachDocuments.Size = new System.Drawing.Size(294, 246);
            this.pnlAttachDocuments.TabIndex = 4;
            // 
            // txtDocumentDescription
            // 
            this.txtDocumentDescription.Enabled = false;
            this.txtDocumentDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDocumentDescription.Location = new System.Drawing.Point(10, 217);
            this.txtDocumentDescription.MaxLength = 180;
            this.txtDocumentDescription.Name = "txtDocumentDescription";
            this.txtDocumentDescription.Size = new System.Drawing.Size(269, 21);
            this.txtDocumentDescription.TabIndex = 6;
            this.txtDocumentDescription.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtDocumentDescription_KeyUp);
            this.txtDocumentDescription.Leave += new System.EventHandler(this.txtDocumentDescription_Leave);
            // 
            // lblDocumentDescription
            // 
            this.lblDocumentDescription.AutoSize = true;
            this.lblDocumentDescription.BackColor = System.Drawing.SystemColors.Control;
            this.lblDocumentDescription.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDocumentDescription.Location = new System.Drawing.Point(7, 201);
            this.lblDocumentDescription.Name = "lblDocumentDescription";
            this.lblDocumentDescription.Size = new System.Drawing.Size(111, 13);
            this.lblDocumentDescription.TabIndex = 5;
            this.lblDocumentDescription.Text = "Document Description";
            // 
            // cboDocumentType
            // 
            this.cboDocumentType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDocumentType.Enabled = false;
            this.cboDocumentType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboDocumentType.FormattingEnabled = true;
            this.cboDocumentType.Location = new System.Drawing.Point(10, 168);
            this.cboDocumentType.Name = "cboDocumentType";
            this.cboDocumentType.Size = new System.Drawing.Size(192, 21);
            this.cboDocumentType.TabIndex = 4;
            this.cboDocumentType.SelectedValueChanged += new System.EventHandler(this.cboDocumentType_SelectedValueChanged);
            // 
            // lblDocumentType
            // 
            this.lblDocumentType.AutoSize = true;
            this.lblDocumentType.BackColor = System.Drawing.SystemColors.Control;
            this.lblDocumentType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDocumentType.Location = new System.Drawing.Point(7, 152);
            this.lblDocumentType.Name = "lblDocumentType";
            this.lblDocumentType.Size = new System.Drawing.Size(82, 13);
            this.lblDocumentType.TabIndex = 3;
            this.lblDocumentType.Text = "Document Type";
            // 
            // picBoxAttachments
            // 
            this.picBoxAttachments.Image = global::ZennoRel.Properties.Resources.error;
            this.picBoxAttachments.Location = new System.Drawing.Point(95, 9);
            this.picBoxAttachments.Name = "picBoxAttachments";
            this.picBoxAttachments.Size = new System.Drawing.Size(19, 16);
            this.picBoxAttachments.TabIndex = 2;
            this.picBoxAttachments.TabStop = false;
            this.picBoxAttachments.Visible = false;
            // 
            // dgAttachDocuments
            // 
            this.dgAttachDocuments.AllowUserToAddRows = false;
            this.dgAttachDocuments.AllowUserToDeleteRows = false;
            this.dgAttachDocuments.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgAttachDocuments.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgAttachDocuments.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgAttachDocuments.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgAttachDocuments.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgAttachDocuments.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.chkAttachDocument,
            this.File,
            this.ValidSize,
            this.ValidExtension,
            this.IgnoredExtension});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(245)))), ((int)(((byte)(176)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgAttachDocuments.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgAttachDocuments.EnableHeadersVisualStyles = false;
            this.dgAttachDocuments.Location = new System.Drawing.Point(6, 31);
            this.dgAttachDocuments.MultiSelect = false;
            this.dgAttachDocuments.Name = "dgAttachDocuments";
            this.dgAttachDocuments.RowHeadersVisible = false;
            this.dgAttachDocuments.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgAttachDocuments.Size = new System.Drawing.Size(273, 109);
            this.dgAttachDocuments.StandardTab = true;
            this.dgAttachDocuments.TabIndex = 1;
            this.dgAttachDocuments.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgAttachDocuments_CellMouseUp);
            this.dgAttachDocuments.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgAttachDocuments_CellValueChanged);
            this.dgAttachDocuments.Sorted += new System.EventHandler(this.dgAttachDocuments_Sorted);
            // 
            // chkAttachDocument
            // 
            this.chkAttachDocument.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.chkAttachDocument.DataPropertyName = "chkAttachDocument";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.NullValue = false;
            this.chkAttachDocument.DefaultCellStyle = dataGridViewCellStyle4;
            this.chkAttachDocument.HeaderText = "";
            this.chkAttachDocument.MinimumWidth = 20;
            this.chkAttachDocument.Name = "chkAttachDocument";
            this.chkAttachDocument.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.chkAttachDocument.Width = 20;
            // 
            // File
            // 
            this.File.DataPropertyName = "File";
            this.File.HeaderText = "File";
            this.File.Name = "File";
            this.File.ReadOnly = true;
            this.File.Width = 249;
            // 
            // ValidSize
            // 
            this.ValidSize.DataPropertyName = "ValidSize";
            this.ValidSize.HeaderText = "ValidSize";
            this.ValidSize.Name = "ValidSize";
            this.ValidSize.Visible = false;
            // 
            // ValidExtension
            // 
            this.ValidExtension.DataPropertyName = "ValidExtension";
            this.ValidExtension.HeaderText = "ValidExtension";
            this.ValidExtension.Name = "ValidExtension";
            this.ValidExtension.Visible = false;
            // 
            // IgnoredExtension
            // 
            this.IgnoredExtension.DataPropertyName = "IgnoredExtension";
            this.IgnoredExtension.HeaderText = "IgnoredExtension";
            this.IgnoredExtension.Name = "IgnoredExtension";
            this.IgnoredExtension.Visible = false;
            // 
            // lblAttachments
            // 
            this.lblAttachments.AutoSize = true;
            this.lblAttachments.BackColor = System.Drawing.SystemColors.Control;
            this.lblAttachments.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAttachments.Location = new System.Drawing.Point(3, 9);
            this.lblAttachments.Name = "lblAttachments";
            this.lblAttachments.Size = new System.Drawing.Size(86, 16);
            this.lblAttachments.TabIndex = 0;
            this.lblAttachments.Text = "Attachments";
            // 
            // btnAddAttachments
            // 
            this.btnAddAttachments.Enabled = false;
            this.btnAddAttachments.Location = new System.Drawing.Point(143, 257);
            this.btnAddAttachments.Name = "btnAddAttachments";
            this.btnAddAttachments.Size = new System.Drawing.Size(75, 23);
            this.btnAddAttachments.TabIndex = 5;
            this.btnAddAttachments.Text = "Add";
            this.btnAddAttachments.UseVisualStyleBackColor = true;
            this.btnAddAttachments.Click += new System.EventHandler(this.btnAddAttachments_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(224, 257);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // DocumentForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(304, 292);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAddAttachments);
            this.Controls.Add(this.pnlAttachDocuments);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DocumentForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Documents";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DocumentForm_FormClosing);
            this.Load += new System.EventHandler(this.DocumentForm_Load);
            this.Shown += new System.EventHandler(this.DocumentForm_Shown);
            this.pnlAttachDocuments.ResumeLayout(false);
            this.pnlAttachDocuments.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxAttachments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgAttachDocuments)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlAttachDocuments;
        private System.Windows.Forms.TextBox txtDocumentDescription;
        private System.Windows.Forms.Label lblDocumentDescription;
        private System.Windows.Forms.ComboBox cboDocumentType;
        private System.Windows.Forms.Label lblDocumentType;
        private System.Windows.Forms.PictureBox picBoxAttachments;
        private System.Windows.Forms.DataGridView dgAttachDocuments;
        private System.Windows.Forms.DataGridViewCheckBoxColumn chkAttachDocument;
        private System.Windows.Forms.DataGridViewTextBoxColumn File;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ValidSize;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ValidExtension;
        private System.Windows.Forms.DataGridViewCheckBoxColumn IgnoredExtension;
        private System.Windows.Forms.Label lblAttachments;
        private System.Windows.Forms.Button btnAddAttachments;
        private System.Windows.Forms.Button btnCancel;
    }
}
