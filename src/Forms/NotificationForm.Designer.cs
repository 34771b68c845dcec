namespace ZennoRel.Forms
{
    partial class NotificationForm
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
            this.components = new System.ComponentModel.Container();
            this.lblMessage = new System.Windows.Forms.Label();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnUnassignedItems = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.timerStay = new System.Windows.Forms.Timer(this.components);
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.Location = new System.Drawing.Point(12, 12);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(316, 120);
            this.lblMessage.TabIndex = 0;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnUnassignedItems);
            this.pnlButtons.Location = new System.Drawing.Point(12, 138);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(200, 27);
            this.pnlButtons.TabIndex = 1;
            this.pnlButtons.Visible = false;
            // 
            // btnUnassignedItems
            // 
            this.btnUnassignedItems.Location = new System.Drawing.Point(0, 1);
            this.btnUnassignedItems.Name = "btnUnassignedItems";
            this.btnUnassignedItems.Size = new System.Drawing.Size(150, 25);
            this.btnUnassignedItems.TabIndex = 0;
            this.btnUnassignedItems.Text = "View Unassigned Items";
            this.btnUnassignedItems.UseVisualStyleBackColor = true;
            this.btnUnassignedItems.Click += new System.EventHandler(this.btnUnassignedItems_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(253, 139);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 25);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // timerStay
            // 
            this.timerStay.Interval = 1000;
            this.timerStay.Tick += new System.EventHandler(this.timerStay_Tick);
            // 
            // NotificationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(340, 176);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.pnlButtons);
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NotificationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "IxtafenCRM";
            this.TopMost = true;
            this.Shown += new System.EventHandler(this.NotificationForm_Shown);
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnUnassignedItems;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Timer timerStay;
    }
}
