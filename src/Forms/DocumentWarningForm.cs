using System.Windows.Forms;

namespace ZennoRel.Forms
{
    // OK: continue without adding the attachments as documents; Cancel: stop the add.
    public partial class DocumentWarningForm : Form
    {
        public DocumentWarningForm()
        {
            InitializeComponent();
        }
    }
}
