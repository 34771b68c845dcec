using System;
using System.Drawing;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using ZennoRel.Common;

namespace ZennoRel.Forms
{
    // Fades in, stays for a while and fades out (TransparentDialog); the close button ends it at once.
    public partial class NotificationForm : TransparentDialog
    {
        // The CRM page that lists the items that went in unassigned.
        private const string UnassignedItemsPage = "ps_messagecenter/messagecenter.aspx?direct=yes";

        private const int StaySeconds = 20;

        // HTML item list from DisplayTotals (one outer <div> per line) or plain text.
        public string Message
        {
            set
            {
                string text = value ?? string.Empty;
                if (text.TrimStart().StartsWith("<"))
                {
                    var lines = text.Split(new[] { "</div></div>" }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(s => HttpUtility.HtmlDecode(Utilities.StripOffHtml(s)).Trim())
                        .Where(s => s.Length > 0);
                    text = string.Join(Environment.NewLine, lines);
                }
                lblMessage.Text = text.Replace("\n\r", Environment.NewLine);
            }
        }

        public bool ButtonsVisible
        {
            set { pnlButtons.Visible = value; }
        }

        public NotificationForm() : base(true)
        {
            InitializeComponent();
        }

        // Mono's Form.Show(owner) throws a null reference for an owner window that has no handle
        // (OutlookWin32Window without IOleWindow); such a form shows without an owner.
        public new void Show(IWin32Window owner)
        {
            base.Show(owner != null && owner.Handle != IntPtr.Zero ? owner : null);
        }

        private void NotificationForm_Shown(object sender, EventArgs e)
        {
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            Location = new Point(area.Right - Width - 10, area.Bottom - Height - 10);
            SetEndTime(DateTime.Now.AddSeconds(StaySeconds));
            timerStay.Start();
        }

        // Once faded in, a Close lets TransparentDialog wait for the end time and fade out.
        private void timerStay_Tick(object sender, EventArgs e)
        {
            timerStay.Stop();
            Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            timerStay.Stop();
            ForceClose();
        }

        private void btnUnassignedItems_Click(object sender, EventArgs e)
        {
            AddinModule addinModule = AddinModule.CurrentInstance;
            if (addinModule == null)
            {
                return;
            }
            try
            {
                addinModule.ShowDetailPage(HttpUtility.UrlEncode(UnassignedItemsPage));
            }
            catch (Exception ex)
            {
                addinModule.ShowErrorForm(ex);
            }
        }
    }
}
