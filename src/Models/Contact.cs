/*
 * Turns Outlook contacts or plain form values into XML payloads and address calls for a remote
 * contact store reached through ApiClient. Each text value is clipped to a fixed maximum with
 * Substring(0, Math.Min(length, max)), and null or empty values become empty strings, so no value
 * ever exceeds its column limit. Both CreateContactXml overloads build a tables/pcontact/row
 * insert with iconkey "-1" and add privacy and team elements only when the client's scope is not
 * "Global". CreateUpdateContactXml pairs a pcontact row with a paddress row under the same
 * iconkey, and country names are kept only if they match a row from GetCountries.
 */
using Microsoft.Office.Interop.Outlook;
using ZennoRel.Common;
using System;
using System.Linq;
using System.Xml.Linq;

namespace ZennoRel.Models
{
    /// <summary>
    /// Stateless helpers; every method takes the ApiClient it needs, so nothing is shared between
    /// calls.
    /// </summary>
    static class Contact
    {
        /// <summary>
        /// Builds an insert row from an Outlook ContactItem; ibuskey is written unchanged and crep
        /// carries apiClient.Username without truncation. csalut is filled from FirstName, not from
        /// a separate salutation field. For example, a 75-character LastName is sent as its first
        /// 60 characters.
        /// </summary>
        public static XElement CreateContactXml(int ibuskey, ContactItem contact, ApiClient apiClient, _Application oApp)
        {
            // Starts as an empty string so the ccemail Substring below has a non-null value when
            // the contact has no Email1Address.
            string emailAddress = string.Empty;
            if (!string.IsNullOrEmpty(contact.Email1Address))
            {
                // The SMTP form is resolved through the Outlook application only when
                // Email1Address has text.
                emailAddress = contact.GetSmtpAddress(oApp);
            }
            // Element order is fixed here; lkey, lmail, lnoupdate, cassistant and cudf1 to cudf6
            // are sent as empty elements. Limits are 30 for prefix, 60 for names and phones, 180
            // for job title, email and company.
            XElement xTable = new XElement("tables",
                    new XElement("pcontact",
                        new XElement("row",
                        new XElement("iconkey", "-1"),
                        new XElement("ibuskey", ibuskey),
                        new XElement("lkey"),
                        new XElement("lmail"),
                        new XElement("lnoupdate"),
                        new XElement("cprefix", string.IsNullOrEmpty(contact.Title) ? string.Empty : contact.Title.Substring(0, Math.Min(contact.Title.Length, 30))),
                        new XElement("cfirst", string.IsNullOrEmpty(contact.FirstName) ? string.Empty : contact.FirstName.Substring(0, Math.Min(contact.FirstName.Length, 60))),
                        new XElement("clast", string.IsNullOrEmpty(contact.LastName) ? string.Empty : contact.LastName.Substring(0, Math.Min(contact.LastName.Length, 60))),
                        new XElement("csalut", string.IsNullOrEmpty(contact.FirstName) ? string.Empty : contact.FirstName.Substring(0, Math.Min(contact.FirstName.Length, 60))),
                        new XElement("ctitle", string.IsNullOrEmpty(contact.JobTitle) ? string.Empty : contact.JobTitle.Substring(0, Math.Min(contact.JobTitle.Length, 180))),
                        new XElement("cassistant"),
                        new XElement("cudf1"),
                        new XElement("cudf2"),
                        new XElement("cudf3"),
                        new XElement("cudf4"),
                        new XElement("cudf5"),
                        new XElement("cudf6"),
                        new XElement("crep", apiClient.Username),
                        new XElement("ccphdirect", string.IsNullOrEmpty(contact.BusinessTelephoneNumber) ? string.Empty : contact.BusinessTelephoneNumber.Substring(0, Math.Min(contact.BusinessTelephoneNumber.Length, 60))),
                        new XElement("ccphdirfax", string.IsNullOrEmpty(contact.BusinessFaxNumber) ? string.Empty : contact.BusinessFaxNumber.Substring(0, Math.Min(contact.BusinessFaxNumber.Length, 60))),
                        new XElement("ccphcell", string.IsNullOrEmpty(contact.MobileTelephoneNumber) ? string.Empty : contact.MobileTelephoneNumber.Substring(0, Math.Min(contact.MobileTelephoneNumber.Length, 60))),
                        new XElement("ccemail", emailAddress.Substring(0, Math.Min(emailAddress.Length, 180))),
                        new XElement("cbusiness", string.IsNullOrEmpty(contact.CompanyName) ? string.Empty : contact.CompanyName.Substring(0, Math.Min(contact.CompanyName.Length, 180)))
                        )
                    )
                );

            // The comparison is exact and case-sensitive, so any other value, including "global"
            // or null, appends cprivacyscope and cteamname after cbusiness as the row's last two
            // children.
            if (apiClient.ContactPrivacyScope != "Global")
            {
                xTable.Element("pcontact")
                    .Element("row")
                    .Add(new XElement("cprivacyscope", apiClient.ContactPrivacyScope),
                    new XElement("cteamname", apiClient.TeamName));
            }

            // The caller receives the whole tables root, not just the row.
            return xTable;
        }

        /// <summary>
        /// Same insert row as the ContactItem overload, built from separate strings with no Outlook
        /// lookup. cprefix is always empty here, and csalut comes from the dear argument instead of
        /// the first name. The email goes through the same null check and 180-character clip as the
        /// other fields.
        /// </summary>
        public static XElement CreateContactXml(int ibuskey, string companyName, string firstName, string lastName, string emailAddress, 
            string dear, string jobTitle, string businessPhone, string mobilePhone, string fax, ApiClient apiClient)
        {
            XElement xTable = new XElement("tables",
                    new XElement("pcontact",
                        new XElement("row",
                        new XElement("iconkey", "-1"),
                        new XElement("ibuskey", ibuskey),
                        new XElement("lkey"),
                        new XElement("lmail"),
                        new XElement("lnoupdate"),
                        new XElement("cprefix"),
                        new XElement("cfirst", string.IsNullOrEmpty(firstName) ? string.Empty : firstName.Substring(0, Math.Min(firstName.Length, 60))),
                        new XElement("clast", string.IsNullOrEmpty(lastName) ? string.Empty : lastName.Substring(0, Math.Min(lastName.Length, 60))),
                        new XElement("csalut", string.IsNullOrEmpty(dear) ? string.Empty : dear.Substring(0, Math.Min(dear.Length, 60))),
                        new XElement("ctitle", string.IsNullOrEmpty(jobTitle) ? string.Empty : jobTitle.Substring(0, Math.Min(jobTitle.Length, 180))),
                        new XElement("cassistant"),
                        new XElement("cudf1"),
                        new XElement("cudf2"),
                        new XElement("cudf3"),
                        new XElement("cudf4"),
                        new XElement("cudf5"),
                        new XElement("cudf6"),
                        new XElement("crep", apiClient.Username),
                        new XElement("ccphdirect", string.IsNullOrEmpty(businessPhone) ? string.Empty : businessPhone.Substring(0, Math.Min(businessPhone.Length, 60))),
                        new XElement("ccphdirfax", string.IsNullOrEmpty(fax) ? string.Empty : fax.Substring(0, Math.Min(fax.Length, 60))),
                        new XElement("ccphcell", string.IsNullOrEmpty(mobilePhone) ? string.Empty : mobilePhone.Substring(0, Math.Min(mobilePhone.Length, 60))),
                        new XElement("ccemail", string.IsNullOrEmpty(emailAddress) ? string.Empty : emailAddress.Substring(0, Math.Min(emailAddress.Length, 180))),
                        new XElement("cbusiness", string.IsNullOrEmpty(companyName) ? string.Empty : companyName.Substring(0, Math.Min(companyName.Length, 180)))
                        )
                    )
                );

            // Same scope rule as the first overload: anything but exactly "Global" adds the
            // privacy scope and team name to the row.
            if (apiClient.ContactPrivacyScope != "Global")
            {
                xTable.Element("pcontact")
                    .Element("row")
                    .Add(new XElement("cprivacyscope", apiClient.ContactPrivacyScope),
                    new XElement("cteamname", apiClient.TeamName));
            }

            return xTable;
        }

        /// <summary>
        /// Builds an update payload for an existing contact and its address. Unlike the insert
        /// rows, the pcontact row carries only iconkey and the edited fields; ibuskey, crep,
        /// salutation and the empty placeholder elements are left out. GetCountries is called on
        /// every invocation.
        /// </summary>
        public static XElement CreateUpdateContactXml(string iconkey, string iaddkey, string companyName, string firstName, string lastName, string emailAddress,
            string jobTitle, string businessPhone, string mobilePhone, string fax, string caddress1, string caddress2, string caddress3, string city,
            string province, string zip, string country, ApiClient apiClient)
        {
            // Only the first table's first column of the returned DataSet is used, as the list of
            // accepted country names.
            var dsCountries = apiClient.GetCountries();
            // Stays false when country is null or empty, which blanks ccountry below.
            var contactCountryExists = false;
            if (!string.IsNullOrEmpty(country))
            {
                // The input is trimmed but the row value is not, and the match is case-sensitive:
                // " Canada " matches a row "Canada", while "canada" does not. When a match is
                // found, the stored ccountry is the untrimmed input, clipped to 60.
                contactCountryExists = dsCountries.Tables[0].Rows.Cast<System.Data.DataRow>().Any(row => country.Trim() == row[0].ToString());
            }

            // The paddress row links to the contact by writing iconkey into ibusconkey; cowner and
            // lmailadd are fixed at "1". Address lines are clipped to 60 and city, province and
            // postal code to 30.
            return new XElement("tables",
                    new XElement("pcontact",
                        new XElement("row",
                        new XElement("iconkey", iconkey),
                        new XElement("cfirst", string.IsNullOrEmpty(firstName) ? string.Empty : firstName.Substring(0, Math.Min(firstName.Length, 60))),
                        new XElement("clast", string.IsNullOrEmpty(lastName) ? string.Empty : lastName.Substring(0, Math.Min(lastName.Length, 60))),
                        new XElement("ctitle", string.IsNullOrEmpty(jobTitle) ? string.Empty : jobTitle.Substring(0, Math.Min(jobTitle.Length, 180))),
                        new XElement("ccphdirect", string.IsNullOrEmpty(businessPhone) ? string.Empty : businessPhone.Substring(0, Math.Min(businessPhone.Length, 60))),
                        new XElement("ccphdirfax", string.IsNullOrEmpty(fax) ? string.Empty : fax.Substring(0, Math.Min(fax.Length, 60))),
                        new XElement("ccphcell", string.IsNullOrEmpty(mobilePhone) ? string.Empty : mobilePhone.Substring(0, Math.Min(mobilePhone.Length, 60))),
                        new XElement("ccemail", string.IsNullOrEmpty(emailAddress) ? string.Empty : emailAddress.Substring(0, Math.Min(emailAddress.Length, 180))),
                        new XElement("cbusiness", string.IsNullOrEmpty(companyName) ? string.Empty : companyName.Substring(0, Math.Min(companyName.Length, 180)))
                        )
                    ),
                    new XElement("paddress",
                        new XElement("row",
                            new XElement("iaddkey", iaddkey),
                            new XElement("ibusconkey", iconkey),
                            new XElement("ccompany", string.IsNullOrEmpty(companyName) ? string.Empty : companyName.Substring(0, Math.Min(companyName.Length, 180))),
                            new XElement("cowner", "1"),
                            new XElement("caddress1", string.IsNullOrEmpty(caddress1) ? string.Empty : caddress1.Substring(0, Math.Min(caddress1.Length, 60))),
                            new XElement("caddress2", string.IsNullOrEmpty(caddress2) ? string.Empty : caddress2.Substring(0, Math.Min(caddress2.Length, 60))),
                            new XElement("caddress3", string.IsNullOrEmpty(caddress3) ? string.Empty : caddress3.Substring(0, Math.Min(caddress3.Length, 60))),
                            new XElement("ccity", string.IsNullOrEmpty(city) ? string.Empty : city.Substring(0, Math.Min(city.Length, 30))),
                            new XElement("cprovince", string.IsNullOrEmpty(province) ? string.Empty : province.Substring(0, Math.Min(province.Length, 30))),
                            new XElement("czippost", string.IsNullOrEmpty(zip) ? string.Empty : zip.Substring(0, Math.Min(zip.Length, 30))),
                            new XElement("ccountry", string.IsNullOrEmpty(country) || !contactCountryExists ? string.Empty : country.Substring(0, Math.Min(country.Length, 60))),
                            new XElement("lmailadd", "1")
                        )
                    )
                );
        }

        /// <summary>
        /// Adds an address for an Outlook contact. With no business address it falls back to the
        /// short AddAddress call using iaddkey and the companyName argument. Otherwise it passes
        /// "1" in that position, uses contact.CompanyName instead of the companyName argument, and
        /// never reads iaddkey.
        /// </summary>
        public static void AddAddress(int iaddkey, int iconkey, string companyName, ContactItem contact, ApiClient apiClient)
        {
            // An empty BusinessAddress means the contact has no business address to copy, so only
            // the company-based call is made.
            if (string.IsNullOrEmpty(contact.BusinessAddress))
            {
                apiClient.AddAddress(iconkey, iaddkey, companyName);
                return;
            }

            // The three street slots default to empty so missing lines are sent as empty strings.
            string address1 = string.Empty;
            string address2 = string.Empty;
            string address3 = string.Empty;
            if (!string.IsNullOrEmpty(contact.BusinessAddressStreet))
            {
                // Street lines are split on line breaks (CR LF or LF alone), one line for each
                // address slot.
                var streetLines = contact.BusinessAddressStreet.Replace("\r\n", "\n").Split('\n');
                // Example: "A\nB\nC\nD\nE" gives address1 "A", address2 "B" and address3 "C D";
                // the fifth line "E" is dropped.
                if (streetLines.Length >= 1)
                {
                    address1 = streetLines[0];
                }
                if (streetLines.Length >= 2)
                {
                    address2 = streetLines[1];
                }
                if (streetLines.Length >= 3)
                {
                    address3 = streetLines[2];
                }
                if (streetLines.Length >= 4)
                {
                    // A fourth line is joined onto the third with a space before the 60-character
                    // clip, so a long combined line loses its tail. Any lines beyond the fourth
                    // are ignored.
                    address3 = address3 + " " + streetLines[3];
                }
            }

            // Same country check as the update payload: trimmed, exact, case-sensitive match
            // against the first column of the first table.
            var dsCountries = apiClient.GetCountries();
            var contactCountryExists = false;
            if (!string.IsNullOrEmpty(contact.BusinessAddressCountry))
            {
                contactCountryExists = dsCountries.Tables[0].Rows.Cast<System.Data.DataRow>().Any(row => contact.BusinessAddressCountry.Trim() == row[0].ToString());
            }

            // Arguments run contact key, "1", company, three street lines, city, state, postal
            // code and country, using the same limits as CreateUpdateContactXml. The country is
            // blanked when it is not in the country list.
            apiClient.AddAddress(iconkey, "1", string.IsNullOrEmpty(contact.CompanyName) ? string.Empty : contact.CompanyName.Substring(0, Math.Min(contact.CompanyName.Length, 180)),
                string.IsNullOrEmpty(address1) ? string.Empty : address1.Substring(0, Math.Min(address1.Length, 60)),
                string.IsNullOrEmpty(address2) ? string.Empty : address2.Substring(0, Math.Min(address2.Length, 60)),
                string.IsNullOrEmpty(address3) ? string.Empty : address3.Substring(0, Math.Min(address3.Length, 60)),
                string.IsNullOrEmpty(contact.BusinessAddressCity) ? string.Empty : contact.BusinessAddressCity.Substring(0, Math.Min(contact.BusinessAddressCity.Length, 30)),
                string.IsNullOrEmpty(contact.BusinessAddressState) ? string.Empty : contact.BusinessAddressState.Substring(0, Math.Min(contact.BusinessAddressState.Length, 30)),
                string.IsNullOrEmpty(contact.BusinessAddressPostalCode) ? string.Empty : contact.BusinessAddressPostalCode.Substring(0, Math.Min(contact.BusinessAddressPostalCode.Length, 30)),
                string.IsNullOrEmpty(contact.BusinessAddressCountry) || !contactCountryExists ? string.Empty : contact.BusinessAddressCountry.Substring(0, Math.Min(contact.BusinessAddressCountry.Length, 60)),
                string.Empty, // Title to show as OODHeader
                true); // Mail Address
        }

        /// <summary>
        /// Adds an address from form values. When useCompanyAddress is true, only the short
        /// company-based call is made with iaddkey; otherwise "1" is passed in its place.
        /// </summary>
        public static void AddAddress(bool useCompanyAddress, int iaddkey, int iconkey, string companyName, string address1, string address2, 
            string address3, string city, string state, string zip, string country, ApiClient apiClient)
        {
            if (useCompanyAddress)
            {
                apiClient.AddAddress(iconkey, iaddkey, companyName);
            }
            else
            {
                // Values are clipped with the same limits as the Outlook path. Unlike the other
                // address paths, the country is not checked against GetCountries here and is sent
                // as given, up to 60 characters.
                apiClient.AddAddress(iconkey, "1", string.IsNullOrEmpty(companyName) ? string.Empty : companyName.Substring(0, Math.Min(companyName.Length, 180)),
                    string.IsNullOrEmpty(address1) ? string.Empty : address1.Substring(0, Math.Min(address1.Length, 60)),
                    string.IsNullOrEmpty(address2) ? string.Empty : address2.Substring(0, Math.Min(address2.Length, 60)),
                    string.IsNullOrEmpty(address3) ? string.Empty : address3.Substring(0, Math.Min(address3.Length, 60)),
                    string.IsNullOrEmpty(city) ? string.Empty : city.Substring(0, Math.Min(city.Length, 30)),
                    string.IsNullOrEmpty(state) ? string.Empty : state.Substring(0, Math.Min(state.Length, 30)),
                    string.IsNullOrEmpty(zip) ? string.Empty : zip.Substring(0, Math.Min(zip.Length, 30)),
                    string.IsNullOrEmpty(country) ? string.Empty : country.Substring(0, Math.Min(country.Length, 60)),
                    string.Empty, // Title to show as OODHeader
                    true); // Mail Address
            }
        }
    }
}
