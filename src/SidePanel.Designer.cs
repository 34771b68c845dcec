namespace ZennoRel
{
    partial class SidePanel
    {
        // components and Dispose(bool) are declared in SidePanel.cs.

        #region Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.webContactInfo = new Microsoft.Web.WebView2.WinForms.WebView2();
            this.timerGetItem = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // webContactInfo
            // 
            this.webContactInfo.Location = new System.Drawing.Point(0, 0);
            this.webContactInfo.Name = "webContactInfo";
            this.webContactInfo.Size = new System.Drawing.Size(300, 600);
            this.webContactInfo.TabIndex = 0;
            // 
            // timerGetItem
            // 
            this.timerGetItem.Tick += new System.EventHandler(this.timerGetItem_Tick);
            // 
            // SidePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(300, 600);
            this.Controls.Add(this.webContactInfo);
            this.Name = "SidePanel";
            this.Text = "IxtafenCRM";
            this.Activated += new System.EventHandler(this.SidePanel_Activated);
            this.Load += new System.EventHandler(this.SidePanel_Load);
            this.Shown += new System.EventHandler(this.SidePanel_Shown);
            this.Resize += new System.EventHandler(this.SidePanel_Resize);
            this.ADXBeforeFormShow += this.SidePanel_ADXBeforeFormShow;
            this.ADXSelectionChange += this.SidePanel_ADXSelectionChange;
            this.ADXNewInspector += this.SidePanel_ADXNewInspector;
            this.ADXSplitterMove += this.SidePanel_ADXSplitterMove;
            this.ADXPostMessageReceived += this.SidePanel_ADXPostMessageReceived;
            this.ADXInspectorActivate += this.SidePanel_ADXInspectorActivate;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
