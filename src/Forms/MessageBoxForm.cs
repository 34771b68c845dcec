/*
 * Shows a message with an OK button that closes the dialog with an OK result. It can also close
 * itself on a timer or list errors in a separate window. TimerInterval must be set before the form
 * is shown, because the Shown handler checks closeByTimer when deciding whether to start the
 * timer. View Errors starts hidden; the field is internal, so other code in the assembly can make
 * it visible.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZennoRel.Forms
{
    public partial class MessageBoxForm : Form
    {
        internal AddinModule ParentApplication { get; set; }

        private bool closeByTimer;

        public string Message
        {
            set { lblMessage.Text = value; }
        }

        // Callers show the form modally and start their work afterwards, so a set interval
        // closes the form by itself once it is shown.
        public int TimerInterval
        {
            set
            {
                // Zero or a negative value turns auto-close off and leaves the interval as it was;
                // 3000 closes the form about three seconds after it appears.
                closeByTimer = value > 0;
                if (closeByTimer)
                {
                    timerClose.Interval = value;
                }
            }
        }

        public MessageBoxForm()
        {
            InitializeComponent();
        }

        private void MessageBoxForm_Shown(object sender, EventArgs e)
        {
            if (closeByTimer)
            {
                timerClose.Start();
            }
        }

        private void timerClose_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the auto-close fire only once.
            timerClose.Stop();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnViewErrors_Click(object sender, EventArgs e)
        {
            // ParentApplication is never set here, so the button does nothing until a caller
            // assigns it and a run exists.
            if (ParentApplication == null || ParentApplication._emailTemplateRun == null)
            {
                return;
            }

            // The grid is in the form's Controls, so disposing the form disposes the grid too.
            using (Form errorsForm = new Form())
            {
                DataGridView grid = new DataGridView
                {
                    Dock = DockStyle.Fill,
                    ReadOnly = true,
                    AllowUserToAddRows = false,
                    AllowUserToDeleteRows = false,
                    RowHeadersVisible = false,
                    AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                    DataSource = ParentApplication._emailTemplateRun.ErrorsDataTable
                };
                errorsForm.Text = "Errors";
                errorsForm.ClientSize = new Size(500, 250);
                errorsForm.StartPosition = FormStartPosition.CenterParent;
                errorsForm.ShowInTaskbar = false;
                errorsForm.Controls.Add(grid);
                errorsForm.ShowDialog(this);
            }
        }
    }
}
