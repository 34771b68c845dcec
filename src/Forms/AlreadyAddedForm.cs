using System.Windows.Forms;

namespace ZennoRel.Forms
{
    // Yes: add again; No: view the item in the CRM (pnl3Button only); Cancel: do nothing.
    public partial class AlreadyAddedForm : Form
    {
        public AlreadyAddedForm()
        {
            InitializeComponent();
        }
    }
}
