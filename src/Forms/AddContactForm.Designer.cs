namespace ZennoRel.Forms
{
    partial class AddContactForm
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
            this.grpContact = new System.Windows.Forms.GroupBox();
            this.lblFirstName = new System.Windows.Forms.Label();
            this.txtFirstName = new System.Windows.Forms.TextBox();
            this.lblLastName = new System.Windows.Forms.Label();
            this.txtLastName = new System.Windows.Forms.TextBox();
            this.lblDear = new System.Windows.Forms.Label();
            this.txtDear = new System.Windows.Forms.TextBox();
            this.lblJobTitle = new System.Windows.Forms.Label();
            this.txtJobTitle = new System.Windows.Forms.TextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.lblBusinessPhone = new System.Windows.Forms.Label();
            this.txtBusinessPhone = new System.Windows.Forms.TextBox();
            this.lblMobilePhone = new System.Windows.Forms.Label();
            this.txtMobilePhone = new System.Windows.Forms.TextBox();
            this.lblFax = new System.Windows.Forms.Label();
            this.txtFax = new System.Windows.Forms.TextBox();
            this.grpBusiness = new System.Windows.Forms.GroupBox();
            this.lblBusiness = new System.Windows.Forms.Label();
            this.txtBusiness = new System.Windows.Forms.TextBox();
            this.lblSearchCity = new System.Windows.Forms.Label();
            this.txtSearchCity = new System.Windows.Forms.TextBox();
            this.btnSearch = new System.Windows.Forms.Button();
            this.dgBusinesses = new System.Windows.Forms.DataGridView();
            this.colCbusiness = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCcity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCrep = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.chkUseCompanyAddress = new System.Windows.Forms.CheckBox();
            this.lblAddress = new System.Windows.Forms.Label();
            this.txtAddress1 = new System.Windows.Forms.TextBox();
            this.txtAddress2 = new System.Windows.Forms.TextBox();
            this.txtAddress3 = new System.Windows.Forms.TextBox();
            this.lblCity = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.lblState = new System.Windows.Forms.Label();
            this.txtState = new System.Windows.Forms.TextBox();
            this.lblZip = new System.Windows.Forms.Label();
            this.txtZip = new System.Windows.Forms.TextBox();
            this.lblCountry = new System.Windows.Forms.Label();
            this.cboCountry = new System.Windows.Forms.ComboBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpContact.SuspendLayout();
            this.grpBusiness.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgBusinesses)).BeginInit();
            this.SuspendLayout();
            // 
            // grpContact
            // 
            this.grpContact.Controls.Add(this.lblFirstName);
            this.grpContact.Controls.Add(this.txtFirstName);
            this.grpContact.Controls.Add(this.lblLastName);
            this.grpContact.Controls.Add(this.txtLastName);
            this.grpContact.Controls.Add(this.lblDear);
            this.grpContact.Controls.Add(this.txtDear);
            this.grpContact.Controls.Add(this.lblJobTitle);
            this.grpContact.Controls.Add(this.txtJobTitle);
            this.grpContact.Controls.Add(this.lblEmail);
            this.grpContact.Controls.Add(this.txtEmail);
            this.grpContact.Controls.Add(this.lblBusinessPhone);
            this.grpContact.Controls.Add(this.txtBusinessPhone);
            this.grpContact.Controls.Add(this.lblMobilePhone);
            this.grpContact.Controls.Add(this.txtMobilePhone);
            this.grpContact.Controls.Add(this.lblFax);
            this.grpContact.Controls.Add(this.txtFax);
            this.grpContact.Location = new System.Drawing.Point(12, 12);
            this.grpContact.Name = "grpContact";
            this.grpContact.Size = new System.Drawing.Size(298, 304);
            this.grpContact.TabIndex = 17;
            this.grpContact.TabStop = false;
            this.grpContact.Text = "Contact";
            // 
            // lblFirstName
            // 
            this.lblFirstName.AutoSize = true;
            this.lblFirstName.Location = new System.Drawing.Point(10, 27);
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Size = new System.Drawing.Size(60, 13);
            this.lblFirstName.TabIndex = 1;
            this.lblFirstName.Text = "First Name";
            // 
            // txtFirstName
            // 
            this.txtFirstName.Location = new System.Drawing.Point(100, 24);
            this.txtFirstName.MaxLength = 60;
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.Size = new System.Drawing.Size(185, 21);
            this.txtFirstName.TabIndex = 2;
            // 
            // lblLastName
            // 
            this.lblLastName.AutoSize = true;
            this.lblLastName.Location = new System.Drawing.Point(10, 54);
            this.lblLastName.Name = "lblLastName";
            this.lblLastName.Size = new System.Drawing.Size(60, 13);
            this.lblLastName.TabIndex = 3;
            this.lblLastName.Text = "Last Name";
            // 
            // txtLastName
            // 
            this.txtLastName.Location = new System.Drawing.Point(100, 51);
            this.txtLastName.MaxLength = 60;
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.Size = new System.Drawing.Size(185, 21);
            this.txtLastName.TabIndex = 4;
            // 
            // lblDear
            // 
            this.lblDear.AutoSize = true;
            this.lblDear.Location = new System.Drawing.Point(10, 81);
            this.lblDear.Name = "lblDear";
            this.lblDear.Size = new System.Drawing.Size(60, 13);
            this.lblDear.TabIndex = 5;
            this.lblDear.Text = "Dear";
            // 
            // txtDear
            // 
            this.txtDear.Location = new System.Drawing.Point(100, 78);
            this.txtDear.MaxLength = 60;
            this.txtDear.Name = "txtDear";
            this.txtDear.Size = new System.Drawing.Size(185, 21);
            this.txtDear.TabIndex = 6;
            // 
            // lblJobTitle
            // 
            this.lblJobTitle.AutoSize = true;
            this.lblJobTitle.Location = new System.Drawing.Point(10, 108);
            this.lblJobTitle.Name = "lblJobTitle";
            this.lblJobTitle.Size = new System.Drawing.Size(60, 13);
            this.lblJobTitle.TabIndex = 7;
            this.lblJobTitle.Text = "Job Title";
            // 
            // txtJobTitle
            // 
            this.txtJobTitle.Location = new System.Drawing.Point(100, 105);
            this.txtJobTitle.MaxLength = 180;
            this.txtJobTitle.Name = "txtJobTitle";
            this.txtJobTitle.Size = new System.Drawing.Size(185, 21);
            this.txtJobTitle.TabIndex = 8;
            // 
            // lblEmail
            // 
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new System.Drawing.Point(10, 135);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(60, 13);
            this.lblEmail.TabIndex = 9;
            this.lblEmail.Text = "E-mail";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(100, 132);
            this.txtEmail.MaxLength = 180;
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(185, 21);
            this.txtEmail.TabIndex = 10;
            // 
            // lblBusinessPhone
            // 
            this.lblBusinessPhone.AutoSize = true;
            this.lblBusinessPhone.Location = new System.Drawing.Point(10, 162);
            this.lblBusinessPhone.Name = "lblBusinessPhone";
            this.lblBusinessPhone.Size = new System.Drawing.Size(60, 13);
            this.lblBusinessPhone.TabIndex = 11;
            this.lblBusinessPhone.Text = "Business Phone";
            // 
            // txtBusinessPhone
            // 
            this.txtBusinessPhone.Location = new System.Drawing.Point(100, 159);
            this.txtBusinessPhone.MaxLength = 60;
            this.txtBusinessPhone.Name = "txtBusinessPhone";
            this.txtBusinessPhone.Size = new System.Drawing.Size(185, 21);
            this.txtBusinessPhone.TabIndex = 12;
            // 
            // lblMobilePhone
            // 
            this.lblMobilePhone.AutoSize = true;
            this.lblMobilePhone.Location = new System.Drawing.Point(10, 189);
            this.lblMobilePhone.Name = "lblMobilePhone";
            this.lblMobilePhone.Size = new System.Drawing.Size(60, 13);
            this.lblMobilePhone.TabIndex = 13;
            this.lblMobilePhone.Text = "Mobile Phone";
            // 
            // txtMobilePhone
            // 
            this.txtMobilePhone.Location = new System.Drawing.Point(100, 186);
            this.txtMobilePhone.MaxLength = 60;
            this.txtMobilePhone.Name = "txtMobilePhone";
            this.txtMobilePhone.Size = new System.Drawing.Size(185, 21);
            this.txtMobilePhone.TabIndex = 14;
            // 
            // lblFax
            // 
            this.lblFax.AutoSize = true;
            this.lblFax.Location = new System.Drawing.Point(10, 216);
            this.lblFax.Name = "lblFax";
            this.lblFax.Size = new System.Drawing.Size(60, 13);
            this.lblFax.TabIndex = 15;
            this.lblFax.Text = "Fax";
            // 
            // txtFax
            // 
            this.txtFax.Location = new System.Drawing.Point(100, 213);
            this.txtFax.MaxLength = 60;
            this.txtFax.Name = "txtFax";
            this.txtFax.Size = new System.Drawing.Size(185, 21);
            this.txtFax.TabIndex = 16;
            // 
            // grpBusiness
            // 
            this.grpBusiness.Controls.Add(this.lblBusiness);
            this.grpBusiness.Controls.Add(this.txtBusiness);
            this.grpBusiness.Controls.Add(this.lblSearchCity);
            this.grpBusiness.Controls.Add(this.txtSearchCity);
            this.grpBusiness.Controls.Add(this.btnSearch);
            this.grpBusiness.Controls.Add(this.dgBusinesses);
            this.grpBusiness.Controls.Add(this.chkUseCompanyAddress);
            this.grpBusiness.Controls.Add(this.lblAddress);
            this.grpBusiness.Controls.Add(this.txtAddress1);
            this.grpBusiness.Controls.Add(this.txtAddress2);
            this.grpBusiness.Controls.Add(this.txtAddress3);
            this.grpBusiness.Controls.Add(this.lblCity);
            this.grpBusiness.Controls.Add(this.txtCity);
            this.grpBusiness.Controls.Add(this.lblState);
            this.grpBusiness.Controls.Add(this.txtState);
            this.grpBusiness.Controls.Add(this.lblZip);
            this.grpBusiness.Controls.Add(this.txtZip);
            this.grpBusiness.Controls.Add(this.lblCountry);
            this.grpBusiness.Controls.Add(this.cboCountry);
            this.grpBusiness.Location = new System.Drawing.Point(318, 12);
            this.grpBusiness.Name = "grpBusiness";
            this.grpBusiness.Size = new System.Drawing.Size(340, 304);
            this.grpBusiness.TabIndex = 37;
            this.grpBusiness.TabStop = false;
            this.grpBusiness.Text = "Business";
            // 
            // lblBusiness
            // 
            this.lblBusiness.AutoSize = true;
            this.lblBusiness.Location = new System.Drawing.Point(10, 24);
            this.lblBusiness.Name = "lblBusiness";
            this.lblBusiness.Size = new System.Drawing.Size(60, 13);
            this.lblBusiness.TabIndex = 18;
            this.lblBusiness.Text = "Business";
            // 
            // txtBusiness
            // 
            this.txtBusiness.Location = new System.Drawing.Point(70, 21);
            this.txtBusiness.Name = "txtBusiness";
            this.txtBusiness.Size = new System.Drawing.Size(100, 21);
            this.txtBusiness.TabIndex = 19;
            // 
            // lblSearchCity
            // 
            this.lblSearchCity.AutoSize = true;
            this.lblSearchCity.Location = new System.Drawing.Point(176, 24);
            this.lblSearchCity.Name = "lblSearchCity";
            this.lblSearchCity.Size = new System.Drawing.Size(60, 13);
            this.lblSearchCity.TabIndex = 20;
            this.lblSearchCity.Text = "City";
            // 
            // txtSearchCity
            // 
            this.txtSearchCity.Location = new System.Drawing.Point(204, 21);
            this.txtSearchCity.Name = "txtSearchCity";
            this.txtSearchCity.Size = new System.Drawing.Size(70, 21);
            this.txtSearchCity.TabIndex = 21;
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(280, 20);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(52, 23);
            this.btnSearch.TabIndex = 22;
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
            this.dgBusinesses.Location = new System.Drawing.Point(10, 48);
            this.dgBusinesses.MultiSelect = false;
            this.dgBusinesses.Name = "dgBusinesses";
            this.dgBusinesses.ReadOnly = true;
            this.dgBusinesses.RowHeadersVisible = false;
            this.dgBusinesses.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgBusinesses.Size = new System.Drawing.Size(322, 90);
            this.dgBusinesses.TabIndex = 23;
            // 
            // colCbusiness
            // 
            this.colCbusiness.DataPropertyName = "Cbusiness";
            this.colCbusiness.HeaderText = "Business";
            this.colCbusiness.Name = "colCbusiness";
            this.colCbusiness.ReadOnly = true;
            this.colCbusiness.Width = 150;
            // 
            // colCcity
            // 
            this.colCcity.DataPropertyName = "Ccity";
            this.colCcity.HeaderText = "City";
            this.colCcity.Name = "colCcity";
            this.colCcity.ReadOnly = true;
            this.colCcity.Width = 90;
            // 
            // colCrep
            // 
            this.colCrep.DataPropertyName = "Crep";
            this.colCrep.HeaderText = "Rep";
            this.colCrep.Name = "colCrep";
            this.colCrep.ReadOnly = true;
            this.colCrep.Width = 70;
            // 
            // chkUseCompanyAddress
            // 
            this.chkUseCompanyAddress.AutoSize = true;
            this.chkUseCompanyAddress.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkUseCompanyAddress.Checked = true;
            this.chkUseCompanyAddress.Location = new System.Drawing.Point(10, 146);
            this.chkUseCompanyAddress.Name = "chkUseCompanyAddress";
            this.chkUseCompanyAddress.Size = new System.Drawing.Size(160, 17);
            this.chkUseCompanyAddress.TabIndex = 24;
            this.chkUseCompanyAddress.Text = "Use the business address";
            this.chkUseCompanyAddress.UseVisualStyleBackColor = true;
            this.chkUseCompanyAddress.CheckedChanged += new System.EventHandler(this.chkUseCompanyAddress_CheckedChanged);
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(10, 172);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(60, 13);
            this.lblAddress.TabIndex = 25;
            this.lblAddress.Text = "Address";
            // 
            // txtAddress1
            // 
            this.txtAddress1.Location = new System.Drawing.Point(70, 169);
            this.txtAddress1.MaxLength = 60;
            this.txtAddress1.Name = "txtAddress1";
            this.txtAddress1.Size = new System.Drawing.Size(262, 21);
            this.txtAddress1.TabIndex = 26;
            // 
            // txtAddress2
            // 
            this.txtAddress2.Location = new System.Drawing.Point(70, 194);
            this.txtAddress2.MaxLength = 60;
            this.txtAddress2.Name = "txtAddress2";
            this.txtAddress2.Size = new System.Drawing.Size(262, 21);
            this.txtAddress2.TabIndex = 27;
            // 
            // txtAddress3
            // 
            this.txtAddress3.Location = new System.Drawing.Point(70, 219);
            this.txtAddress3.MaxLength = 60;
            this.txtAddress3.Name = "txtAddress3";
            this.txtAddress3.Size = new System.Drawing.Size(262, 21);
            this.txtAddress3.TabIndex = 28;
            // 
            // lblCity
            // 
            this.lblCity.AutoSize = true;
            this.lblCity.Location = new System.Drawing.Point(10, 247);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new System.Drawing.Size(60, 13);
            this.lblCity.TabIndex = 29;
            this.lblCity.Text = "City";
            // 
            // txtCity
            // 
            this.txtCity.Location = new System.Drawing.Point(70, 244);
            this.txtCity.MaxLength = 30;
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(110, 21);
            this.txtCity.TabIndex = 30;
            // 
            // lblState
            // 
            this.lblState.AutoSize = true;
            this.lblState.Location = new System.Drawing.Point(186, 247);
            this.lblState.Name = "lblState";
            this.lblState.Size = new System.Drawing.Size(60, 13);
            this.lblState.TabIndex = 31;
            this.lblState.Text = "State";
            // 
            // txtState
            // 
            this.txtState.Location = new System.Drawing.Point(232, 244);
            this.txtState.MaxLength = 30;
            this.txtState.Name = "txtState";
            this.txtState.Size = new System.Drawing.Size(100, 21);
            this.txtState.TabIndex = 32;
            // 
            // lblZip
            // 
            this.lblZip.AutoSize = true;
            this.lblZip.Location = new System.Drawing.Point(10, 274);
            this.lblZip.Name = "lblZip";
            this.lblZip.Size = new System.Drawing.Size(60, 13);
            this.lblZip.TabIndex = 33;
            this.lblZip.Text = "Zip";
            // 
            // txtZip
            // 
            this.txtZip.Location = new System.Drawing.Point(70, 271);
            this.txtZip.MaxLength = 30;
            this.txtZip.Name = "txtZip";
            this.txtZip.Size = new System.Drawing.Size(110, 21);
            this.txtZip.TabIndex = 34;
            // 
            // lblCountry
            // 
            this.lblCountry.AutoSize = true;
            this.lblCountry.Location = new System.Drawing.Point(186, 274);
            this.lblCountry.Name = "lblCountry";
            this.lblCountry.Size = new System.Drawing.Size(60, 13);
            this.lblCountry.TabIndex = 35;
            this.lblCountry.Text = "Country";
            // 
            // cboCountry
            // 
            this.cboCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCountry.FormattingEnabled = true;
            this.cboCountry.Location = new System.Drawing.Point(232, 271);
            this.cboCountry.Name = "cboCountry";
            this.cboCountry.Size = new System.Drawing.Size(100, 21);
            this.cboCountry.TabIndex = 36;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(502, 326);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 38;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(583, 326);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 39;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // AddContactForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(670, 361);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.grpBusiness);
            this.Controls.Add(this.grpContact);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddContactForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Contact";
            this.Load += new System.EventHandler(this.AddContactForm_Load);
            this.Shown += new System.EventHandler(this.AddContactForm_Shown);
            this.grpContact.ResumeLayout(false);
            this.grpContact.PerformLayout();
            this.grpBusiness.ResumeLayout(false);
            this.grpBusiness.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgBusinesses)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox grpContact;
        private System.Windows.Forms.Label lblFirstName;
        private System.Windows.Forms.TextBox txtFirstName;
        private System.Windows.Forms.Label lblLastName;
        private System.Windows.Forms.TextBox txtLastName;
        private System.Windows.Forms.Label lblDear;
        private System.Windows.Forms.TextBox txtDear;
        private System.Windows.Forms.Label lblJobTitle;
        private System.Windows.Forms.TextBox txtJobTitle;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label lblBusinessPhone;
        private System.Windows.Forms.TextBox txtBusinessPhone;
        private System.Windows.Forms.Label lblMobilePhone;
        private System.Windows.Forms.TextBox txtMobilePhone;
        private System.Windows.Forms.Label lblFax;
        private System.Windows.Forms.TextBox txtFax;
        private System.Windows.Forms.GroupBox grpBusiness;
        private System.Windows.Forms.Label lblBusiness;
        private System.Windows.Forms.TextBox txtBusiness;
        private System.Windows.Forms.Label lblSearchCity;
        private System.Windows.Forms.TextBox txtSearchCity;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.DataGridView dgBusinesses;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCbusiness;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCcity;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCrep;
        private System.Windows.Forms.CheckBox chkUseCompanyAddress;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.TextBox txtAddress1;
        private System.Windows.Forms.TextBox txtAddress2;
        private System.Windows.Forms.TextBox txtAddress3;
        private System.Windows.Forms.Label lblCity;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.Label lblState;
        private System.Windows.Forms.TextBox txtState;
        private System.Windows.Forms.Label lblZip;
        private System.Windows.Forms.TextBox txtZip;
        private System.Windows.Forms.Label lblCountry;
        private System.Windows.Forms.ComboBox cboCountry;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnCancel;
    }
}
