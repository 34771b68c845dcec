/*
 * Shows an error's details read-only; OK, Enter and Escape all close it with an OK result.
 */
using System;
using System.Windows.Forms;

namespace ZennoRel.Forms
{
    public partial class ErrorForm : Form
    {
        public ErrorForm()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
