namespace ZennoRel.Forms
{
    partial class CreateContactForm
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
            this.lblContact = new System.Windows.Forms.Label();
            this.lblContactName = new System.Windows.Forms.Label();
            this.lblContactEmail = new System.Windows.Forms.Label();
            this.lblBusiness = new System.Windows.Forms.Label();
            this.txtBusiness = new System.Windows.Forms.TextBox();
            this.lblCity = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.dgBusinesses = new System.Windows.Forms.DataGridView();
            this.colCbusiness = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCcity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCrep = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnCreate = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgBusinesses)).BeginInit();
            this.SuspendLayout();
            // 
            // lblContact
            // 
            this.lblContact.AutoSize = true;
            this.lblContact.Location = new System.Drawing.Point(12, 12);
            this.lblContact.Name = "lblContact";
            this.lblContact.Size = new System.Drawing.Size(90, 13);
            this.lblContact.TabIndex = 1;
            this.lblContact.Text = "Contact";
            // 
            // lblContactName
            // 
            this.lblContactName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblContactName.Location = new System.Drawing.Point(80, 12);
            this.lblContactName.Name = "lblContactName";
            this.lblContactName.Size = new System.Drawing.Size(360, 13);
            this.lblContactName.TabIndex = 2;
            // 
            // lblContactEmail
            // 
            this.lblContactEmail.Location = new System.Drawing.Point(80, 30);
            this.lblContactEmail.Name = "lblContactEmail";
            this.lblContactEmail.Size = new System.Drawing.Size(360, 13);
            this.lblContactEmail.TabIndex = 3;
            // 
            // lblBusiness
            // 
            this.lblBusiness.AutoSize = true;
            this.lblBusiness.Location = new System.Drawing.Point(12, 58);
            this.lblBusiness.Name = "lblBusiness";
            this.lblBusiness.Size = new System.Drawing.Size(90, 13);
            this.lblBusiness.TabIndex = 4;
            this.lblBusiness.Text = "Business";
            // 
            // txtBusiness
            // 
            this.txtBusiness.Location = new System.Drawing.Point(80, 55);
            this.txtBusiness.Name = "txtBusiness";
            this.txtBusiness.Size = new System.Drawing.Size(150, 21);
            this.txtBusiness.TabIndex = 5;
            // 
            // lblCity
            // 
            this.lblCity.AutoSize = true;
            this.lblCity.Location = new System.Drawing.Point(240, 58);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new System.Drawing.Size(90, 13);
            this.lblCity.TabIndex = 6;
            this.lblCity.Text = "City";
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(272, 55);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(100, 21);
            this.txtCity.TabIndex = 7;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(378, 54);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(70, 23);
            this.btnSearch.TabIndex = 8;
            this.btnSearch.Text = "Search";
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // dgBusinesses
            // 
            this.dgBusinesses.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCbusiness,
            this.colCcity,
            this.colCrep});
            this.dgBusinesses.AllowUserToAddRows = false;
            this.dgBusinesses.AllowUserToDeleteRows = false;
            this.dgBusinesses.AllowUserToResizeRows = false;
            this.dgBusinesses.BackgroundColor = System.Drawing.Color.White;
            this.dgBusinesses.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgBusinesses.Location = new System.Drawing.Point(12, 86);
            this.dgBusinesses.MultiSelect = false;
            this.dgBusinesses.Name = "dgBusinesses";
            this.dgBusinesses.ReadOnly = true;
            this.dgBusinesses.RowHeadersVisible = false;
            this.dgBusinesses.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgBusinesses.Size = new System.Drawing.Size(436, 200);
            this.dgBusinesses.TabIndex = 9;
            this.dgBusinesses.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgBusinesses_CellDoubleClick);
            // 
            // colCbusiness
            // 
            this.colCbusiness.DataPropertyName = "Cbusiness";
            this.colCbusiness.HeaderText = "Business";
            this.colCbusiness.Name = "colCbusiness";
            this.colCbusiness.ReadOnly = true;
            this.colCbusiness.Width = 200;
            // 
            // colCcity
            // 
            this.colCcity.DataPropertyName = "Ccity";
            this.colCcity.HeaderText = "City";
            this.colCcity.Name = "colCcity";
            this.colCcity.ReadOnly = true;
            this.colCcity.Width = 130;
            // 
            // colCrep
            // 
            this.colCrep.DataPropertyName = "Crep";
            this.colCrep.HeaderText = "Rep";
            this.colCrep.Name = "colCrep";
            this.colCrep.ReadOnly = true;
            this.colCrep.Width = 100;
            // 
            // btnCreate
            // 
            this.btnCreate.Enabled = false;
            this.btnCreate.Location = new System.Drawing.Point(292, 296);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Size = new System.Drawing.Size(75, 23);
            this.btnCreate.TabIndex = 10;
            this.btnCreate.Text = "Create";
            this.btnCreate.UseVisualStyleBackColor = true;
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(373, 296);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // CreateContactForm
            // 
            this.AcceptButton = this.btnSearch;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(460, 331);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCreate);
            this.Controls.Add(this.dgBusinesses);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.txtCity);
            this.Controls.Add(this.lblCity);
            this.Controls.Add(this.txtBusiness);
            this.Controls.Add(this.lblBusiness);
            this.Controls.Add(this.lblContactEmail);
            this.Controls.Add(this.lblContactName);
            this.Controls.Add(this.lblContact);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateContactForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Contact to IxtafenCRM";
            this.Load += new System.EventHandler(this.CreateContactForm_Load);
            this.Shown += new System.EventHandler(this.CreateContactForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dgBusinesses)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblContact;
        private System.Windows.Forms.Label lblContactName;
        private System.Windows.Forms.Label lblContactEmail;
        private System.Windows.Forms.Label lblBusiness;
        private System.Windows.Forms.TextBox txtBusiness;
        private System.Windows.Forms.Label lblCity;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.DataGridView dgBusinesses;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCbusiness;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCcity;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCrep;
        private System.Windows.Forms.Button btnCreate;
        private System.Windows.Forms.Button btnCancel;
    }
}
