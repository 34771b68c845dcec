namespace ZennoRel.Forms
{
    partial class CreateActivityForm
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateActivityForm));
            this.pnlSearchContacts = new System.Windows.Forms.Panel();
            this.chkShowBusinesses = new System.Windows.Forms.CheckBox();
            this.dgAttachContacts = new System.Windows.Forms.DataGridView();
            this.chkAttach = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.rdoPrimary = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.attachName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.attachIconkey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.attachIbuskey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ccEmail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgAttachBusiness = new System.Windows.Forms.DataGridView();
            this.busIbuskey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.busBusiness = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.busCity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.busRep = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgSearchBusinesses = new System.Windows.Forms.DataGridView();
            this.srchbusBusiness = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.srchbusCity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.srchbusRep = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.srchbusIbuskey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dgSearchContacts = new System.Windows.Forms.DataGridView();
            this.searchName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Business = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.City = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Rep = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.iconkey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.srchIbuskey = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblAttach = new System.Windows.Forms.Label();
            this.btnSearch = new System.Windows.Forms.Button();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.lblSearchCriteria = new System.Windows.Forms.Label();
            this.pnlUnmatchedContacts = new System.Windows.Forms.Panel();
            this.dgUnmatchedContacts = new System.Windows.Forms.DataGridView();
            this.Email = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnAddContact = new System.Windows.Forms.Button();
            this.lblUnmatchedContacts = new System.Windows.Forms.Label();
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
            this.btnCreateActivity = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.toolTipAttachments = new System.Windows.Forms.ToolTip(this.components);
            this.pnlSearchContacts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgAttachContacts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgAttachBusiness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgSearchBusinesses)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgSearchContacts)).BeginInit();
            this.pnlUnmatchedContacts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgUnmatchedContacts)).BeginInit();
            this.pnlAttachDocuments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxAttachments)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgAttachDocuments)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlSearchContacts
            // 
            this.pnlSearchContacts.BackColor = System.Drawing.Color.Transparent;
            this.pnlSearchContacts.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlSearchContacts.Controls.Add(this.chkShowBusinesses);
            this.pnlSearchContacts.Controls.Add(this.dgAttachContacts);
            this.pnlSearchContacts.Controls.Add(this.dgAttachBusiness);
            this.pnlSearchContacts.Controls.Add(this.dgSearchBusinesses);
            this.pnlSearchContacts.Controls.Add(this.dgSearchContacts);
            this.pnlSearchContacts.Controls.Add(this.lblAttach);
            this.pnlSearchContacts.Controls.Add(this.btnSearch);
            this.pnlSearchContacts.Controls.Add(this.txtSearch);
            this.pnlSearchContacts.Controls.Add(this.lblSearchCriteria);
            this.pnlSearchContacts.Location = new System.Drawing.Point(5, 5);
            this.pnlSearchContacts.Name = "pnlSearchContacts";
            this.pnlSearchContacts.Size = new System.Drawing.Size(543, 514);
            this.pnlSearchContacts.TabIndex = 0;
            // 
            // chkShowBusinesses
            // 
            this.chkShowBusinesses.AutoSize = true;
            this.chkShowBusinesses.BackColor = System.Drawing.SystemColors.Control;
            this.chkShowBusinesses.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkShowBusinesses.Location = new System.Drawing.Point(23, 55);
            this.chkShowBusinesses.Name = "chkShowBusinesses";
            this.chkShowBusinesses.Size = new System.Drawing.Size(107, 17);
            this.chkShowBusinesses.TabIndex = 2;
            this.chkShowBusinesses.Text = "Show Businesses";
            this.chkShowBusinesses.UseVisualStyleBackColor = false;
            this.chkShowBusinesses.CheckedChanged += new System.EventHandler(this.chkShowBusinesses_CheckedChanged);
            // 
            // dgAttachContacts
            // 
            this.dgAttachContacts.AllowDrop = true;
            this.dgAttachContacts.AllowUserToAddRows = false;
            this.dgAttachContacts.AllowUserToDeleteRows = false;
            this.dgAttachContacts.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgAttachContacts.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgAttachContacts.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgAttachContacts.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgAttachContacts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgAttachContacts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.chkAttach,
            this.rdoPrimary,
            this.attachName,
            this.attachIconkey,
            this.attachIbuskey,
            this.ccEmail,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn5});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(245)))), ((int)(((byte)(176)))));
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgAttachContacts.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgAttachContacts.EnableHeadersVisualStyles = false;
            this.dgAttachContacts.Location = new System.Drawing.Point(6, 397);
            this.dgAttachContacts.MultiSelect = false;
            this.dgAttachContacts.Name = "dgAttachContacts";
            this.dgAttachContacts.RowHeadersVisible = false;
            this.dgAttachContacts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgAttachContacts.Size = new System.Drawing.Size(519, 109);
            this.dgAttachContacts.StandardTab = true;
            this.dgAttachContacts.TabIndex = 2;
            this.dgAttachContacts.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgAttachContacts_CellContentClick);
            this.dgAttachContacts.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgAttachContacts_CellPainting);
            this.dgAttachContacts.SelectionChanged += new System.EventHandler(this.dgAttachContacts_SelectionChanged);
            this.dgAttachContacts.Sorted += new System.EventHandler(this.dgAttachContacts_Sorted);
            this.dgAttachContacts.DragDrop += new System.Windows.Forms.DragEventHandler(this.dgAttachContacts_DragDrop);
            this.dgAttachContacts.DragOver += new System.Windows.Forms.DragEventHandler(this.dgAttachContacts_DragOver);
            // 
            // chkAttach
            // 
            this.chkAttach.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.chkAttach.DataPropertyName = "chkAttach";
            this.chkAttach.HeaderText = "";
            this.chkAttach.MinimumWidth = 20;
            this.chkAttach.Name = "chkAttach";
            this.chkAttach.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.chkAttach.Width = 20;
            // 
            // rdoPrimary
            // 
            this.rdoPrimary.DataPropertyName = "rdoPrimary";
            this.rdoPrimary.HeaderText = "Primary";
            this.rdoPrimary.Name = "rdoPrimary";
            this.rdoPrimary.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.rdoPrimary.Width = 58;
            // 
            // attachName
            // 
            this.attachName.DataPropertyName = "Name";
            this.attachName.HeaderText = "Name";
            this.attachName.Name = "attachName";
            this.attachName.ReadOnly = true;
            this.attachName.Width = 120;
            // 
            // attachIconkey
            // 
            this.attachIconkey.DataPropertyName = "iconkey";
            this.attachIconkey.HeaderText = "iconkey";
            this.attachIconkey.Name = "attachIconkey";
            this.attachIconkey.ReadOnly = true;
            this.attachIconkey.Visible = false;
            // 
            // attachIbuskey
            // 
            this.attachIbuskey.DataPropertyName = "ibuskey";
            this.attachIbuskey.HeaderText = "ibuskey";
            this.attachIbuskey.Name = "attachIbuskey";
            this.attachIbuskey.ReadOnly = true;
            this.attachIbuskey.Visible = false;
            // 
            // ccEmail
            // 
            this.ccEmail.DataPropertyName = "ccEmail";
            this.ccEmail.HeaderText = "ccEmail";
            this.ccEmail.Name = "ccEmail";
            this.ccEmail.ReadOnly = true;
            this.ccEmail.Visible = false;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "Cbusiness";
            this.dataGridViewTextBoxColumn3.HeaderText = "Business";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 145;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "Ccity";
            this.dataGridViewTextBoxColumn4.HeaderText = "City";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.DataPropertyName = "Crep";
            this.dataGridViewTextBoxColumn5.HeaderText = "Rep";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Width = 80;
            // 
            // dgAttachBusiness
            // 
            this.dgAttachBusiness.AllowDrop = true;
            this.dgAttachBusiness.AllowUserToAddRows = false;
            this.dgAttachBusiness.AllowUserToDeleteRows = false;
            this.dgAttachBusiness.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgAttachBusiness.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgAttachBusiness.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(235)))), ((int)(((byte)(247)))));
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgAttachBusiness.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgAttachBusiness.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgAttachBusiness.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.busIbuskey,
            this.busBusiness,
            this.busCity,
            this.busRep});
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(245)))), ((int)(((byte)(176)))));
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgAttachBusiness.DefaultCellStyle = dataGridViewCellStyle6;
            this.dgAttachBusiness.EnableHeadersVisualStyles = false;
            this.dgAttachBusiness.Location = new System.Drawing.Point(6, 397);
            this.dgAttachBusiness.MultiSelect = false;
            this.dgAttachBusiness.Name = "dgAttachBusiness";
            this.dgAttachBusiness.ReadOnly = true;
            this.dgAttachBusiness.RowHeadersVisible = false;
            this.dgAttachBusiness.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgAttachBusiness.Size = new System.Drawing.Size(519, 109);
            this.dgAttachBusiness.StandardTab = true;
            this.dgAttachBusiness.TabIndex = 3;
            this.dgAttachBusiness.SelectionChanged += new System.EventHandler(this.dgAttachBusiness_SelectionChanged);
            this.dgAttachBusiness.DragDrop += new System.Windows.Forms.DragEventHandler(this.dgAttachBusiness_DragDrop);
            this.dgAttachBusiness.DragOver += new System.Windows.Forms.DragEventHandler(this.dgAttachBusiness_DragOver);
            // 
            // busIbuskey
            // 
            this.busIbuskey.DataPropertyName = "ibuskey";
            this.busIbuskey.HeaderText = "ibuskey";
            this.busIbuskey.Name = "busIbuskey";
            this.busIbuskey.ReadOnly = true;
            this.busIbuskey.Visible = false;
            // 
            // busBusiness
            // 
            this.busBusiness.DataPropertyName = "Cbusiness";
            this.busBusiness.HeaderText = "Business";
            this.busBusiness.Name = "busBusiness";
            this.busBusiness.ReadOnly = true;
            this.busBusiness.Width = 245;
            // 
            // busCity
            // 
            this.busCity.DataPropertyName = "Ccity";
            this.busCity.HeaderText = "City";
            this.busCity.Name = "busCity";
            this.busCity.ReadOnly = true;
            this.busCity.Width = 170;
            // 
            // busRep
            // 
            this.busRep.DataPropertyName = "Crep";
            this.busRep.HeaderText = "Rep";
            this.busRep.Name = "busRep";
            this.busRep.ReadOnly = true;
            // 
            // dgSearchBusinesses
            // 
            this.dgSearchBusinesses.AllowDrop = true;
            this.dgSearchBusinesses.AllowUserToAddRows = false;
            this.dgSearchBusinesses.AllowUserToDeleteRows = false;
            this.dgSearchBusinesses.AllowUserToResizeRows = false;
            dataGridViewCellStyle7.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgSearchBusinesses.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle7;
            this.dgSearchBusinesses.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgSearchBusinesses.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.dgSearchBusinesses.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgSearchBusinesses.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.srchbusBusiness,
            this.srchbusCity,
            this.srchbusRep,
            this.srchbusIbuskey});
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(245)))), ((int)(((byte)(176)))));
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgSearchBusinesses.DefaultCellStyle = dataGridViewCellStyle9;
            this.dgSearchBusinesses.EnableHeadersVisualStyles = false;
            this.dgSearchBusinesses.Location = new System.Drawing.Point(6, 90);
            this.dgSearchBusinesses.MultiSelect = false;
            this.dgSearchBusinesses.Name = "dgSearchBusinesses";
            this.dgSearchBusinesses.ReadOnly = true;
            this.dgSearchBusinesses.RowHeadersVisible = false;
            this.dgSearchBusinesses.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgSearchBusinesses.Size = new System.Drawing.Size(519, 277);
            this.dgSearchBusinesses.StandardTab = true;
            this.dgSearchBusinesses.TabIndex = 7;
            this.dgSearchBusinesses.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgSearchBusinesses_CellMouseDoubleClick);
            this.dgSearchBusinesses.DragDrop += new System.Windows.Forms.DragEventHandler(this.dgSearchBusinesses_DragDrop);
            this.dgSearchBusinesses.DragOver += new System.Windows.Forms.DragEventHandler(this.dgSearchBusinesses_DragOver);
            this.dgSearchBusinesses.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgSearchBusinesses_MouseDown);
            this.dgSearchBusinesses.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dgSearchBusinesses_MouseMove);
            // 
            // srchbusBusiness
            // 
            this.srchbusBusiness.DataPropertyName = "Cbusiness";
            this.srchbusBusiness.HeaderText = "Business";
            this.srchbusBusiness.Name = "srchbusBusiness";
            this.srchbusBusiness.ReadOnly = true;
            this.srchbusBusiness.Width = 280;
            // 
            // srchbusCity
            // 
            this.srchbusCity.DataPropertyName = "Ccity";
            this.srchbusCity.HeaderText = "City";
            this.srchbusCity.Name = "srchbusCity";
            this.srchbusCity.ReadOnly = true;
            this.srchbusCity.Width = 120;
            // 
            // srchbusRep
            // 
            this.srchbusRep.DataPropertyName = "Crep";
            this.srchbusRep.HeaderText = "Rep";
            this.srchbusRep.Name = "srchbusRep";
            this.srchbusRep.ReadOnly = true;
            this.srchbusRep.Width = 115;
            // 
            // srchbusIbuskey
            // 
            this.srchbusIbuskey.DataPropertyName = "ibuskey";
            this.srchbusIbuskey.HeaderText = "ibuskey";
            this.srchbusIbuskey.Name = "srchbusIbuskey";
            this.srchbusIbuskey.ReadOnly = true;
            this.srchbusIbuskey.Visible = false;
            // 
            // dgSearchContacts
            // 
            this.dgSearchContacts.AllowDrop = true;
            this.dgSearchContacts.AllowUserToAddRows = false;
            this.dgSearchContacts.AllowUserToDeleteRows = false;
            this.dgSearchContacts.AllowUserToResizeRows = false;
            dataGridViewCellStyle10.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgSearchContacts.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle10;
            this.dgSearchContacts.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgSearchContacts.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle11;
            this.dgSearchContacts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgSearchContacts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.searchName,
            this.Business,
            this.City,
            this.Rep,
            this.iconkey,
            this.srchIbuskey});
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(245)))), ((int)(((byte)(176)))));
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgSearchContacts.DefaultCellStyle = dataGridViewCellStyle12;
            this.dgSearchContacts.EnableHeadersVisualStyles = false;
            this.dgSearchContacts.Location = new System.Drawing.Point(6, 90);
            this.dgSearchContacts.Name = "dgSearchContacts";
            this.dgSearchContacts.ReadOnly = true;
            this.dgSearchContacts.RowHeadersVisible = false;
            this.dgSearchContacts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgSearchContacts.Size = new System.Drawing.Size(519, 277);
            this.dgSearchContacts.StandardTab = true;
            this.dgSearchContacts.TabIndex = 6;
            this.dgSearchContacts.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgSearchContacts_CellMouseDoubleClick);
            this.dgSearchContacts.DragDrop += new System.Windows.Forms.DragEventHandler(this.dgSearchContacts_DragDrop);
            this.dgSearchContacts.DragOver += new System.Windows.Forms.DragEventHandler(this.dgSearchContacts_DragOver);
            this.dgSearchContacts.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dgSearchContacts_MouseDown);
            this.dgSearchContacts.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dgSearchContacts_MouseMove);
            this.dgSearchContacts.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgSearchContacts_MouseUp);
            // 
            // searchName
            // 
            this.searchName.DataPropertyName = "Name";
            this.searchName.HeaderText = "Name";
            this.searchName.Name = "searchName";
            this.searchName.ReadOnly = true;
            this.searchName.Width = 135;
            // 
            // Business
            // 
            this.Business.DataPropertyName = "Cbusiness";
            this.Business.HeaderText = "Business";
            this.Business.Name = "Business";
            this.Business.ReadOnly = true;
            this.Business.Width = 180;
            // 
            // City
            // 
            this.City.DataPropertyName = "Ccity";
            this.City.HeaderText = "City";
            this.City.Name = "City";
            this.City.ReadOnly = true;
            // 
            // Rep
            // 
            this.Rep.DataPropertyName = "Crep";
            this.Rep.HeaderText = "Rep";
            this.Rep.Name = "Rep";
            this.Rep.ReadOnly = true;
            // 
            // iconkey
            // 
            this.iconkey.DataPropertyName = "iconkey";
            this.iconkey.HeaderText = "iconkey";
            this.iconkey.Name = "iconkey";
            this.iconkey.ReadOnly = true;
            this.iconkey.Visible = false;
            // 
            // srchIbuskey
            // 
            this.srchIbuskey.DataPropertyName = "ibuskey";
            this.srchIbuskey.HeaderText = "ibuskey";
            this.srchIbuskey.Name = "srchIbuskey";
            this.srchIbuskey.ReadOnly = true;
            this.srchIbuskey.Visible = false;
            // 
            // lblAttach
            // 
            this.lblAttach.BackColor = System.Drawing.SystemColors.Control;
            this.lblAttach.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAttach.Location = new System.Drawing.Point(7, 378);
            this.lblAttach.Name = "lblAttach";
            this.lblAttach.Size = new System.Drawing.Size(123, 16);
            this.lblAttach.TabIndex = 0;
            this.lblAttach.Text = "Attach Contact";
            // 
            // btnSearch
            // 
            this.btnSearch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSearch.Image = global::ZennoRel.Properties.Resources.Search;
            this.btnSearch.Location = new System.Drawing.Point(310, 26);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(38, 23);
            this.btnSearch.TabIndex = 5;
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // txtSearch
            // 
            this.txtSearch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSearch.Location = new System.Drawing.Point(12, 28);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(292, 21);
            this.txtSearch.TabIndex = 3;
            this.txtSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSearch_KeyPress);
            this.txtSearch.Leave += new System.EventHandler(this.txtSearch_Leave);
            // 
            // lblSearchCriteria
            // 
            this.lblSearchCriteria.AutoSize = true;
            this.lblSearchCriteria.BackColor = System.Drawing.SystemColors.Control;
            this.lblSearchCriteria.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSearchCriteria.Location = new System.Drawing.Point(3, 9);
            this.lblSearchCriteria.Name = "lblSearchCriteria";
            this.lblSearchCriteria.Size = new System.Drawing.Size(104, 16);
            this.lblSearchCriteria.TabIndex = 0;
            this.lblSearchCriteria.Text = "Search Criteria";
            // 
            // pnlUnmatchedContacts
            // 
            this.pnlUnmatchedContacts.BackColor = System.Drawing.Color.Transparent;
            this.pnlUnmatchedContacts.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlUnmatchedContacts.Controls.Add(this.dgUnmatchedContacts);
            this.pnlUnmatchedContacts.Controls.Add(this.btnAddContact);
            this.pnlUnmatchedContacts.Controls.Add(this.lblUnmatchedContacts);
            this.pnlUnmatchedContacts.Location = new System.Drawing.Point(554, 5);
            this.pnlUnmatchedContacts.Name = "pnlUnmatchedContacts";
            this.pnlUnmatchedContacts.Size = new System.Drawing.Size(294, 262);
            this.pnlUnmatchedContacts.TabIndex = 1;
            // 
            // dgUnmatchedContacts
            // 
            this.dgUnmatchedContacts.AllowUserToAddRows = false;
            this.dgUnmatchedContacts.AllowUserToDeleteRows = false;
            this.dgUnmatchedContacts.AllowUserToResizeRows = false;
            dataGridViewCellStyle13.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgUnmatchedContacts.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle13;
            this.dgUnmatchedContacts.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle14.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle14.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle14.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle14.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle14.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgUnmatchedContacts.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle14;
            this.dgUnmatchedContacts.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgUnmatchedContacts.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Email});
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle15.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle15.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(245)))), ((int)(((byte)(176)))));
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgUnmatchedContacts.DefaultCellStyle = dataGridViewCellStyle15;
            this.dgUnmatchedContacts.Enabled = false;
            this.dgUnmatchedContacts.EnableHeadersVisualStyles = false;
            this.dgUnmatchedContacts.Location = new System.Drawing.Point(6, 70);
            this.dgUnmatchedContacts.MultiSelect = false;
            this.dgUnmatchedContacts.Name = "dgUnmatchedContacts";
            this.dgUnmatchedContacts.ReadOnly = true;
            this.dgUnmatchedContacts.RowHeadersVisible = false;
            this.dgUnmatchedContacts.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgUnmatchedContacts.Size = new System.Drawing.Size(273, 178);
            this.dgUnmatchedContacts.StandardTab = true;
            this.dgUnmatchedContacts.TabIndex = 2;
            this.dgUnmatchedContacts.SelectionChanged += new System.EventHandler(this.dgUnmatchedContacts_SelectionChanged);
            // 
            // Email
            // 
            this.Email.HeaderText = "Email";
            this.Email.Name = "Email";
            this.Email.ReadOnly = true;
            this.Email.Width = 269;
            // 
            // btnAddContact
            // 
            this.btnAddContact.Enabled = false;
            this.btnAddContact.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddContact.Location = new System.Drawing.Point(6, 34);
            this.btnAddContact.Name = "btnAddContact";
            this.btnAddContact.Size = new System.Drawing.Size(100, 23);
            this.btnAddContact.TabIndex = 1;
            this.btnAddContact.Text = "Add Contact ...";
            this.btnAddContact.UseVisualStyleBackColor = true;
            this.btnAddContact.Click += new System.EventHandler(this.btnAddContact_Click);
            // 
            // lblUnmatchedContacts
            // 
            this.lblUnmatchedContacts.AutoSize = true;
            this.lblUnmatchedContacts.BackColor = System.Drawing.SystemColors.Control;
            this.lblUnmatchedContacts.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUnmatchedContacts.Location = new System.Drawing.Point(3, 9);
            this.lblUnmatchedContacts.Name = "lblUnmatchedContacts";
            this.lblUnmatchedContacts.Size = new System.Drawing.Size(138, 16);
            this.lblUnmatchedContacts.TabIndex = 0;
            this.lblUnmatchedContacts.Text = "Unmatched Contacts";
            // 
            // pnlAttachDocuments
            // 
            this.pnlAttachDocuments.BackColor = System.Drawing.Color.Transparent;
            this.pnlAttachDocuments.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlAttachDocuments.Controls.Add(this.txtDocumentDescription);
            this.pnlAttachDocuments.Controls.Add(this.lblDocumentDescription);
            this.pnlAttachDocuments.Controls.Add(this.cboDocumentType);
            this.pnlAttachDocuments.Controls.Add(this.lblDocumentType);
            this.pnlAttachDocuments.Controls.Add(this.picBoxAttachments);
            this.pnlAttachDocuments.Controls.Add(this.dgAttachDocuments);
            this.pnlAttachDocuments.Controls.Add(this.lblAttachments);
            this.pnlAttachDocuments.Location = new System.Drawing.Point(554, 273);
            this.pnlAttachDocuments.Name = "pnlAttachDocuments";
            this.pnlAttachDocuments.Size = new System.Drawing.Size(294, 246);
            this.pnlAttachDocuments.TabIndex = 3;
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
            this.toolTipAttachments.SetToolTip(this.picBoxAttachments, "The disabled attachments are restricted file types or have exceeded the size limit.\r\nPlease contact your system admin for more information.");
            this.picBoxAttachments.Visible = false;
            // 
            // dgAttachDocuments
            // 
            this.dgAttachDocuments.AllowUserToAddRows = false;
            this.dgAttachDocuments.AllowUserToDeleteRows = false;
            this.dgAttachDocuments.AllowUserToResizeRows = false;
            dataGridViewCellStyle16.BackColor = System.Drawing.Color.WhiteSmoke;
            this.dgAttachDocuments.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle16;
            this.dgAttachDocuments.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle17.BackColor = System.Drawing.SystemColors.ControlLight;
            dataGridViewCellStyle17.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle17.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle17.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle17.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle17.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgAttachDocuments.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle17;
            this.dgAttachDocuments.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgAttachDocuments.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.chkAttachDocument,
            this.File,
            this.ValidSize,
            this.ValidExtension,
            this.IgnoredExtension});
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle18.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle18.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle18.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle18.SelectionBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(245)))), ((int)(((byte)(176)))));
            dataGridViewCellStyle18.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle18.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgAttachDocuments.DefaultCellStyle = dataGridViewCellStyle18;
            this.dgAttachDocuments.EnableHeadersVisualStyles = false;
            this.dgAttachDocuments.Location = new System.Drawing.Point(6, 31);
            this.dgAttachDocuments.MultiSelect = false;
            this.dgAttachDocuments.Name = "dgAttachDocuments";
            this.dgAttachDocuments.RowHeadersVisible = false;
            this.dgAttachDocuments.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgAttachDocuments.Size = new System.Drawing.Size(273, 109);
            this.dgAttachDocuments.StandardTab = true;
            this.dgAttachDocuments.TabIndex = 1;
            this.dgAttachDocuments.SelectionChanged += new System.EventHandler(this.dgAttachDocuments_SelectionChanged);
            this.dgAttachDocuments.Sorted += new System.EventHandler(this.dgAttachDocuments_Sorted);
            // 
            // chkAttachDocument
            // 
            this.chkAttachDocument.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.chkAttachDocument.DataPropertyName = "chkAttachDocument";
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle19.NullValue = false;
            this.chkAttachDocument.DefaultCellStyle = dataGridViewCellStyle19;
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
            // btnCreateActivity
            // 
            this.btnCreateActivity.Enabled = false;
            this.btnCreateActivity.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCreateActivity.Location = new System.Drawing.Point(665, 541);
            this.btnCreateActivity.Name = "btnCreateActivity";
            this.btnCreateActivity.Size = new System.Drawing.Size(102, 23);
            this.btnCreateActivity.TabIndex = 4;
            this.btnCreateActivity.Text = "Create Activity";
            this.btnCreateActivity.UseVisualStyleBackColor = true;
            this.btnCreateActivity.Click += new System.EventHandler(this.btnCreateActivity_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(773, 541);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // toolTipAttachments
            // 
            this.toolTipAttachments.IsBalloon = true;
            // 
            // CreateActivityForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(853, 576);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCreateActivity);
            this.Controls.Add(this.pnlAttachDocuments);
            this.Controls.Add(this.pnlUnmatchedContacts);
            this.Controls.Add(this.pnlSearchContacts);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateActivityForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Add Item";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CreateActivityForm_FormClosing);
            this.Load += new System.EventHandler(this.CreateActivityForm_Load);
            this.Shown += new System.EventHandler(this.CreateActivityForm_Shown);
            this.pnlSearchContacts.ResumeLayout(false);
            this.pnlSearchContacts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgAttachContacts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgAttachBusiness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgSearchBusinesses)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgSearchContacts)).EndInit();
            this.pnlUnmatchedContacts.ResumeLayout(false);
            this.pnlUnmatchedContacts.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgUnmatchedContacts)).EndInit();
            this.pnlAttachDocuments.ResumeLayout(false);
            this.pnlAttachDocuments.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxAttachments)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgAttachDocuments)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pnlSearchContacts;
        private System.Windows.Forms.DataGridView dgSearchContacts;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.TextBox txtSearch;
        private System.Windows.Forms.Label lblSearchCriteria;
        private System.Windows.Forms.Panel pnlUnmatchedContacts;
        private System.Windows.Forms.DataGridView dgUnmatchedContacts;
        private System.Windows.Forms.Button btnAddContact;
        private System.Windows.Forms.Label lblUnmatchedContacts;
        private System.Windows.Forms.DataGridView dgAttachContacts;
        private System.Windows.Forms.Label lblAttach;
        private System.Windows.Forms.Panel pnlAttachDocuments;
        private System.Windows.Forms.DataGridView dgAttachDocuments;
        private System.Windows.Forms.Label lblAttachments;
        private System.Windows.Forms.Button btnCreateActivity;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.DataGridViewTextBoxColumn Email;
        private System.Windows.Forms.DataGridViewTextBoxColumn searchName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Business;
        private System.Windows.Forms.DataGridViewTextBoxColumn City;
        private System.Windows.Forms.DataGridViewTextBoxColumn Rep;
        private System.Windows.Forms.DataGridViewTextBoxColumn iconkey;
        private System.Windows.Forms.DataGridViewTextBoxColumn srchIbuskey;
        private System.Windows.Forms.PictureBox picBoxAttachments;
        private System.Windows.Forms.ToolTip toolTipAttachments;
        private System.Windows.Forms.DataGridView dgAttachBusiness;
        private System.Windows.Forms.DataGridViewTextBoxColumn busIbuskey;
        private System.Windows.Forms.DataGridViewTextBoxColumn busBusiness;
        private System.Windows.Forms.DataGridViewTextBoxColumn busCity;
        private System.Windows.Forms.DataGridViewTextBoxColumn busRep;
        private System.Windows.Forms.DataGridView dgSearchBusinesses;
        private System.Windows.Forms.DataGridViewTextBoxColumn srchbusBusiness;
        private System.Windows.Forms.DataGridViewTextBoxColumn srchbusCity;
        private System.Windows.Forms.DataGridViewTextBoxColumn srchbusRep;
        private System.Windows.Forms.DataGridViewTextBoxColumn srchbusIbuskey;
        private System.Windows.Forms.Label lblDocumentType;
        private System.Windows.Forms.ComboBox cboDocumentType;
        private System.Windows.Forms.TextBox txtDocumentDescription;
        private System.Windows.Forms.Label lblDocumentDescription;
        private System.Windows.Forms.CheckBox chkShowBusinesses;
        private System.Windows.Forms.DataGridViewCheckBoxColumn chkAttachDocument;
        private System.Windows.Forms.DataGridViewTextBoxColumn File;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ValidSize;
        private System.Windows.Forms.DataGridViewCheckBoxColumn ValidExtension;
        private System.Windows.Forms.DataGridViewCheckBoxColumn IgnoredExtension;
        private System.Windows.Forms.DataGridViewCheckBoxColumn chkAttach;
        private System.Windows.Forms.DataGridViewCheckBoxColumn rdoPrimary;
        private System.Windows.Forms.DataGridViewTextBoxColumn attachName;
        private System.Windows.Forms.DataGridViewTextBoxColumn attachIconkey;
        private System.Windows.Forms.DataGridViewTextBoxColumn attachIbuskey;
        private System.Windows.Forms.DataGridViewTextBoxColumn ccEmail;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
    }
}
