/*
 * Static helpers that the add-in's models, forms and module call. They turn HTML into plain text
 * and clean item bodies for CRM comments, and they find an SMTP address for a recipient, contact,
 * sender or the current user by trying several Outlook sources in turn. They also list attachments
 * against rules fetched through ApiClient and read attachment bytes through a temporary file.
 * Every COM object fetched on the way is released through the ZennoRel Marshal wrapper in a
 * finally block. Address lookups catch their exceptions and return a fallback value instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using ZennoRel.Models;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace ZennoRel.Common
{
    /// <summary>
    /// Helpers shared by the models, forms and the add-in module.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// MAPI property schema names, read through PropertyAccessor only as the last fallback when
        /// neither the address entry nor the recipient yields an address with "@".
        /// </summary>
        private const string PrSmtpAddress = "http://schemas.microsoft.com/mapi/proptag/0x39FE001E";
        private const string PrSenderSmtpAddress = "http://schemas.microsoft.com/mapi/proptag/0x5D01001E";

        // Files the CRM does not take as documents.
        private static readonly string[] blockedExtensions =
        {
            ".exe", ".com", ".bat", ".cmd", ".msi", ".scr", ".pif", ".vbs", ".vbe", ".js", ".jse", ".wsf", ".wsh", ".ps1", ".dll", ".cpl", ".lnk", ".reg"
        };

        #region Strings

        /// <summary>
        /// Compares a CRM value with an Outlook field; null and empty are equal, surrounding spaces are ignored.
        /// </summary>
        public static bool AreEqual(string a, string b)
        {
            // Ordinal and case-sensitive after trimming, so null, "" and "  " all match each
            // other, but "A" and "a" differ.
            return string.Equals((a ?? string.Empty).Trim(), (b ?? string.Empty).Trim(), StringComparison.Ordinal);
        }

        /// <summary>
        /// The 12-hour hour pattern of the current culture ("h" or "hh"); AM/PM is written separately.
        /// </summary>
        public static string GetHourFormat()
        {
            string pattern = CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern ?? string.Empty;
            // The check is case-sensitive and matches either case, so a 24-hour pattern such as
            // "HH:mm" also yields the zero-padded "hh", and "h:mm tt" yields "h".
            return pattern.Contains("hh") || pattern.Contains("HH") ? "hh" : "h";
        }

        /// <summary>
        /// Plain text of an HTML fragment: block ends become line breaks, tags are dropped.
        /// Entities are left as they are (the caller decodes them).
        /// </summary>
        public static string StripOffHtml(string html)
        {
            if (string.IsNullOrEmpty(html))
                return string.Empty;
            if (!IsHtml(html))
                return Regex.Replace(html, @"<[^>]*>", string.Empty).Trim();
            // The \1 backreference only removes a block up to its own closing tag; Singleline lets
            // the content span lines.
            string text = Regex.Replace(html, @"<(head|style|script|title)\b[^>]*>.*?</\1\s*>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Singleline);
            text = Regex.Replace(text, @"<!--.*?-->", string.Empty, RegexOptions.Singleline);
            // Source line breaks become spaces before markup is turned into breaks, so only markup
            // decides the lines: "<p>a\nb</p><p>c</p>" becomes "a b\r\n<p>c\r\n" after the next
            // steps and "a b\r\nc" in the end.
            text = Regex.Replace(text, @"[\r\n]+", " ");
            text = Regex.Replace(text, @"<br\s*/?>", "\r\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"</(p|div|li|tr|h[1-6]|table)\s*>", "\r\n", RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<[^>]*>", string.Empty);
            // Collapses runs of spaces and tabs, then drops the spaces left beside each break.
            text = Regex.Replace(text, @"[ \t]+", " ");
            text = Regex.Replace(text, @" *\r\n *", "\r\n");
            return text.Trim();
        }

        /// <summary>
        /// Prepares an item body for the CRM comment: HTML keeps only what is inside its body element
        /// (no head, styles, scripts or comments); plain text becomes HTML with line breaks when
        /// convertPlainText is set. Characters that XML cannot hold are removed.
        /// </summary>
        public static string CleanBody(string body, bool convertPlainText)
        {
            if (string.IsNullOrEmpty(body))
                return string.Empty;
            string result;
            if (IsHtml(body))
            {
                result = body;
                // The lazy group stops at the first </body>, or at the end of the text when the
                // closing tag is missing; without a body element the whole text is kept.
                Match bodyMatch = Regex.Match(result, @"<body\b[^>]*>(.*?)(</body\s*>|$)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (bodyMatch.Success)
                    result = bodyMatch.Groups[1].Value;
                // Removed with their content, like the head in StripOffHtml, but xml blocks are
                // removed too.
                result = Regex.Replace(result, @"<(head|style|script|title|xml)\b[^>]*>.*?</\1\s*>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                result = Regex.Replace(result, @"<!--.*?-->", string.Empty, RegexOptions.Singleline);
                // Only the o:p tags go; the text between them stays.
                result = Regex.Replace(result, @"</?o:p\s*>", string.Empty, RegexOptions.IgnoreCase);
            }
            else if (convertPlainText)
            {
                result = PlainTextToHtml(body);
            }
            else
            {
                // Plain text goes to the CRM unchanged when no conversion is asked for.
                result = body;
            }
            // Runs on every branch, after the HTML work, so converted text is filtered too.
            return RemoveInvalidXmlChars(result).Trim();
        }

        #endregion

        #region Outlook items

        /// <summary>
        /// The Outlook item kind, for the error log.
        /// </summary>
        public static string GetOutlookItemType(object item)
        {
            if (item == null)
                return "None";
            if (item is Outlook.MailItem)
                return "MailItem";
            if (item is Outlook.AppointmentItem)
                return "AppointmentItem";
            if (item is Outlook.MeetingItem)
                return "MeetingItem";
            if (item is Outlook.TaskItem)
                return "TaskItem";
            if (item is Outlook.ContactItem)
                return "ContactItem";
            // Any other object is reported by its runtime type name.
            return item.GetType().Name;
        }

        /// <summary>
        /// The body of an appointment as HTML (Outlook keeps appointment bodies as text).
        /// </summary>
        public static string GetAppointmentItemBody(Outlook.AppointmentItem appointmentItem)
        {
            // Encoded and given <br /> breaks by PlainTextToHtml, so the result can be compared
            // with CleanBody output for mails.
            return appointmentItem == null ? string.Empty : PlainTextToHtml(appointmentItem.Body);
        }

        /// <summary>
        /// The body of a task as HTML (Outlook keeps task bodies as text).
        /// </summary>
        public static string GetTaskItemBody(Outlook.TaskItem taskItem)
        {
            return taskItem == null ? string.Empty : PlainTextToHtml(taskItem.Body);
        }

        /// <summary>
        /// Hides a custom property from printing; called before its value is set.
        /// </summary>
        public static void SuppressPrint(Outlook.UserProperty userProperty)
        {
            if (userProperty == null)
                return;
            // A failure here is swallowed, so the caller's following value assignment still runs.
            try
            {
                // Printable is not part of the typed interface, so it is set late-bound.
                userProperty.GetType().InvokeMember("Printable", BindingFlags.SetProperty, null, userProperty, new object[] { false });
            }
            catch (Exception)
            {
                // printing the property is harmless
            }
        }

        #endregion

        #region Addresses

        /// <summary>
        /// The SMTP address of a recipient, "" when it cannot be resolved.
        /// </summary>
        public static string GetSmtpAddress(Outlook.Recipient recipient)
        {
            if (recipient == null)
                return string.Empty;
            string address = string.Empty;
            Outlook.AddressEntry addressEntry = null;
            try
            {
                // Three sources are tried in order: the address entry (Exchange primary SMTP or
                // entry address), the recipient's Address, then the MAPI property. A value counts
                // as found as soon as IsSmtpAddress accepts it.
                addressEntry = recipient.AddressEntry;
                address = GetSmtpAddress(addressEntry);
                if (!IsSmtpAddress(address))
                    address = recipient.Address;
                if (!IsSmtpAddress(address))
                    address = GetStringProperty(recipient.PropertyAccessor, PrSmtpAddress);
            }
            catch (Exception)
            {
                address = string.Empty;
            }
            finally
            {
                if (addressEntry != null)
                    Marshal.ReleaseComObject(addressEntry);
            }
            // The result is checked once more, so a fallback that never produced "@" ends as ""
            // rather than a non-SMTP address.
            return IsSmtpAddress(address) ? address.Trim() : string.Empty;
        }

        /// <summary>
        /// The SMTP address of an Outlook contact's first e-mail address.
        /// </summary>
        public static string GetSmtpAddress(this Outlook.ContactItem contact, Outlook._Application oApp)
        {
            // A contact's first address is used as it is when it already looks like SMTP, or when
            // there is no application to resolve it with.
            string email = contact.Email1Address ?? string.Empty;
            if (IsSmtpAddress(email) || oApp == null)
                return email.Trim();
            Outlook.NameSpace ns = null;
            Outlook.Recipient recipient = null;
            try
            {
                ns = oApp.GetNamespace("MAPI");
                // Resolves the stored address through a MAPI recipient; an empty result or an
                // exception gives back the original Email1Address.
                recipient = ns.CreateRecipient(email);
                string address = GetSmtpAddress(recipient);
                return string.IsNullOrEmpty(address) ? email : address;
            }
            catch (Exception)
            {
                return email;
            }
            finally
            {
                if (recipient != null)
                    Marshal.ReleaseComObject(recipient);
                if (ns != null)
                    Marshal.ReleaseComObject(ns);
            }
        }

        /// <summary>
        /// The SMTP address of the sender of a mail, "" when there is none.
        /// </summary>
        public static string GetSmtpAddressForSender(Outlook.MailItem mailItem)
        {
            if (mailItem == null)
                return string.Empty;
            string address = string.Empty;
            Outlook.AddressEntry sender = null;
            try
            {
                // The sender's address entry is tried first, then the sender SMTP property of the
                // mail itself.
                sender = mailItem.Sender;
                address = GetSmtpAddress(sender);
                if (!IsSmtpAddress(address))
                    address = GetStringProperty(mailItem.PropertyAccessor, PrSenderSmtpAddress);
            }
            catch (Exception)
            {
                address = string.Empty;
            }
            finally
            {
                if (sender != null)
                    Marshal.ReleaseComObject(sender);
            }
            return IsSmtpAddress(address) ? address.Trim() : string.Empty;
        }

        /// <summary>
        /// The SMTP address of the Outlook user; never null.
        /// </summary>
        public static string GetCurrentUserEmailAddress(Outlook._Application oApp)
        {
            if (oApp == null)
                return string.Empty;
            Outlook.NameSpace ns = null;
            Outlook.Recipient currentUser = null;
            try
            {
                // Both the namespace and the user are released in finally, whether resolution
                // succeeded or threw.
                ns = oApp.Session;
                currentUser = ns.CurrentUser;
                return GetSmtpAddress(currentUser) ?? string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
            finally
            {
                if (currentUser != null)
                    Marshal.ReleaseComObject(currentUser);
                if (ns != null)
                    Marshal.ReleaseComObject(ns);
            }
        }

        #endregion

        #region Attachments

        /// <summary>
        /// One row per attachment (OLE objects left out) with the CRM's rules applied:
        /// ValidSize (not above MaxDocSize megabytes), ValidExtension (not an executable),
        /// IgnoredExtension (name matches an ignored file name such as "image001.png" or "*.gif").
        /// chkAttachDocument starts ticked for the rows that pass all three.
        /// </summary>
        public static DataTable GetAttachments(Outlook.Attachments attachments, ApiClient apiClient)
        {
            DataTable table = new DataTable("Attachments");
            table.Columns.Add("chkAttachDocument", typeof(bool));
            table.Columns.Add("File", typeof(string));
            table.Columns.Add("AttachmentIndex", typeof(int));
            table.Columns.Add("ValidSize", typeof(bool));
            table.Columns.Add("ValidExtension", typeof(bool));
            table.Columns.Add("IgnoredExtension", typeof(bool));
            // The columns exist even when there are no attachments, so callers always receive the
            // same shape.
            if (attachments == null)
                return table;

            // long.MaxValue means no size limit when the CRM sends no first table, no row, or a
            // value that is not positive.
            long maxBytes = long.MaxValue;
            List<string> ignoredNames = new List<string>();
            DataSet rules = apiClient.GetAttachmentRules();
            if (rules.Tables.Count > 0 && rules.Tables[0].Rows.Count > 0)
            {
                double maxMegabytes;
                // The first cell is parsed with the invariant culture: "2.5" gives 2.5 * 1024 *
                // 1024 = 2621440 bytes, while "2,5" fails to parse and leaves no limit.
                if (double.TryParse(Convert.ToString(rules.Tables[0].Rows[0][0], CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out maxMegabytes) && maxMegabytes > 0)
                    maxBytes = (long)(maxMegabytes * 1024 * 1024);
            }
            if (rules.Tables.Count > 1)
            {
                // The second table's first column holds ignored names; blank entries are dropped
                // so they cannot match every file.
                ignoredNames = rules.Tables[1].AsEnumerable()
                    .Select(r => Convert.ToString(r[0]).Trim())
                    .Where(s => s.Length > 0)
                    .ToList();
            }

            foreach (Outlook.Attachment attachment in attachments)
            {
                try
                {
                    // The continue still runs the finally, so skipped OLE attachments are released
                    // too; they get no row at all.
                    if (attachment.Type == Outlook.OlAttachmentType.olOLE)
                        continue;
                    string fileName = attachment.FileName ?? string.Empty;
                    string extension = Path.GetExtension(fileName).ToLowerInvariant();
                    bool validSize = attachment.Size <= maxBytes;
                    // A name without an extension yields fewer than two characters and is marked
                    // invalid, as are the blocked executable types.
                    bool validExtension = extension.Length > 1 && !blockedExtensions.Contains(extension);
                    bool ignored = ignoredNames.Any(n => MatchesFileName(fileName, n));
                    // A row starts ticked only when all three checks pass; Index is kept so
                    // callers can fetch the same attachment again.
                    table.Rows.Add(validSize && validExtension && !ignored, fileName, attachment.Index, validSize, validExtension, ignored);
                }
                finally
                {
                    Marshal.ReleaseComObject(attachment);
                }
            }
            return table;
        }

        /// <summary>
        /// The content of an attachment (saved to a temporary file and read back).
        /// </summary>
        public static byte[] GetAttachmentBytes(Outlook.Attachment attachment)
        {
            // A new folder named by a GUID for each call keeps two attachments with the same file
            // name from overwriting each other.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // GetFileName drops any directory part of the stored name; an empty name is saved as
            // "attachment".
            string name = Path.GetFileName(attachment.FileName ?? string.Empty);
            string path = Path.Combine(folder, string.IsNullOrEmpty(name) ? "attachment" : name);
            try
            {
                attachment.SaveAsFile(path);
                return File.ReadAllBytes(path);
            }
            finally
            {
                try
                {
                    // The whole folder is deleted after reading, so the file does not outlive the
                    // call even when SaveAsFile or the read throws.
                    Directory.Delete(folder, true);
                }
                catch (Exception)
                {
                    // a temporary file left behind is harmless
                }
            }
        }

        #endregion

        #region CRM lists

        /// <summary>
        /// Document types (Cdesc) and the CRM's labels for the type and description fields.
        /// </summary>
        public static DocumentType GetDocumentTypesAndLabels(ApiClient apiClient)
        {
            // These defaults stay when the CRM sends no label tables; Types is only replaced when
            // a first table exists.
            DocumentType documentType = new DocumentType { TypeLabel = "Document Type", DescriptionLabel = "Description" };
            DataSet ds = apiClient.GetDocumentTypesAndLabels();
            if (ds.Tables.Count > 0)
            {
                // The first column of table 0, trimmed, with blank rows left out.
                documentType.Types = ds.Tables[0].AsEnumerable()
                    .Select(r => Convert.ToString(r[0]).Trim())
                    .Where(s => s.Length > 0)
                    .ToList();
            }
            string label = FirstValue(ds, 1);
            if (!string.IsNullOrEmpty(label))
                documentType.TypeLabel = label;
            label = FirstValue(ds, 2);
            if (!string.IsNullOrEmpty(label))
                documentType.DescriptionLabel = label;
            return documentType;
        }

        /// <summary>
        /// The domains and addresses never proposed as contacts (column "Domain").
        /// </summary>
        public static IEnumerable<DataRow> GetIgnoredDomains(ApiClient apiClient)
        {
            DataSet ds = apiClient.GetIgnoredDomains();
            // The rows are enumerated lazily from the CRM data set; with no table the caller gets
            // an empty sequence.
            return ds.Tables.Count > 0 ? ds.Tables[0].AsEnumerable() : Enumerable.Empty<DataRow>();
        }

        #endregion

        #region Forms

        /// <summary>
        /// A "loading" panel covering a form of the given size.
        /// </summary>
        public static Panel CreateLoadPanel(int width, int height)
        {
            // Anchored on all four sides so it grows with the form it covers.
            Panel panel = new Panel
            {
                Location = new Point(0, 0),
                Size = new Size(width, height),
                BackColor = Color.White,
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
                Name = "loadPanel"
            };
            Label label = new Label
            {
                Text = "Loading...",
                AutoSize = false,
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font(SystemFonts.DefaultFont.FontFamily, 12f),
                ForeColor = Color.DimGray
            };
            // The bar is a third of the panel width but never under 50 pixels.
            ProgressBar progressBar = new ProgressBar
            {
                Style = ProgressBarStyle.Marquee,
                MarqueeAnimationSpeed = 30,
                Size = new Size(Math.Max(width / 3, 50), 16),
                Anchor = AnchorStyles.None
            };
            // Centred horizontally, 20 pixels below the middle: for 600 x 400 the bar is 200 x 16
            // at (200, 220).
            progressBar.Location = new Point((width - progressBar.Width) / 2, height / 2 + 20);
            // Added before the docked label, so it lies in front of it in the z-order and stays
            // visible over the full-size label.
            panel.Controls.Add(progressBar);
            panel.Controls.Add(label);
            return panel;
        }

        #endregion

        #region Private

        private static bool IsHtml(string text)
        {
            // Any listed tag counts, so "x<br>y" is HTML, while "a < b" is not because a tag name
            // must follow the bracket.
            return Regex.IsMatch(text, @"<(html|body|div|p|br|span|table|tr|td|font|b|i|u|a|img|ul|ol|li|strong|em|h[1-6])\b[^>]*>", RegexOptions.IgnoreCase);
        }

        private static string PlainTextToHtml(string text)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;
            // CRLF and lone CR become LF first, so each line break turns into exactly one tag:
            // "a\r\nb<c" gives "a<br />b&lt;c".
            string encoded = HttpUtility.HtmlEncode(text.Replace("\r\n", "\n").Replace('\r', '\n'));
            return encoded.Replace("\n", "<br />");
        }

        private static string RemoveInvalidXmlChars(string text)
        {
            StringBuilder sb = new StringBuilder(text.Length);
            foreach (char c in text)
            {
                // Keeps tab, LF, CR and everything from 0x20 up except U+FFFE and U+FFFF;
                // surrogate halves pass one by one, so pairs survive.
                if (c == '\t' || c == '\n' || c == '\r' || (c >= 0x20 && c != 0xFFFE && c != 0xFFFF))
                    sb.Append(c);
            }
            return sb.ToString();
        }

        private static bool IsSmtpAddress(string address)
        {
            // A value counts as SMTP when it has "@" and does not start with "/".
            return !string.IsNullOrWhiteSpace(address) && address.Contains("@") && !address.StartsWith("/");
        }

        private static string GetSmtpAddress(Outlook.AddressEntry addressEntry)
        {
            if (addressEntry == null)
                return string.Empty;
            // For "EX" entries the Exchange user's primary SMTP address is tried first. When that
            // is missing, the entry's own Address is returned, and callers check it again with
            // IsSmtpAddress.
            if (string.Equals(addressEntry.Type, "EX", StringComparison.OrdinalIgnoreCase))
            {
                Outlook.ExchangeUser exchangeUser = null;
                try
                {
                    exchangeUser = addressEntry.GetExchangeUser();
                    if (exchangeUser != null && IsSmtpAddress(exchangeUser.PrimarySmtpAddress))
                        return exchangeUser.PrimarySmtpAddress;
                }
                finally
                {
                    if (exchangeUser != null)
                        Marshal.ReleaseComObject(exchangeUser);
                }
            }
            return addressEntry.Address ?? string.Empty;
        }

        private static string GetStringProperty(Outlook.PropertyAccessor accessor, string schemaName)
        {
            if (accessor == null)
                return string.Empty;
            try
            {
                // A missing or failing property gives "" instead of an exception.
                object value = accessor.GetProperty(schemaName);
                return value == null ? string.Empty : value.ToString();
            }
            catch (Exception)
            {
                return string.Empty;
            }
            finally
            {
                // The accessor is released here whatever happens, so callers must pass one they do
                // not use again.
                Marshal.ReleaseComObject(accessor);
            }
        }

        private static bool MatchesFileName(string fileName, string pattern)
        {
            // ".gif" becomes "*.gif", so a bare extension matches any file with that extension.
            if (pattern.StartsWith("."))
                pattern = "*" + pattern;
            // Without wildcards the whole name must match, ignoring case.
            if (pattern.IndexOfAny(new[] { '*', '?' }) < 0)
                return string.Equals(fileName, pattern, StringComparison.OrdinalIgnoreCase);
            // The pattern is escaped and then * and ? are turned back into wildcards:
            // "image0??.png" becomes "^image0..\.png$".
            string regex = "^" + Regex.Escape(pattern).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
            return Regex.IsMatch(fileName, regex, RegexOptions.IgnoreCase);
        }

        private static string FirstValue(DataSet ds, int tableIndex)
        {
            // "" when the table or its first row is missing; otherwise the first cell, trimmed.
            if (ds.Tables.Count <= tableIndex || ds.Tables[tableIndex].Rows.Count == 0)
                return string.Empty;
            return Convert.ToString(ds.Tables[tableIndex].Rows[0][0]).Trim();
        }

        #endregion
    }
}
