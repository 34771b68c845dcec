/*
 * Defines an activity with start and end dates, flags, subject and bodies, sender and recipient
 * addresses, and attachments held both as a table and as byte arrays keyed by string.
 * Implementations build XML from it through an ApiClient and mark it imported through the Outlook
 * application.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Linq;
using Microsoft.Office.Interop.Outlook;
using ZennoRel.Common;

namespace ZennoRel.Models
{
    interface IActivity
    {
        string EntryId { get; set; }
        DateTime StartDate { get; set; }
        DateTime EndDate { get; set; }
        /// <summary>
        /// Nullable, unlike StartDate, so the UTC start may be absent.
        /// </summary>
        DateTime? ItemUtcStartDate { get; set; }
        bool Important { get; set; }
        bool Complete { get; set; }
        string Subject { get; set; }
        string HtmlBody { get; set; }
        string Body { get; set; }
        string SenderAddress { get; set; }
        List<string> ToAddresses { get; set; }
        List<string> CcAddresses { get; set; }
        List<string> BccAddresses { get; set; }
        List<string[]> DisplayNames { get; set; }
        DataTable Attachments { get; set; }
        Dictionary<string, byte[]> AttachmentBytes { get; set; }
        bool AddedToIxtafen { get; set; }
        double Icomkey { get; set; }
        string InternetMessageId { get; set; }
        XElement CreateActivityXml(int ibuskey, ApiClient apiClient);
        XElement CreateActivityXml(DataTable dtContacts, ApiClient apiClient);
        void SetImportedStatus(_Application outlookApp);
    }
}
