/*
 * Handles items added to a watched Outlook folder and reports tagged emails to the parent add-in's
 * API client. Non-mail items are ignored. For a mail item, it reads the "icomkey" and
 * "unassignedItemKey" user properties and a message id taken through the property accessor. A
 * positive icomkey sends an activity update; otherwise a positive unassignedItemKey sends an
 * unassigned-email update. Every COM object it obtains is released in a finally block.
 */
using AddinExpress.MSO;
using ZennoRel.Common;
using System;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;
using Microsoft;
using ZennoRel.Models;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using AddinExpress.OL;

namespace ZennoRel
{
    /// <summary>
    /// ADX outlook items events target that handles when new email items are
    /// added to the inboxy.
    /// </summary>
    public class OutlookItemsEventsClass1 : ADXOutlookItemsEvents
    {
        internal AddinModule ParentApplication { get; set; }

        public OutlookItemsEventsClass1(ADXAddinModule module) : base(module)
        {
            // The as cast yields null instead of throwing, so ParentApplication is null when the
            // module is not an AddinModule.
            AddinModule p = module as AddinModule;
            this.ParentApplication = p;
        }

        /// <summary>
        /// Called when a new email is received.
        /// </summary>
        /// <param name="item">The  MailItem received.</param>
        /// <param name="sourceFolder"></param>
        public override void ItemAdd(object item, object sourceFolder)
        {
            // Returning before the try means no COM objects have been taken yet, so there is
            // nothing to release.
            if (!(item is Outlook.MailItem))
            {
                return;
            }

            // These are declared outside the try so the finally block can release whichever ones
            // were obtained before an exception.
            Outlook.MailItem mailItem = null;
            Outlook.UserProperty icomKeyProperty = null;
            Outlook.UserProperties mailItemProperties = null;
            Outlook.UserProperty unassignedItemKeyProperty = null;
            Outlook.PropertyAccessor accessor = null;
            try
            {
                mailItem = (Outlook.MailItem)item;
                DateTime sentOn = mailItem.SentOn;
                mailItemProperties = mailItem.UserProperties;
                // Find returns null when the property is absent, which the null checks below rely
                // on.
                icomKeyProperty = mailItemProperties.Find("icomkey");
                unassignedItemKeyProperty = mailItemProperties.Find("unassignedItemKey");

        
                accessor = mailItem.PropertyAccessor;
                var emailMessageId = accessor.GetProperty("http://schemas.microsoft.com/mapi/proptag/0x1035001E").ToString();

                // Item has already been tagged, meaning this is an update to an activity.
                if (icomKeyProperty != null && (int)icomKeyProperty.Value > 0)
                {
                    // The icomkey value, the sent time and the message id are built into XML and
                    // passed to UpdateActivity as a string.
                    var emailData = Email.CreateEmailUpdatedXml((int)icomKeyProperty.Value, sentOn, emailMessageId).ToString();
                    ParentApplication.apiClient.UpdateActivity(emailData);
                }
                else if (unassignedItemKeyProperty != null && (int)unassignedItemKeyProperty.Value > 0)
                {
                    // This runs only when icomkey is missing or not positive. For example, icomkey
                    // 0 with unassignedItemKey 7 sends 7 and the message id; if both keys are
                    // positive, only the activity update runs.
                    ParentApplication.apiClient.UpdateUnassignedEmail((int)unassignedItemKeyProperty.Value, emailMessageId);
                }
            }
            catch
            {
                
            }
            finally
            {
                // Releasing each reference explicitly keeps Outlook from holding these objects
                // until garbage collection.
                if (icomKeyProperty != null)
                {
                    Marshal.ReleaseComObject(icomKeyProperty);
                }
                if (unassignedItemKeyProperty != null)
                {
                    Marshal.ReleaseComObject(unassignedItemKeyProperty);
                }
                if (mailItemProperties != null)
                {
                    Marshal.ReleaseComObject(mailItemProperties);
                }
                if(mailItem != null)
                {
                    Marshal.ReleaseComObject(mailItem);
                }
                if (accessor != null)
                {
                    Marshal.ReleaseComObject(accessor);
                }
            }
        }

        public override void ItemChange(object item, object sourceFolder)
        {

        }

        public override void ItemRemove(object sourceFolder)
        { 

        }

        public override void BeforeFolderMove(object moveTo, object sourceFolder, ADXCancelEventArgs e)
        {
        }

        public override void BeforeItemMove(object item, object moveTo, object sourceFolder, ADXCancelEventArgs e)
        {

        }

    }//CLS1

}//ns
