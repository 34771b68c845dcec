namespace ZennoRel.Forms
{
    partial class SettingsForm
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
            this.lblErrorMessage = new System.Windows.Forms.Label();
            this.grpConnection = new System.Windows.Forms.GroupBox();
            this.lblUsername = new System.Windows.Forms.Label();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblUrl = new System.Windows.Forms.Label();
            this.txtUrl = new System.Windows.Forms.TextBox();
            this.lblProxyAddress = new System.Windows.Forms.Label();
            this.txtProxyAddress = new System.Windows.Forms.TextBox();
            this.chkUseSaml = new System.Windows.Forms.CheckBox();
            this.btnTestConnection = new System.Windows.Forms.Button();
            this.grpOptions = new System.Windows.Forms.GroupBox();
            this.chkShowAddForm = new System.Windows.Forms.CheckBox();
            this.chkShowDetailForm = new System.Windows.Forms.CheckBox();
            this.chkAddAttachments = new System.Windows.Forms.CheckBox();
            this.chkCheckSpelling = new System.Windows.Forms.CheckBox();
            this.chkEnableLogging = new System.Windows.Forms.CheckBox();
            this.chkShowSidePanel = new System.Windows.Forms.CheckBox();
            this.chkDisableCustomFields = new System.Windows.Forms.CheckBox();
            this.grpSync = new System.Windows.Forms.GroupBox();
            this.chkSyncContacts = new System.Windows.Forms.CheckBox();
            this.txtSyncContactsFolder = new System.Windows.Forms.TextBox();
            this.btnBrowseContacts = new System.Windows.Forms.Button();
            this.chkSyncAppointments = new System.Windows.Forms.CheckBox();
            this.txtSyncAppointmentsFolder = new System.Windows.Forms.TextBox();
            this.btnBrowseAppointments = new System.Windows.Forms.Button();
            this.chkSyncTasks = new System.Windows.Forms.CheckBox();
            this.txtSyncTasksFolder = new System.Windows.Forms.TextBox();
            this.btnBrowseTasks = new System.Windows.Forms.Button();
            this.btnSyncNow = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpConnection.SuspendLayout();
            this.grpOptions.SuspendLayout();
            this.grpSync.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblErrorMessage
            // 
            this.lblErrorMessage.ForeColor = System.Drawing.Color.Red;
            this.lblErrorMessage.Location = new System.Drawing.Point(12, 8);
            this.lblErrorMessage.Name = "lblErrorMessage";
            this.lblErrorMessage.Size = new System.Drawing.Size(416, 30);
            this.lblErrorMessage.TabIndex = 1;
            this.lblErrorMessage.Visible = false;
            // 
            // grpConnection
            // 
            this.grpConnection.Controls.Add(this.lblUsername);
            this.grpConnection.Controls.Add(this.txtUsername);
            this.grpConnection.Controls.Add(this.lblPassword);
            this.grpConnection.Controls.Add(this.txtPassword);
            this.grpConnection.Controls.Add(this.lblUrl);
            this.grpConnection.Controls.Add(this.txtUrl);
            this.grpConnection.Controls.Add(this.lblProxyAddress);
            this.grpConnection.Controls.Add(this.txtProxyAddress);
            this.grpConnection.Controls.Add(this.chkUseSaml);
            this.grpConnection.Controls.Add(this.btnTestConnection);
            this.grpConnection.Location = new System.Drawing.Point(12, 42);
            this.grpConnection.Name = "grpConnection";
            this.grpConnection.Size = new System.Drawing.Size(416, 166);
            this.grpConnection.TabIndex = 12;
            this.grpConnection.TabStop = false;
            this.grpConnection.Text = "Connection";
            // 
            // lblUsername
            // 
            this.lblUsername.AutoSize = true;
            this.lblUsername.Location = new System.Drawing.Point(10, 24);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(90, 13);
            this.lblUsername.TabIndex = 2;
            this.lblUsername.Text = "User Name";
            // 
            // txtUsername
            // 
            this.txtUsername.Location = new System.Drawing.Point(120, 21);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(280, 21);
            this.txtUsername.TabIndex = 3;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(10, 51);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(90, 13);
            this.lblPassword.TabIndex = 4;
            this.lblPassword.Text = "Password";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(120, 48);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(280, 21);
            this.txtPassword.TabIndex = 5;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // lblUrl
            // 
            this.lblUrl.AutoSize = true;
            this.lblUrl.Location = new System.Drawing.Point(10, 78);
            this.lblUrl.Name = "lblUrl";
            this.lblUrl.Size = new System.Drawing.Size(90, 13);
            this.lblUrl.TabIndex = 6;
            this.lblUrl.Text = "IxtafenCRM URL";
            // 
            // txtUrl
            // 
            this.txtUrl.Location = new System.Drawing.Point(120, 75);
            this.txtUrl.Name = "txtUrl";
            this.txtUrl.Size = new System.Drawing.Size(280, 21);
            this.txtUrl.TabIndex = 7;
            // 
            // lblProxyAddress
            // 
            this.lblProxyAddress.AutoSize = true;
            this.lblProxyAddress.Location = new System.Drawing.Point(10, 105);
            this.lblProxyAddress.Name = "lblProxyAddress";
            this.lblProxyAddress.Size = new System.Drawing.Size(90, 13);
            this.lblProxyAddress.TabIndex = 8;
            this.lblProxyAddress.Text = "Proxy Address";
            // 
            // txtProxyAddress
            // 
            this.txtProxyAddress.Location = new System.Drawing.Point(120, 102);
            this.txtProxyAddress.Name = "txtProxyAddress";
            this.txtProxyAddress.Size = new System.Drawing.Size(280, 21);
            this.txtProxyAddress.TabIndex = 9;
            // 
            // chkUseSaml
            // 
            this.chkUseSaml.AutoSize = true;
            this.chkUseSaml.Location = new System.Drawing.Point(120, 132);
            this.chkUseSaml.Name = "chkUseSaml";
            this.chkUseSaml.Size = new System.Drawing.Size(150, 17);
            this.chkUseSaml.TabIndex = 10;
            this.chkUseSaml.Text = "Use single sign-on (SAML)";
            this.chkUseSaml.UseVisualStyleBackColor = true;
            this.chkUseSaml.CheckedChanged += new System.EventHandler(this.chkUseSaml_CheckedChanged);
            // 
            // btnTestConnection
            // 
            this.btnTestConnection.Location = new System.Drawing.Point(290, 128);
            this.btnTestConnection.Name = "btnTestConnection";
            this.btnTestConnection.Size = new System.Drawing.Size(110, 23);
            this.btnTestConnection.TabIndex = 11;
            this.btnTestConnection.Text = "Test Connection";
            this.btnTestConnection.UseVisualStyleBackColor = true;
            this.btnTestConnection.Click += new System.EventHandler(this.btnTestConnection_Click);
            // 
            // grpOptions
            // 
            this.grpOptions.Controls.Add(this.chkShowAddForm);
            this.grpOptions.Controls.Add(this.chkShowDetailForm);
            this.grpOptions.Controls.Add(this.chkAddAttachments);
            this.grpOptions.Controls.Add(this.chkCheckSpelling);
            this.grpOptions.Controls.Add(this.chkEnableLogging);
            this.grpOptions.Controls.Add(this.chkShowSidePanel);
            this.grpOptions.Controls.Add(this.chkDisableCustomFields);
            this.grpOptions.Location = new System.Drawing.Point(12, 216);
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.Size = new System.Drawing.Size(416, 118);
            this.grpOptions.TabIndex = 20;
            this.grpOptions.TabStop = false;
            this.grpOptions.Text = "Options";
            // 
            // chkShowAddForm
            // 
            this.chkShowAddForm.AutoSize = true;
            this.chkShowAddForm.Location = new System.Drawing.Point(10, 20);
            this.chkShowAddForm.Name = "chkShowAddForm";
            this.chkShowAddForm.Size = new System.Drawing.Size(150, 17);
            this.chkShowAddForm.TabIndex = 13;
            this.chkShowAddForm.Text = "Show Add form";
            this.chkShowAddForm.UseVisualStyleBackColor = true;
            // 
            // chkShowDetailForm
            // 
            this.chkShowDetailForm.AutoSize = true;
            this.chkShowDetailForm.Location = new System.Drawing.Point(210, 20);
            this.chkShowDetailForm.Name = "chkShowDetailForm";
            this.chkShowDetailForm.Size = new System.Drawing.Size(150, 17);
            this.chkShowDetailForm.TabIndex = 14;
            this.chkShowDetailForm.Text = "Show details after adding";
            this.chkShowDetailForm.UseVisualStyleBackColor = true;
            // 
            // chkAddAttachments
            // 
            this.chkAddAttachments.AutoSize = true;
            this.chkAddAttachments.Location = new System.Drawing.Point(10, 44);
            this.chkAddAttachments.Name = "chkAddAttachments";
            this.chkAddAttachments.Size = new System.Drawing.Size(150, 17);
            this.chkAddAttachments.TabIndex = 15;
            this.chkAddAttachments.Text = "Add attachments";
            this.chkAddAttachments.UseVisualStyleBackColor = true;
            // 
            // chkCheckSpelling
            // 
            this.chkCheckSpelling.AutoSize = true;
            this.chkCheckSpelling.Location = new System.Drawing.Point(210, 44);
            this.chkCheckSpelling.Name = "chkCheckSpelling";
            this.chkCheckSpelling.Size = new System.Drawing.Size(150, 17);
            this.chkCheckSpelling.TabIndex = 16;
            this.chkCheckSpelling.Text = "Check spelling on Send and Add";
            this.chkCheckSpelling.UseVisualStyleBackColor = true;
            // 
            // chkEnableLogging
            // 
            this.chkEnableLogging.AutoSize = true;
            this.chkEnableLogging.Location = new System.Drawing.Point(10, 68);
            this.chkEnableLogging.Name = "chkEnableLogging";
            this.chkEnableLogging.Size = new System.Drawing.Size(150, 17);
            this.chkEnableLogging.TabIndex = 17;
            this.chkEnableLogging.Text = "Enable logging";
            this.chkEnableLogging.UseVisualStyleBackColor = true;
            // 
            // chkShowSidePanel
            // 
            this.chkShowSidePanel.AutoSize = true;
            this.chkShowSidePanel.Location = new System.Drawing.Point(210, 68);
            this.chkShowSidePanel.Name = "chkShowSidePanel";
            this.chkShowSidePanel.Size = new System.Drawing.Size(150, 17);
            this.chkShowSidePanel.TabIndex = 18;
            this.chkShowSidePanel.Text = "Show side panel";
            this.chkShowSidePanel.UseVisualStyleBackColor = true;
            // 
            // chkDisableCustomFields
            // 
            this.chkDisableCustomFields.AutoSize = true;
            this.chkDisableCustomFields.Location = new System.Drawing.Point(10, 92);
            this.chkDisableCustomFields.Name = "chkDisableCustomFields";
            this.chkDisableCustomFields.Size = new System.Drawing.Size(150, 17);
            this.chkDisableCustomFields.TabIndex = 19;
            this.chkDisableCustomFields.Text = "Disable custom fields";
            this.chkDisableCustomFields.UseVisualStyleBackColor = true;
            // 
            // grpSync
            // 
            this.grpSync.Controls.Add(this.chkSyncContacts);
            this.grpSync.Controls.Add(this.txtSyncContactsFolder);
            this.grpSync.Controls.Add(this.btnBrowseContacts);
            this.grpSync.Controls.Add(this.chkSyncAppointments);
            this.grpSync.Controls.Add(this.txtSyncAppointmentsFolder);
            this.grpSync.Controls.Add(this.btnBrowseAppointments);
            this.grpSync.Controls.Add(this.chkSyncTasks);
            this.grpSync.Controls.Add(this.txtSyncTasksFolder);
            this.grpSync.Controls.Add(this.btnBrowseTasks);
            this.grpSync.Location = new System.Drawing.Point(12, 342);
            this.grpSync.Name = "grpSync";
            this.grpSync.Size = new System.Drawing.Size(416, 110);
            this.grpSync.TabIndex = 30;
            this.grpSync.TabStop = false;
            this.grpSync.Text = "Sync folders";
            // 
            // chkSyncContacts
            // 
            this.chkSyncContacts.AutoSize = true;
            this.chkSyncContacts.Location = new System.Drawing.Point(10, 24);
            this.chkSyncContacts.Name = "chkSyncContacts";
            this.chkSyncContacts.Size = new System.Drawing.Size(150, 17);
            this.chkSyncContacts.TabIndex = 21;
            this.chkSyncContacts.Text = "Contacts";
            this.chkSyncContacts.UseVisualStyleBackColor = true;
            // 
            // txtSyncContactsFolder
            // 
            this.txtSyncContactsFolder.Location = new System.Drawing.Point(120, 22);
            this.txtSyncContactsFolder.Name = "txtSyncContactsFolder";
            this.txtSyncContactsFolder.ReadOnly = true;
            this.txtSyncContactsFolder.Size = new System.Drawing.Size(240, 21);
            this.txtSyncContactsFolder.TabIndex = 22;
            this.txtSyncContactsFolder.TabStop = false;
            // 
            // btnBrowseContacts
            // 
            this.btnBrowseContacts.Location = new System.Drawing.Point(366, 21);
            this.btnBrowseContacts.Name = "btnBrowseContacts";
            this.btnBrowseContacts.Size = new System.Drawing.Size(40, 23);
            this.btnBrowseContacts.TabIndex = 23;
            this.btnBrowseContacts.Text = "...";
            this.btnBrowseContacts.UseVisualStyleBackColor = true;
            this.btnBrowseContacts.Click += new System.EventHandler(this.btnBrowseContacts_Click);
            // 
            // chkSyncAppointments
            // 
            this.chkSyncAppointments.AutoSize = true;
            this.chkSyncAppointments.Location = new System.Drawing.Point(10, 52);
            this.chkSyncAppointments.Name = "chkSyncAppointments";
            this.chkSyncAppointments.Size = new System.Drawing.Size(150, 17);
            this.chkSyncAppointments.TabIndex = 24;
            this.chkSyncAppointments.Text = "Appointments";
            this.chkSyncAppointments.UseVisualStyleBackColor = true;
            // 
            // txtSyncAppointmentsFolder
            // 
            this.txtSyncAppointmentsFolder.Location = new System.Drawing.Point(120, 50);
            this.txtSyncAppointmentsFolder.Name = "txtSyncAppointmentsFolder";
            this.txtSyncAppointmentsFolder.ReadOnly = true;
            this.txtSyncAppointmentsFolder.Size = new System.Drawing.Size(240, 21);
            this.txtSyncAppointmentsFolder.TabIndex = 25;
            this.txtSyncAppointmentsFolder.TabStop = false;
            // 
            // btnBrowseAppointments
            // 
            this.btnBrowseAppointments.Location = new System.Drawing.Point(366, 49);
            this.btnBrowseAppointments.Name = "btnBrowseAppointments";
            this.btnBrowseAppointments.Size = new System.Drawing.Size(40, 23);
            this.btnBrowseAppointments.TabIndex = 26;
            this.btnBrowseAppointments.Text = "...";
            this.btnBrowseAppointments.UseVisualStyleBackColor = true;
            this.btnBrowseAppointments.Click += new System.EventHandler(this.btnBrowseAppointments_Click);
            // 
            // chkSyncTasks
            // 
            this.chkSyncTasks.AutoSize = true;
            this.chkSyncTasks.Location = new System.Drawing.Point(10, 80);
            this.chkSyncTasks.Name = "chkSyncTasks";
            this.chkSyncTasks.Size = new System.Drawing.Size(150, 17);
            this.chkSyncTasks.TabIndex = 27;
            this.chkSyncTasks.Text = "Tasks";
            this.chkSyncTasks.UseVisualStyleBackColor = true;
            // 
            // txtSyncTasksFolder
            // 
            this.txtSyncTasksFolder.Location = new System.Drawing.Point(120, 78);
            this.txtSyncTasksFolder.Name = "txtSyncTasksFolder";
            this.txtSyncTasksFolder.ReadOnly = true;
            this.txtSyncTasksFolder.Size = new System.Drawing.Size(240, 21);
            this.txtSyncTasksFolder.TabIndex = 28;
            this.txtSyncTasksFolder.TabStop = false;
            // 
            // btnBrowseTasks
            // 
            this.btnBrowseTasks.Location = new System.Drawing.Point(366, 77);
            this.btnBrowseTasks.Name = "btnBrowseTasks";
            this.btnBrowseTasks.Size = new System.Drawing.Size(40, 23);
            this.btnBrowseTasks.TabIndex = 29;
            this.btnBrowseTasks.Text = "...";
            this.btnBrowseTasks.UseVisualStyleBackColor = true;
            this.btnBrowseTasks.Click += new System.EventHandler(this.btnBrowseTasks_Click);
            // 
            // btnSyncNow
            // 
            this.btnSyncNow.Location = new System.Drawing.Point(12, 464);
            this.btnSyncNow.Name = "btnSyncNow";
            this.btnSyncNow.Size = new System.Drawing.Size(90, 23);
            this.btnSyncNow.TabIndex = 31;
            this.btnSyncNow.Text = "Sync Now";
            this.btnSyncNow.UseVisualStyleBackColor = true;
            this.btnSyncNow.Click += new System.EventHandler(this.btnSyncNow_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(272, 464);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 32;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(353, 464);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 33;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // SettingsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(440, 499);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnSyncNow);
            this.Controls.Add(this.grpSync);
            this.Controls.Add(this.grpOptions);
            this.Controls.Add(this.grpConnection);
            this.Controls.Add(this.lblErrorMessage);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "IxtafenCRM Settings";
            this.Load += new System.EventHandler(this.SettingsForm_Load);
            this.grpConnection.ResumeLayout(false);
            this.grpConnection.PerformLayout();
            this.grpOptions.ResumeLayout(false);
            this.grpOptions.PerformLayout();
            this.grpSync.ResumeLayout(false);
            this.grpSync.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblErrorMessage;
        private System.Windows.Forms.GroupBox grpConnection;
        private System.Windows.Forms.Label lblUsername;
        private System.Windows.Forms.TextBox txtUsername;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblUrl;
        private System.Windows.Forms.TextBox txtUrl;
        private System.Windows.Forms.Label lblProxyAddress;
        private System.Windows.Forms.TextBox txtProxyAddress;
        private System.Windows.Forms.CheckBox chkUseSaml;
        private System.Windows.Forms.Button btnTestConnection;
        private System.Windows.Forms.GroupBox grpOptions;
        private System.Windows.Forms.CheckBox chkShowAddForm;
        private System.Windows.Forms.CheckBox chkShowDetailForm;
        private System.Windows.Forms.CheckBox chkAddAttachments;
        private System.Windows.Forms.CheckBox chkCheckSpelling;
        private System.Windows.Forms.CheckBox chkEnableLogging;
        private System.Windows.Forms.CheckBox chkShowSidePanel;
        private System.Windows.Forms.CheckBox chkDisableCustomFields;
        private System.Windows.Forms.GroupBox grpSync;
        private System.Windows.Forms.CheckBox chkSyncContacts;
        private System.Windows.Forms.TextBox txtSyncContactsFolder;
        private System.Windows.Forms.Button btnBrowseContacts;
        private System.Windows.Forms.CheckBox chkSyncAppointments;
        private System.Windows.Forms.TextBox txtSyncAppointmentsFolder;
        private System.Windows.Forms.Button btnBrowseAppointments;
        private System.Windows.Forms.CheckBox chkSyncTasks;
        private System.Windows.Forms.TextBox txtSyncTasksFolder;
        private System.Windows.Forms.Button btnBrowseTasks;
        private System.Windows.Forms.Button btnSyncNow;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
