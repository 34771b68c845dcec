/*
 * Syncs contacts from a CRM into an Outlook contacts folder, and in two-way mode pushes Outlook
 * edits back to the CRM. Process fetches the CRM rows, indexes the folder's contacts by EntryID
 * and their stored "iconkey", then routes each row through Sync to Insert or Update. The index is
 * shared state: BuildContactDictionary fills it, Insert adds each new item and Sync searches it,
 * so it must be built before any row is handled. Every COM object the methods obtain is released
 * in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using Outlook = Microsoft.Office.Interop.Outlook;
using ZennoRel.Common;

namespace ZennoRel.Models
{
    public class ContactSync
    {
        /// <summary>
        /// Supplies the Outlook application whose MAPI namespace Update uses to open existing
        /// contacts by EntryID.
        /// </summary>
        private readonly AddinModule _parentApplication;
        private readonly ApiClient _apiClient;
        private readonly Outlook.MAPIFolder _contactsFolder;
        /// <summary>
        /// Selects the branch in Update: conflict detection with push-back to the CRM when true,
        /// CRM-to-Outlook only when false.
        /// </summary>
        private readonly bool _twoWaySync;

        /// <summary>
        /// Rows from the CRM; only the first table is read, and each row needs the iconkey,
        /// dlastupd, address and contact columns used below.
        /// </summary>
        private DataSet _crmContactsToSync;

        /// <summary>
        /// Maps each Outlook contact's EntryID to its iconkey user property, with 0 when the
        /// property is absent or zero.
        /// </summary>
        private Dictionary<string, int> _outlookContactsDictionary;
        /// <summary>
        /// Running count of contacts inserted or saved by Update, incremented in both and returned
        /// by Process.
        /// </summary>
        private int _contactCount;

        public ContactSync(AddinModule parentApplication, ApiClient apiClient,
                           Outlook.MAPIFolder contactsFolder, bool twoWaySync)
        {
            _parentApplication = parentApplication;
            _apiClient = apiClient;
            _contactsFolder = contactsFolder;
            _twoWaySync = twoWaySync;
        }

        /// <summary>
        /// Returns how many contacts were written, counting both inserts and updates that reached
        /// Save.
        /// </summary>
        public int Process()
        {
            _crmContactsToSync = _apiClient.GetSyncContacts();

            // Built before the loop because Sync looks every row up in this dictionary.
            BuildContactDictionary();

            foreach (DataRow dr in _crmContactsToSync.Tables[0].Rows)
            {
                Sync(dr);
            }

            return _contactCount;
        }

        /// <summary>
        /// Scans the folder once so each CRM row can be matched without searching Outlook again.
        /// </summary>
        private void BuildContactDictionary()
        {

            _outlookContactsDictionary = new Dictionary<string, int>();
            Outlook.Items items = null;
            try
            {
                items = _contactsFolder.Items;

                // Outlook's Items collection is 1-based, so the loop runs from 1 to Count
                // inclusive.
                for (int i = 1; i <= items.Count; i++)
                {
                    Outlook.ContactItem contactItem = null;
                    Outlook.UserProperties contactUserProperties = null;
                    Outlook.UserProperty iconKeyProperty = null;

                    try
                    {
                        var item = items[i];

                        // Items that are not contacts have no iconkey to match, so they are
                        // released at once and left out of the index.
                        if (!(item is Outlook.ContactItem))
                        {
                            Marshal.ReleaseComObject(item);
                            continue;
                        }

                        contactItem = item as Outlook.ContactItem;
                        contactUserProperties = contactItem.UserProperties;
                        // Find returns null when the contact has no "iconkey" property, and the
                        // check below handles that case.
                        iconKeyProperty = contactUserProperties.Find("iconkey");

                        var entryId = contactItem.EntryID;

                        var iconKey = 0;
                        if (iconKeyProperty != null && iconKeyProperty.Value != 0)
                        {
                            iconKey = Convert.ToInt32(iconKeyProperty.Value);
                        }

                        // Add throws if the same EntryID appears twice; each key is the item's
                        // Outlook EntryID.
                        _outlookContactsDictionary.Add(entryId, iconKey);
                    }
                    finally
                    {
                        if (contactItem != null) Marshal.ReleaseComObject(contactItem);
                        if (contactUserProperties != null) Marshal.ReleaseComObject(contactUserProperties);
                        if (iconKeyProperty != null) Marshal.ReleaseComObject(iconKeyProperty);
                    }
                }
            }
            finally
            {
                // Released only after the loop, because every items[i] access goes through this
                // collection.
                if (items != null) Marshal.ReleaseComObject(items);
            }
        }

        /// <summary>
        /// Matches the row by value, not by key. With no match, FirstOrDefault returns a default
        /// KeyValuePair whose Key is null, so the row is inserted. If several contacts share the
        /// iconkey, the first one the dictionary enumerates is updated.
        /// </summary>
        private void Sync(DataRow datarow)
        {
            var key = _outlookContactsDictionary.FirstOrDefault(x => x.Value == Convert.ToInt32(datarow["iconkey"])).Key;
            if (key != null)
            {
                Update(datarow, key);
            }
            else
            {
                Insert(datarow);
            }
        }

        /// <summary>
        /// Creates an Outlook contact from the row and tags it with the row's iconkey and a sync
        /// timestamp, so later runs match and date-check it.
        /// </summary>
        private  void Insert(DataRow datarow)
        {
            Outlook.Items items = null;
            Outlook.ContactItem contactItem = null;
            Outlook.UserProperties contactUserProperties = null;
            Outlook.UserProperty iconKeyProperty = null;
            Outlook.UserProperty sLastUpdatedProperty = null;
            try
            {
                items = _contactsFolder.Items;

                contactItem = items.Add(Outlook.OlItemType.olContactItem) as Outlook.ContactItem;

                if (contactItem != null)
                {
                    contactUserProperties = contactItem.UserProperties;

                    MapContact(datarow, contactItem);

                    iconKeyProperty = contactUserProperties.Add("iconkey", Outlook.OlUserPropertyType.olNumber);
                    // Applied to each added user property before its value is set.
                    Utilities.SuppressPrint(iconKeyProperty);

                    iconKeyProperty.Value = datarow["iconkey"].ToString();

                    sLastUpdatedProperty = contactUserProperties.Add("satuitlastupdated", Outlook.OlUserPropertyType.olDateTime);
                    Utilities.SuppressPrint(sLastUpdatedProperty);

                    sLastUpdatedProperty.Value = DateTime.Now;

                    // Saved before EntryID is read, so the dictionary gets the item's stored
                    // identifier.
                    contactItem.Save();

                    // Recording the new item here means a later row with the same iconkey updates
                    // this contact instead of creating another.
                    _outlookContactsDictionary.Add(contactItem.EntryID, Convert.ToInt32(datarow["iconkey"]));
                    _contactCount++;
                }
            }
            finally
            {
                if (sLastUpdatedProperty != null) Marshal.ReleaseComObject(sLastUpdatedProperty);
                if (iconKeyProperty != null) Marshal.ReleaseComObject(iconKeyProperty);
                if (contactUserProperties != null) Marshal.ReleaseComObject(contactUserProperties);
                if (contactItem != null) Marshal.ReleaseComObject(contactItem);
                if (items != null) Marshal.ReleaseComObject(items);
            }
        }

        /// <summary>
        /// Opens the matched contact and decides, by comparing minute-truncated timestamps, whether
        /// to copy CRM data into Outlook, push Outlook data to the CRM or skip. Only the paths that
        /// reach Save increment the count.
        /// </summary>
        private void Update(DataRow datarow, string entryId)
        {
            Outlook.NameSpace outlookNamespace = null;
            Outlook.ContactItem contactItem = null;
            Outlook.UserProperties contactUserProperties = null;
            Outlook.UserProperty sLastUpdatedProperty = null;
            DateTime parsedLastUpdated = default(DateTime);

            try
            {
                outlookNamespace = _parentApplication.OutlookApp.GetNamespace("MAPI");
                // The cast throws InvalidCastException if the EntryID resolves to an item that is
                // not a contact.
                contactItem = (Outlook.ContactItem)outlookNamespace.GetItemFromID(entryId);
                contactUserProperties = contactItem.UserProperties;
                // "satuitlastupdated" holds the time of the last sync, written by Insert and by
                // the one-way branch below.
                sLastUpdatedProperty = contactUserProperties.Find("satuitlastupdated");

                if (_twoWaySync)
                {
                    var outlookHasBeenUpdated = false;
                    var CRMHasBeenUpdated = false;

                    // Without a stored sync time, both flags stay false and the contact falls
                    // through to the compare-and-push path.
                    if (sLastUpdatedProperty != null)
                    {
                        var sLastTracking = Convert.ToDateTime(sLastUpdatedProperty.Value);

                        var outlookLastModified = Convert.ToDateTime(contactItem.LastModificationTime);

                        if (datarow["dlastupd"] != DBNull.Value)
                        {
                            var crmLastModified = Convert.ToDateTime(datarow["dlastupd"]);

                            // Seconds are dropped from all three times so they compare at minute
                            // precision, for example 10:42:37 and 10:42:05 both become 10:42:00
                            // and count as equal.
                            var outlookModified = new DateTime(
                                outlookLastModified.Year,
                                outlookLastModified.Month,
                                outlookLastModified.Day,
                                outlookLastModified.Hour,
                                outlookLastModified.Minute,
                                0);

                            DateTime lastTracking = new DateTime(
                                sLastTracking.Year,
                                sLastTracking.Month,
                                sLastTracking.Day,
                                sLastTracking.Hour,
                                sLastTracking.Minute,
                                0);

                            var crmModified = new DateTime(
                                crmLastModified.Year,
                                crmLastModified.Month,
                                crmLastModified.Day,
                                crmLastModified.Hour,
                                crmLastModified.Minute,
                                0);

                            // Outlook changed after the last sync. A newer CRM time then wins and
                            // the row is copied into Outlook. An equal CRM time skips the contact.
                            // An older CRM time sets neither flag, so Outlook's values may be
                            // pushed to the CRM.
                            if (DateTime.Compare(lastTracking, outlookModified) < 0)
                            {
                                if (DateTime.Compare(crmModified, outlookModified) > 0)
                                {
                                    outlookHasBeenUpdated = true;
                                }
                                else if (DateTime.Compare(crmModified, outlookModified) == 0)
                                {
                                    CRMHasBeenUpdated = true;
                                }
                            }
                            else if (DateTime.Compare(lastTracking, outlookModified) > 0 || DateTime.Compare(lastTracking, outlookModified) == 0)
                            {
                                if (DateTime.Compare(crmModified, lastTracking) > 0)
                                {
                                    outlookHasBeenUpdated = true;
                                }
                                else
                                {
                                    CRMHasBeenUpdated = true;
                                }
                            }
                        }
                    }

                    // Reached when Outlook changed after both the last sync and the CRM, or when
                    // there is no sync time or no CRM date.
                    if (!outlookHasBeenUpdated && !CRMHasBeenUpdated)
                    {
                        var addresses = new List<string>();
                        if (contactItem.BusinessAddressStreet != null)
                        {
                            // The street block is split on CRLF. A value written by MapContact,
                            // such as "1 Main\r\nSuite 2\r\n\r\n", yields "1 Main", "Suite 2", ""
                            // and a trailing "", and only the first three pieces are used.
                            addresses = System.Text.RegularExpressions.Regex.Split(contactItem.BusinessAddressStreet, "\r\n").ToList();
                        }

                        var address1 = string.Empty;
                        var address2 = string.Empty;
                        var address3 = string.Empty;
                        if (addresses.Count > 0)
                        {
                            address1 = addresses[0];
                        }
                        if (addresses.Count > 1)
                        {
                            address2 = addresses[1];
                        }
                        if (addresses.Count > 2)
                        {
                            address3 = addresses[2];
                        }

                        // Outlook values are sent to the CRM only when at least one compared field
                        // differs from the row; otherwise the method returns before Save.
                        bool contactHasChanged = ContactHasChanged(datarow, contactItem, address1, address2, address3);
                        if (contactHasChanged)
                        {
                            // The row's iconkey and iaddkey identify the CRM record, and all other
                            // values come from the Outlook contact.
                            var xmlToUpdate = Contact.CreateUpdateContactXml(
                                                        datarow["iconkey"].ToString(),
                                                        datarow["iaddkey"].ToString(),
                                                        contactItem.CompanyName,
                                                        contactItem.FirstName,
                                                        contactItem.LastName,
                                                        contactItem.Email1Address,
                                                        contactItem.JobTitle,
                                                        contactItem.BusinessTelephoneNumber,
                                                        contactItem.MobileTelephoneNumber,
                                                        contactItem.BusinessFaxNumber,
                                                        address1,
                                                        address2,
                                                        address3,
                                                        contactItem.BusinessAddressCity,
                                                        contactItem.BusinessAddressState,
                                                        contactItem.BusinessAddressPostalCode,
                                                        contactItem.BusinessAddressCountry,
                                                        _apiClient);

                            _apiClient.UpdateContact(xmlToUpdate.ToString());
                        }
                        else
                        {
                            // neither side has changed; skip
                            return;
                        }
                    }
                    else if (!CRMHasBeenUpdated)
                    {
                        // Reached when outlookHasBeenUpdated is set: the CRM copy is newer, so the
                        // row overwrites the Outlook fields.
                        MapContact(datarow, contactItem);
                    }
                    else
                    {
                        // CRMHasBeenUpdated means the contact is skipped. Nothing is saved or
                        // counted, though the finally block still releases the COM objects.
                        return;
                    }
                }
                else
                {
                    // The one-way branch needs a stored sync time that parses as a date, and
                    // copies CRM data only when the CRM is newer.
                    if (sLastUpdatedProperty != null && sLastUpdatedProperty.Value != null && DateTime.TryParse(sLastUpdatedProperty.Value.ToString(), out parsedLastUpdated))
                    {
                        var sLastUpdated = Convert.ToDateTime(sLastUpdatedProperty.Value);

                        if (datarow["dlastupd"] != DBNull.Value)
                        {
                            var crmLastModified = Convert.ToDateTime(datarow["dlastupd"]);

                            DateTime lastUpdated = new DateTime(
                                sLastUpdated.Year,
                                sLastUpdated.Month,
                                sLastUpdated.Day,
                                sLastUpdated.Hour,
                                sLastUpdated.Minute,
                                0);

                            var crmModified = new DateTime(
                                crmLastModified.Year,
                                crmLastModified.Month,
                                crmLastModified.Day,
                                crmLastModified.Hour,
                                crmLastModified.Minute,
                                0);

                            // Example: a stored time of 09:15:50 truncates to 09:15 and a CRM time
                            // of 09:16:05 truncates to 09:16. The stored time is earlier, so the
                            // contact is mapped. Equal or later stored times return without
                            // saving.
                            if (DateTime.Compare(lastUpdated, crmModified) < 0)
                            {
                                MapContact(datarow, contactItem);
                            }
                            else
                            {
                                return;
                            }
                        }
                        else
                        {
                            // With no CRM modification date, the row is always copied.
                            MapContact(datarow, contactItem);
                        }
                        // The stored sync time becomes the CRM's own modification time when known,
                        // so the next comparison is against that value.
                        sLastUpdatedProperty.Value = datarow["dlastupd"] != DBNull.Value ? Convert.ToDateTime(datarow["dlastupd"]) : DateTime.Now;
                    }
                    else
                    {
                        // With no usable stored time, the contact gets a fresh timestamp but its
                        // fields are not overwritten on this run.
                        sLastUpdatedProperty = contactUserProperties.Add("satuitlastupdated", Outlook.OlUserPropertyType.olDateTime);
                        Utilities.SuppressPrint(sLastUpdatedProperty);
                        sLastUpdatedProperty.Value = DateTime.Now;
                    }
                }

                // Persists whichever of the paths above reached this point: a CRM push, a mapped
                // row or a new timestamp.
                contactItem.Save();

                _contactCount++;
            }
            finally
            {
                if (sLastUpdatedProperty != null) Marshal.ReleaseComObject(sLastUpdatedProperty);
                if (contactUserProperties != null) Marshal.ReleaseComObject(contactUserProperties);
                if (contactItem != null) Marshal.ReleaseComObject(contactItem);
                if (outlookNamespace != null) Marshal.ReleaseComObject(outlookNamespace);
            }

        }


        /// <summary>
        /// Returns true when any of 15 row fields differs from the matching Outlook value, using
        /// Utilities.AreEqual. The three address lines come from the caller's split of the street
        /// block.
        /// </summary>
        private bool ContactHasChanged(DataRow datarow, Outlook.ContactItem contactItem, string address1, string address2, string address3)
        {
            if (!Utilities.AreEqual(datarow["Cfirst"].ToString(), contactItem.FirstName)
                || !Utilities.AreEqual(datarow["Clast"].ToString(), contactItem.LastName)
                || !Utilities.AreEqual(datarow["Ctitle"].ToString(), contactItem.JobTitle)
                || !Utilities.AreEqual(datarow["ccphDirect"].ToString(), contactItem.BusinessTelephoneNumber)
                || !Utilities.AreEqual(datarow["ccphCell"].ToString(), contactItem.MobileTelephoneNumber)
                || !Utilities.AreEqual(datarow["ccphDirFax"].ToString(), contactItem.BusinessFaxNumber)
                || !Utilities.AreEqual(datarow["ccEmail"].ToString(), contactItem.Email1Address)
                || !Utilities.AreEqual(datarow["Ccompany"].ToString(), contactItem.CompanyName)
                || !Utilities.AreEqual(datarow["Caddress1"].ToString(), address1)
                || !Utilities.AreEqual(datarow["Caddress2"].ToString(), address2)
                || !Utilities.AreEqual(datarow["Caddress3"].ToString(), address3)
                || !Utilities.AreEqual(datarow["Ccity"].ToString(), contactItem.BusinessAddressCity)
                || !Utilities.AreEqual(datarow["Cprovince"].ToString(), contactItem.BusinessAddressState)
                || !Utilities.AreEqual(datarow["Czippost"].ToString(), contactItem.BusinessAddressPostalCode)
                || !Utilities.AreEqual(datarow["cCountry"].ToString(), contactItem.BusinessAddressCountry))
            {
                return true;
            }

            return false;
        }

       
        /// <summary>
        /// Copies row fields onto the Outlook contact without saving it; callers call Save
        /// afterwards. DataRow lookups by name fall back to case-insensitive matching, so "cfirst"
        /// here and "Cfirst" in ContactHasChanged reach the same column.
        /// </summary>
        private void MapContact(DataRow dr, Outlook.ContactItem contactItem)
        {
            contactItem.FirstName = dr["cfirst"].ToString();
            contactItem.LastName = dr["clast"].ToString();
            contactItem.CompanyName = dr["ccompany"].ToString();
            contactItem.JobTitle = dr["ctitle"].ToString();
            // Each address line is followed by CRLF, so the stored street always holds three lines
            // and ends with a line break, even when some lines are empty.
            contactItem.BusinessAddressStreet = $"{dr["caddress1"]}\r\n{dr["caddress2"]}\r\n{dr["caddress3"]}\r\n";
            contactItem.BusinessAddressCity = dr["ccity"].ToString();
            contactItem.BusinessAddressState = dr["cprovince"].ToString();
            contactItem.BusinessAddressPostalCode = dr["czippost"].ToString();
            contactItem.BusinessAddressCountry = dr["ccountry"].ToString();
            contactItem.BusinessTelephoneNumber = dr["ccPhDirect"].ToString();
            contactItem.BusinessFaxNumber = dr["ccPhDirFax"].ToString();
            contactItem.MobileTelephoneNumber = dr["ccPhCell"].ToString();
            // The switchboard number is written to Outlook but is not among the fields that
            // ContactHasChanged compares.
            contactItem.Business2TelephoneNumber = dr["cbphSwitch"].ToString();
            contactItem.Email1Address = dr["ccEmail"].ToString();
        }
    }
}
