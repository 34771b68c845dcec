namespace ZennoRel.Forms
{
    partial class AlreadyAddedForm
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
            this.lblTitle = new System.Windows.Forms.Label();
            this.pnl3Button = new System.Windows.Forms.Panel();
            this.btnViewDetails = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnl2Button = new System.Windows.Forms.Panel();
            this.btnYes = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            this.pnl3Button.SuspendLayout();
            this.pnl2Button.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.Location = new System.Drawing.Point(12, 12);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(396, 60);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "This contact has already been added to IxtafenCRM.  Would you like to view the contact" +
    " details or add it as a new contact?";
            // 
            // pnl3Button
            // 
            this.pnl3Button.Controls.Add(this.btnViewDetails);
            this.pnl3Button.Controls.Add(this.btnAdd);
            this.pnl3Button.Controls.Add(this.btnCancel);
            this.pnl3Button.Location = new System.Drawing.Point(12, 80);
            this.pnl3Button.Name = "pnl3Button";
            this.pnl3Button.Size = new System.Drawing.Size(396, 27);
            this.pnl3Button.TabIndex = 1;
            // 
            // btnViewDetails
            // 
            this.btnViewDetails.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnViewDetails.Location = new System.Drawing.Point(0, 1);
            this.btnViewDetails.Name = "btnViewDetails";
            this.btnViewDetails.Size = new System.Drawing.Size(130, 25);
            this.btnViewDetails.TabIndex = 0;
            this.btnViewDetails.Text = "View Details";
            this.btnViewDetails.UseVisualStyleBackColor = true;
            // 
            // btnAdd
            // 
            this.btnAdd.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnAdd.Location = new System.Drawing.Point(133, 1);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(130, 25);
            this.btnAdd.TabIndex = 1;
            this.btnAdd.Text = "Add Again";
            this.btnAdd.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(266, 1);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(130, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // pnl2Button
            // 
            this.pnl2Button.Controls.Add(this.btnYes);
            this.pnl2Button.Controls.Add(this.btnNo);
            this.pnl2Button.Location = new System.Drawing.Point(12, 80);
            this.pnl2Button.Name = "pnl2Button";
            this.pnl2Button.Size = new System.Drawing.Size(396, 27);
            this.pnl2Button.TabIndex = 2;
            this.pnl2Button.Visible = false;
            // 
            // btnYes
            // 
            this.btnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnYes.Location = new System.Drawing.Point(133, 1);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(130, 25);
            this.btnYes.TabIndex = 0;
            this.btnYes.Text = "Yes";
            this.btnYes.UseVisualStyleBackColor = true;
            // 
            // btnNo
            // 
            this.btnNo.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnNo.Location = new System.Drawing.Point(266, 1);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(130, 25);
            this.btnNo.TabIndex = 1;
            this.btnNo.Text = "No";
            this.btnNo.UseVisualStyleBackColor = true;
            // 
            // AlreadyAddedForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(420, 119);
            this.Controls.Add(this.pnl2Button);
            this.Controls.Add(this.pnl3Button);
            this.Controls.Add(this.lblTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AlreadyAddedForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Already Added";
            this.pnl3Button.ResumeLayout(false);
            this.pnl2Button.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.Label lblTitle;
        internal System.Windows.Forms.Panel pnl3Button;
        internal System.Windows.Forms.Button btnViewDetails;
        internal System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnCancel;
        internal System.Windows.Forms.Panel pnl2Button;
        private System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.Button btnNo;
    }
}
