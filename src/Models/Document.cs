using ZennoRel.Common;
using System;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;


namespace ZennoRel.Models
{
    /// <summary>
    /// Builds the XML payloads sent to the CRM server when an e-mail is filed as a document, and
    /// the link between a document and a follow-up item.
    /// </summary>
    public class Document
    {
        public string EntryId { get; set; }
        public string DocumentType { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Rows with chkAttach set, and the primary row, are written as contacts. If any are
        /// attached, some row must have rdoPrimary set, or First throws.
        /// </summary>
        public static XElement CreateDocumentXml(DataTable dtContacts, DateTime docDate, string description, string documentType, ApiClient apiClient)
        {
            // Filter contacts where chkAttach is true, and the primary contact
            var checkedContacts = dtContacts.AsEnumerable().Where(a => a.Field<bool>("chkAttach") || a.Field<bool>("rdoPrimary")).ToList();

            // Create the initial XML element for contacts
            var pdoccontactsXml = new XElement("pdoccontacts",
                checkedContacts.Select(m => new XElement("row",
                    new XElement("idockey", "-1"),
                    new XElement("iconkey", m.Field<int>("iconkey").ToString(CultureInfo.InvariantCulture)), // Format as InvariantCulture string
                    new XElement("ccontact", m.Field<string>("Name")),
                    new XElement("lprimary", "0"))));

            // Handle primary contact logic
            int iBusKey = 0;
            int iConKey = 0;
            string cCon = string.Empty;

            // With no attached contacts the document keeps ibuskey and iconkey at 0 and an empty
            // ccontact.
            if (checkedContacts.Any())
            {
                // Find the primary contact based on rdoPrimary
                var primary = dtContacts.AsEnumerable().First(row => row.Field<bool>("rdoPrimary"));

                iConKey = Convert.ToInt32(primary["iconkey"]);
                iBusKey = Convert.ToInt32(primary["ibuskey"]);

                // Update XML with primary contact details
                string xpath = string.Format("//iconkey[text()='{0}']/..", iConKey);
                // The XPath finds the row by its iconkey text. If two attached rows share the key,
                // only the first is marked.
                pdoccontactsXml.XPathSelectElement(xpath + "/lprimary").Value = "1";
                cCon = pdoccontactsXml.XPathSelectElement(xpath + "/ccontact").Value;
            }

            // Create the XML element for the document
            var pdocXml = new XElement("tables",
                new XElement("pdoc",
                    new XElement("row",
                        new XElement("idockey", "-1"),
                        new XElement("ibuskey", iBusKey.ToString(CultureInfo.InvariantCulture)), // Format as InvariantCulture string
                        new XElement("ddocument", string.Format("{0:yyyy-MM-dd}", docDate)), // Use Format for DateTime
                        new XElement("lmassmail", "false"),
                        new XElement("cdesc", string.IsNullOrEmpty(description) ? string.Empty : description.Substring(0, Math.Min(description.Length, 180))), // Truncate description
                        new XElement("ccontact", cCon),
                        new XElement("lreply", "false"),
                        new XElement("cudf1"),
                        new XElement("cudf2"),
                        new XElement("cudf3"),
                        new XElement("cdoctype", documentType),
                        new XElement("crep", apiClient.Username),
                        new XElement("iconkey", iConKey.ToString(CultureInfo.InvariantCulture)), // Format as InvariantCulture string
                        new XElement("dcreated", string.Format("{0:yyyy-MM-dd}", docDate))))); // Use Format for DateTime

            // Add team-related info if applicable
            if (apiClient.DocumentPrivacyScope != "Global")
            {
                // Privacy scope and team name are added only when the scope is not exactly
                // "Global", compared case-sensitively, so a global document carries neither
                // element.
                pdocXml.Element("pdoc").Element("row").Add(new XElement("cprivacyscope", apiClient.DocumentPrivacyScope));
                pdocXml.Element("pdoc").Element("row").Add(new XElement("cteamname", apiClient.TeamName));
            }

            // Add contacts XML element after 'pdoc'
            var pdocElement = pdocXml.Element("pdoc");
            if (pdocElement != null)
            {
                // The contacts element becomes a sibling of pdoc under tables. It is added even
                // when empty, giving an empty pdoccontacts element.
                pdocElement.AddAfterSelf(pdoccontactsXml);
            }

            // Return the final XML element
            return pdocXml;
        }

        /// <summary>
        /// Variant without contacts: the caller supplies the business key, and ccontact and iconkey
        /// are sent empty rather than 0.
        /// </summary>
        public static XElement CreateDocumentXml(int ibuskey, DateTime docDate, string description, string documentType, ApiClient apiClient)
        {
            // Create the XML element for the document
            var pdocXml = new XElement("tables",
                new XElement("pdoc",
                    new XElement("row",
                        new XElement("idockey", "-1"),
                        new XElement("ibuskey", ibuskey.ToString(CultureInfo.InvariantCulture)), // Format as InvariantCulture string
                        new XElement("ddocument", string.Format("{0:yyyy-MM-dd}", docDate)), // Use Format for DateTime
                        new XElement("lmassmail", "false"),
                        new XElement("cdesc", string.IsNullOrEmpty(description) ? string.Empty : description.Substring(0, Math.Min(description.Length, 180))), // Truncate description
                        new XElement("ccontact", string.Empty), // Placeholder for empty contact field
                        new XElement("lreply", "false"),
                        new XElement("cudf1"),
                        new XElement("cudf2"),
                        new XElement("cudf3"),
                        new XElement("cdoctype", documentType),
                        new XElement("crep", apiClient.Username),
                        new XElement("iconkey", string.Empty), // Placeholder for empty iconkey field
                        new XElement("dcreated", string.Format("{0:yyyy-MM-dd}", docDate))))); // Use Format for DateTime

            // Add team-related info if applicable
            if (apiClient.DocumentPrivacyScope != "Global")
            {
                pdocXml.Element("pdoc").Element("row").Add(new XElement("cprivacyscope", apiClient.DocumentPrivacyScope));
                pdocXml.Element("pdoc").Element("row").Add(new XElement("cteamname", apiClient.TeamName));
            }

            // Return the final XML element
            return pdocXml;
        }


         /// <summary>
         /// Both keys are written with the invariant culture. The caller must already hold a real
         /// idockey, not the -1 used for new documents.
         /// </summary>
         public static XElement CreateDocumentLinkXml(int idockey, int icomkey)
        {
           
            // Create the XML structure
            var pdocXml = new XElement("tables",
                new XElement("ptickler",
                    new XElement("row",
                        new XElement("icomkey", icomkey.ToString(CultureInfo.InvariantCulture)), // Format as InvariantCulture string
                        new XElement("idockey", idockey.ToString(CultureInfo.InvariantCulture)))) // Format as InvariantCulture string
            );

            // Return the final XML element
            return pdocXml;
        }
    }
}
