/*
 * Collects a name, business and address for one e-mail address and creates the contact through the
 * API client, which is reached through the parent form's own parent. Load prefills the e-mail and
 * splits a matching display name into first and last names. Shown fills the country list, and
 * Search fills the business grid. On Add, the selected grid row supplies the business and address
 * keys. The contact is created first because its returned key is needed for the address and for
 * the new attach row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using ZennoRel.Common;
using ZennoRel.Models;

namespace ZennoRel.Forms
{
    /// <summary>
    /// Adds an unmatched e-mail address of the Add form as a new CRM contact, then attaches it to
    /// the activity by appending a row to ParentApplication.dtAttachContacts. Yes means added.
    /// </summary>
    public partial class AddContactForm : Form
    {
        /// <summary>
        /// Owning activity form. It must be set before the form is shown, because the API client,
        /// the error form and dtAttachContacts are all reached through it.
        /// </summary>
        internal CreateActivityForm ParentApplication { get; set; }

        public string EmailAddress { get; set; }

        /// <summary>
        /// Pairs {smtp address, display name} of the item, used to prefill the name.
        /// </summary>
        public List<string[]> DisplayNames { get; set; }

        /// <summary>
        /// Result of the latest business search, bound to dgBusinesses and replaced on each search.
        /// </summary>
        private DataTable dtBusinesses;

        public AddContactForm()
        {
            InitializeComponent();
        }

        private ApiClient apiClient
        {
            get { return ParentApplication.ParentApplication.apiClient; }
        }

        private void AddContactForm_Load(object sender, EventArgs e)
        {
            txtEmail.Text = EmailAddress ?? string.Empty;

            // The display name given for this address, as "Last, First" or "First Last".
            string displayName = null;
            if (DisplayNames != null && EmailAddress != null)
            {
                // Takes the first pair whose first element equals the address once both are
                // trimmed, ignoring case. Pairs with fewer than two elements or a null address are
                // skipped.
                string[] pair = DisplayNames.FirstOrDefault(p => p != null && p.Length > 1 && p[0] != null &&
                    p[0].Trim().Equals(EmailAddress.Trim(), StringComparison.OrdinalIgnoreCase));
                displayName = pair?[1];
            }
            if (!string.IsNullOrEmpty(displayName))
            {
                displayName = displayName.Replace("\"", "").Replace("'", "").Trim();
            }
            // A display name holding an @ is not used as a name.
            if (!string.IsNullOrEmpty(displayName) && !displayName.Contains("@"))
            {
                // A comma wins over a space. "Smith, John" has its comma at 5, giving last name
                // Smith and first name John. "Mary Ann Lee" has no comma and its last space at 8,
                // giving first name Mary Ann and last name Lee. A comma or space at index 0 does
                // not count.
                int comma = displayName.IndexOf(',');
                int space = displayName.LastIndexOf(' ');
                if (comma > 0)
                {
                    txtLastName.Text = displayName.Substring(0, comma).Trim();
                    txtFirstName.Text = displayName.Substring(comma + 1).Trim();
                }
                else if (space > 0)
                {
                    txtFirstName.Text = displayName.Substring(0, space).Trim();
                    txtLastName.Text = displayName.Substring(space + 1).Trim();
                }
                else
                {
                    // A single word such as Cher becomes the last name only.
                    txtLastName.Text = displayName;
                }
                txtDear.Text = txtFirstName.Text;
            }

            // CheckedChanged fires only on a change, so it is called here to match the address
            // boxes to the checkbox's starting state.
            chkUseCompanyAddress_CheckedChanged(this, EventArgs.Empty);
        }

        private void AddContactForm_Shown(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                // An empty first entry lets the country stay blank.
                List<string> countries = new List<string> { string.Empty };
                // Names come from the Cdesc column of the first returned table. On failure the
                // error form is shown and the combo is left unbound.
                countries.AddRange(apiClient.GetCountries().Tables[0].AsEnumerable().Select(r => r["Cdesc"].ToString()));
                cboCountry.DataSource = countries;
            }
            catch (System.Exception ex)
            {
                ParentApplication.ParentApplication.ShowErrorForm(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // The city may be blank; only the business text is required.
            if (txtBusiness.Text.Trim() == string.Empty)
            {
                new MessageBoxForm { Message = "Please enter a business to search." }.ShowDialog();
                return;
            }

            Cursor = Cursors.WaitCursor;
            try
            {
                dtBusinesses = apiClient.GetBusinessesAndAddresses(txtBusiness.Text.Trim(), txtSearchCity.Text.Trim()).Tables[0];
                // Columns are not generated from the table, so only the grid's defined columns
                // show, while ibuskey and iaddkey remain in the bound rows.
                dgBusinesses.AutoGenerateColumns = false;
                dgBusinesses.DataSource = dtBusinesses;
            }
            catch (System.Exception ex)
            {
                ParentApplication.ParentApplication.ShowErrorForm(ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void chkUseCompanyAddress_CheckedChanged(object sender, EventArgs e)
        {
            // With the company address chosen the typed address is not used.
            bool ownAddress = !chkUseCompanyAddress.Checked;
            txtAddress1.Enabled = ownAddress;
            txtAddress2.Enabled = ownAddress;
            txtAddress3.Enabled = ownAddress;
            txtCity.Enabled = ownAddress;
            txtState.Enabled = ownAddress;
            txtZip.Enabled = ownAddress;
            cboCountry.Enabled = ownAddress;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // A selected business and at least one of first or last name are required. The e-mail,
            // title and phones may be blank.
            if (dgBusinesses.SelectedRows.Count == 0 ||
                (txtFirstName.Text.Trim() == string.Empty && txtLastName.Text.Trim() == string.Empty))
            {
                new MessageBoxForm { Message = "Please enter the contact's name and select a business." }.ShowDialog();
                return;
            }

            DataRow business = ((DataRowView)dgBusinesses.SelectedRows[0].DataBoundItem).Row;
            int ibuskey = Convert.ToInt32(business["ibuskey"]);
            int iaddkey = Convert.ToInt32(business["iaddkey"]);
            string company = business["Cbusiness"].ToString();
            string firstName = txtFirstName.Text.Trim();
            string lastName = txtLastName.Text.Trim();
            string email = txtEmail.Text.Trim();
            // Both the blank first entry and no selection give an empty country.
            string country = cboCountry.SelectedItem as string ?? string.Empty;

            Cursor = Cursors.WaitCursor;
            try
            {
                XElement contactXml = Contact.CreateContactXml(ibuskey, company, firstName, lastName, email,
                    txtDear.Text.Trim(), txtJobTitle.Text.Trim(), txtBusinessPhone.Text.Trim(),
                    txtMobilePhone.Text.Trim(), txtFax.Text.Trim(), apiClient);
                // Any exception from here on shows the error form, leaves dtAttachContacts
                // unchanged and keeps this form open.
                int iconkey = apiClient.AddContact(contactXml.ToString());
                Contact.AddAddress(chkUseCompanyAddress.Checked, iaddkey, iconkey, company,
                    txtAddress1.Text.Trim(), txtAddress2.Text.Trim(), txtAddress3.Text.Trim(),
                    txtCity.Text.Trim(), txtState.Text.Trim(), txtZip.Text.Trim(), country, apiClient);

                DataTable dtAttachContacts = ParentApplication.dtAttachContacts;
                DataRow dr = dtAttachContacts.NewRow();
                dr["chkAttach"] = true;
                // The first contact of an empty table becomes the primary one.
                dr["rdoPrimary"] = dtAttachContacts.Rows.Count == 0;
                // Trim drops the space when one part is empty, so first name John with no last
                // name gives John.
                dr["Name"] = (firstName + " " + lastName).Trim();
                dr["iconkey"] = iconkey;
                dr["ibuskey"] = ibuskey;
                dr["Cbusiness"] = company;
                // The city matches the address chosen: the business row's city when the company
                // address is used, otherwise the typed city.
                dr["Ccity"] = chkUseCompanyAddress.Checked ? business["Ccity"].ToString() : txtCity.Text.Trim();
                // A new contact's rep is the user who adds it (crep in CreateContactXml).
                dr["Crep"] = apiClient.Username;
                dr["ccEmail"] = email;
                dtAttachContacts.Rows.Add(dr);

                DialogResult = DialogResult.Yes;
                Close();
            }
            catch (System.Exception ex)
            {
                ParentApplication.ParentApplication.ShowErrorForm(ex);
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
