/*
 * Creates a CRM contact from the Outlook contact held by the add-in, under a business the user
 * searches for and selects. Load shows the contact's name and e-mail and seeds the search with its
 * company and city. Shown searches at once when a company is known. Either Create or a
 * double-click on a result row adds the contact and then its address, and stores the key before
 * closing.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Office.Interop.Outlook;
using ZennoRel.Common;
using ZennoRel.Models;

namespace ZennoRel.Forms
{
    /// <summary>
    /// Adds ParentApplication.currentContactItem to the CRM under a business the user picks. On
    /// success ParentApplication.iconkey holds the new contact key and the result is Yes.
    /// </summary>
    public partial class CreateContactForm : Form
    {
        /// <summary>
        /// Add-in supplying the Outlook contact, API client, Outlook application and error form.
        /// Its currentContactItem must be set before loading, since Load reads it without a null
        /// check.
        /// </summary>
        internal AddinModule ParentApplication { get; set; }

        private DataTable dtBusinesses;

        public CreateContactForm()
        {
            InitializeComponent();
        }

        private void CreateContactForm_Load(object sender, EventArgs e)
        {
            ContactItem contact = ParentApplication.currentContactItem;

            // A null first name with last name Lee gives Lee, with no stray space.
            lblContactName.Text = ((contact.FirstName ?? string.Empty) + " " + (contact.LastName ?? string.Empty)).Trim();
            lblContactEmail.Text = contact.Email1Address ?? string.Empty;
            txtBusiness.Text = contact.CompanyName ?? string.Empty;
            txtCity.Text = contact.BusinessAddressCity ?? string.Empty;
        }

        private void CreateContactForm_Shown(object sender, EventArgs e)
        {
            // The contact's own company is looked up at once.
            if (txtBusiness.Text.Trim() != string.Empty)
            {
                SearchBusinesses();
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            if (txtBusiness.Text.Trim() == string.Empty)
            {
                new MessageBoxForm { Message = "Please enter a business to search." }.ShowDialog();
                return;
            }
            SearchBusinesses();
        }

        private void SearchBusinesses()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                dtBusinesses = ParentApplication.apiClient.GetBusinesses(txtBusiness.Text.Trim(), txtCity.Text.Trim()).Tables[0];
                dgBusinesses.AutoGenerateColumns = false;
                dgBusinesses.DataSource = dtBusinesses;
                // Create stays disabled until a search returns at least one row; a failed search
                // leaves it unchanged.
                btnCreate.Enabled = dtBusinesses.Rows.Count > 0;
            }
            catch (System.Exception ex)
            {
                ParentApplication.ShowErrorForm(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void dgBusinesses_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index is the column header, so double-clicks there do nothing.
            if (e.RowIndex >= 0) { CreateContact(); }
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            CreateContact();
        }

        private void CreateContact()
        {
            // Double-click also reaches this method, so the selection is checked here.
            if (dgBusinesses.SelectedRows.Count == 0)
            {
                new MessageBoxForm { Message = "Please select the business the contact belongs to." }.ShowDialog();
                return;
            }

            DataRow business = ((DataRowView)dgBusinesses.SelectedRows[0].DataBoundItem).Row;
            int ibuskey = Convert.ToInt32(business["ibuskey"]);
            int iaddkey = Convert.ToInt32(business["iaddkey"]);
            string company = business["Cbusiness"].ToString();

            Cursor = Cursors.WaitCursor;
            try
            {
                ApiClient apiClient = ParentApplication.apiClient;
                ContactItem contact = ParentApplication.currentContactItem;

                // AddAddress needs the key that AddContact returns, so the contact is added first.
                // On any exception the error form is shown, the form stays open and iconkey is not
                // set.
                XElement contactXml = Contact.CreateContactXml(ibuskey, contact, apiClient, ParentApplication.OutlookApp);
                int iconkey = apiClient.AddContact(contactXml.ToString());
                Contact.AddAddress(iaddkey, iconkey, company, contact, apiClient);

                // Set before Close so the caller can read it once the dialog returns Yes.
                ParentApplication.iconkey = iconkey;
                DialogResult = DialogResult.Yes;
                Close();
            }
            catch (System.Exception ex)
            {
                ParentApplication.ShowErrorForm(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
