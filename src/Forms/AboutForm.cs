/*
 * Shows a dialog with the running assembly's version and closes it with an OK result when its
 * button is clicked.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace ZennoRel.Forms
{
    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which creates the label.
            lblVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
