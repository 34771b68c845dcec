/*
 * Synchronizes the task items in an Outlook folder with the task rows returned by
 * apiClient.GetSyncTasks. For each server row, the code scans the folder's recent tasks for one
 * whose "icomkey" user property matches the row. A matching task is either refreshed from the row
 * or pushed back to the server, decided by minute-truncated timestamps; a row with no match
 * becomes a new task. Sync state lives in the custom properties icomkey, satuitlastupdated,
 * StartDatePrevious and EndDatePrevious, and the COM objects taken along the way are released in
 * finally blocks.
 */
using System;
using System.Linq;
using AddinExpress.OL;
using AddinExpress.MSO;
using System.Runtime.InteropServices;
using System.Data;
using ZennoRel.Common;
using System.ServiceModel;
using Microsoft.Office.Interop.Outlook;
using System.Windows;
using System.Windows.Controls;
using ZennoRel.Models;
using iTextSharp.text.pdf;

namespace ZennoRel
{
    public partial class AddinModule : ADXAddinModule
    {
        #region Public Methods
        /// <summary>
        /// Returns -1 when no folder is given, otherwise the number of task items saved (updated or
        /// created). Matched items left alone through a continue are not counted.
        /// </summary>
        public Int32 SyncTasks(MAPIFolder tasksFolder, bool appointmentTasksTwoWay)
        {

            if (tasksFolder == null)
            {
                return -1;
            }

            Int32 recordCount = 0;

            // Sets the shared syncFolderPath field before any Outlook or server work starts.
            syncFolderPath = "Tasks: " + tasksFolder.FolderPath;

            Items oItems = null;
            Items oItemsRestricted = null;

            try
            {
                // Restrict folder items to the last 90 days or later
                String filter = "[DueDate] > \"";
                // The "d" format uses the current culture's short date pattern, so the filter
                // string follows the user's locale. Tasks due more than 90 days ago are excluded
                // from matching.
                String filterDate = DateTime.Now.AddDays(-90).ToString("d");
                filter += filterDate + "\"";

                oItems = tasksFolder.Items;
                // Restrict returns a second Items collection; both are released in the outer
                // finally, and new tasks are also added through this restricted collection.
                oItemsRestricted = oItems.Restrict(filter);

                // Get data from ixtafen
                DataSet ds = apiClient.GetSyncTasks();
                // Each row is expected to carry "icomkey" and "dlastupd" columns.
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    // The inner loop does not stop at the first match, so every task carrying the
                    // same icomkey is processed and counted.
                    Boolean found = false;					// Do we have the record in this folder?
                    // Get matching task item from folder by icomkey
                    for (Int32 i = 1; i <= oItemsRestricted.Count; i++)
                    {
                        TaskItem ti = null;
                        UserProperties ups = null;
                        UserProperty up_icomkey = null;
                        UserProperty up_sLastupdate = null;
                        UserProperty upStartPrevious = null;
                        UserProperty upEndPrevious = null;

                        try
                        {
                            // Outlook Items collections are 1-based, hence the loop running from 1
                            // to Count inclusive.
                            Object o = oItemsRestricted[i];
                            // Items that are not tasks are released at once and skipped; ti stays
                            // null, so the finally block has nothing extra to release.
                            if (!(o is TaskItem))
                            {
                                Marshal.ReleaseComObject(o);
                                continue;
                            }
                            ti = o as TaskItem;
                            ups = ti.UserProperties;
                            up_icomkey = ups.Find("icomkey", Type.Missing);
                            up_sLastupdate = ups.Find("satuitlastupdated", Type.Missing);
                            // A key stored as 0 is treated as no key at all, so such an item never
                            // matches a row.
                            if (up_icomkey != null && up_icomkey.Value != 0 && Convert.ToInt32(dr["icomkey"]) == Convert.ToInt32(up_icomkey.Value))
                            {
                                // There is a matching record, determine if it should be updated
                                found = true;

                                if (appointmentTasksTwoWay)
                                {
                                    // After the checks below, serverIsNewer pulls the row into
                                    // Outlook, clientIsNewer skips the item, and neither flag set
                                    // pushes the Outlook task to the server.
                                    Boolean serverIsNewer = false;
                                    Boolean clientIsNewer = false;

                                    if (up_sLastupdate != null)
                                    {
                                        // Last updated field is in ixtafen task record
                                        var ou_sLastUpdate = Convert.ToDateTime(up_sLastupdate.Value);
                                        DateTime iLastModificationTime = Convert.ToDateTime(ti.LastModificationTime);
                                        // Remove Seconds from timpstamp
                                        if (dr["dlastupd"] != DBNull.Value)
                                        {
                                            DateTime TimeStamp = Convert.ToDateTime(dr["dlastupd"]);
                                            // All three stamps are cut to whole minutes, so times
                                            // of 10:15:42 and 10:15:05 compare as equal.
                                            DateTime TimeStampSync = new DateTime(ou_sLastUpdate.Year, ou_sLastUpdate.Month, ou_sLastUpdate.Day, ou_sLastUpdate.Hour, ou_sLastUpdate.Minute, 0);
                                            DateTime TimeStampCRM = new DateTime(TimeStamp.Year, TimeStamp.Month, TimeStamp.Day, TimeStamp.Hour, TimeStamp.Minute, 0);
                                            DateTime TimeStampOutLook = new DateTime(iLastModificationTime.Year, iLastModificationTime.Month, iLastModificationTime.Day, iLastModificationTime.Hour, iLastModificationTime.Minute, 0);
                                            // Compares the last sync stamp with Outlook's own
                                            // modification time to learn whether the task was
                                            // edited locally since the last sync.
                                            Int32 intReturn = DateTime.Compare(TimeStampSync, TimeStampOutLook);

                                            // The task was edited after the sync. If the CRM stamp
                                            // is later than the Outlook edit, the server wins; if
                                            // they are equal, the item is skipped; if the CRM
                                            // stamp is earlier, neither flag is set and the
                                            // Outlook copy is pushed.
                                            if (intReturn < 0)
                                            {
                                                //OutLook Timestamp is latest modified date
                                                intReturn = DateTime.Compare(TimeStampCRM, TimeStampOutLook);
                                                if (intReturn > 0)
                                                {
                                                    //Server is newer
                                                    serverIsNewer = true;
                                                }
                                                else if (intReturn == 0)
                                                {
                                                    clientIsNewer = true;
                                                }
                                            }
                                            else if (intReturn > 0 || intReturn == 0)
                                            {
                                                // The task was not edited locally since the sync. A
                                                // CRM stamp after the sync stamp pulls the row;
                                                // otherwise the item is skipped. For example, sync
                                                // 09:30 and CRM 09:31 pull the row, while CRM 09:30
                                                // skips it.
                                                intReturn = DateTime.Compare(TimeStampCRM, TimeStampSync);
                                                if (intReturn > 0)
                                                {
                                                    //Server is newer
                                                    serverIsNewer = true;
                                                }
                                                else
                                                {
                                                    clientIsNewer = true;
                                                }
                                            }
                                        }
                                    }
                                    // Neither flag is also the result when the task has no
                                    // satuitlastupdated property or the row's dlastupd is null, so
                                    // in those cases the Outlook data is pushed to the server.
                                    if (!serverIsNewer && !clientIsNewer)
                                    {
                                        // Determine which is "newer" startdate 
                                        DateTime dtOutlookBlank = new DateTime(4501, 1, 1, 0, 0, 0);
                                        // 4501-01-01 marks an empty Outlook date. If both dates
                                        // are empty, today is sent for both; if only the start is
                                        // empty, the due date is sent as both start and end.
                                        DateTime dtOlStart;
                                        DateTime dtOlEnd;
                                        if (ti.StartDate == dtOutlookBlank && ti.DueDate == dtOutlookBlank)
                                        {
                                            dtOlStart = DateTime.Today;
                                            dtOlEnd = DateTime.Today;
                                        }
                                        else if (ti.StartDate == dtOutlookBlank)
                                        {
                                            dtOlStart = ti.DueDate;
                                            dtOlEnd = ti.DueDate;
                                        }
                                        else
                                        {
                                            dtOlStart = ti.StartDate;
                                            dtOlEnd = ti.DueDate;
                                        }

                                        // Update activity/task items
                                        String xml = Models.Task.CreateUpdateTaskXml(Convert.ToInt32(up_icomkey.Value).ToString(), dtOlStart, dtOlEnd, ti.Body, ti.Subject).ToString();
                                        // The server decides whether the key belongs to a client
                                        // issue or an activity, and the same update XML goes to
                                        // the matching endpoint.
                                        if (apiClient.IsClientIssue(Convert.ToInt32(up_icomkey.Value)))
                                        {
                                            apiClient.UpdateClientIssue(xml);
                                        }
                                        else
                                        {
                                            apiClient.UpdateActivity(xml);
                                        }
                                    }
                                    else if (serverIsNewer)               // Server is newer
                                    {
                                        // MapTask writes the server row into the Outlook task; the
                                        // save below persists it.
                                        MapTask(dr, ti);
                                    }
                                    else
                                    {
                                        // Skips the stamp update, Save and count for this item;
                                        // the finally block still releases its COM objects.
                                        continue;
                                    }
                                }
                                else
                                {
                                    // old code with uni-directional sync
                                    // A missing sync stamp counts as never synced.
                                    var ou_sLastUpdate = up_sLastupdate == null ? DateTime.MinValue : Convert.ToDateTime(up_sLastupdate.Value);
                                    // With no stored stamp, ou_sLastUpdate is DateTime.MinValue,
                                    // so any CRM stamp counts as newer and the row is mapped.
                                    if (dr["dlastupd"] != DBNull.Value)
                                    {
                                        DateTime TimeStamp = Convert.ToDateTime(dr["dlastupd"]);
                                        DateTime TimeStampSync = new DateTime(ou_sLastUpdate.Year, ou_sLastUpdate.Month, ou_sLastUpdate.Day, ou_sLastUpdate.Hour, ou_sLastUpdate.Minute, 0);
                                        DateTime TimeStampCRM = new DateTime(TimeStamp.Year, TimeStamp.Month, TimeStamp.Day, TimeStamp.Hour, TimeStamp.Minute, 0);
                                        if (DateTime.Compare(TimeStampSync, TimeStampCRM) < 0)
                                        {
                                            MapTask(dr, ti);
                                        }
                                        else
                                        {
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        // A row without dlastupd cannot be compared, so it is
                                        // always mapped onto the task.
                                        MapTask(dr, ti);
                                    }
                                }

                                if (up_sLastupdate != null)
                                {
                                    // One-way runs store the CRM's dlastupd where available,
                                    // so the next run compares CRM against CRM time. Two-way runs
                                    // store the local time, which the next run compares with the
                                    // Outlook modification time that ti.Save() below sets.
                                    up_sLastupdate.Value = dr["dlastupd"] != DBNull.Value && !appointmentTasksTwoWay ? Convert.ToDateTime(dr["dlastupd"]) : DateTime.Now;
                                }
                                else
                                {
                                    // When custom fields are disabled, no stamp is added. The next
                                    // two-way run will then push the Outlook data, and the next
                                    // one-way run will treat the task as never synced.
                                    if (!settings.DisableCustomFields)
                                    {
                                        up_sLastupdate = ups.Add("satuitlastupdated", OlUserPropertyType.olDateTime, Type.Missing, Type.Missing);
                                        ZennoRel.Common.Utilities.SuppressPrint(up_sLastupdate);
                                        up_sLastupdate.Value = DateTime.Now;
                                    }
                                }

                                // Update previous Start/End dates for future fresh detection					
                                upStartPrevious = ups.Find("StartDatePrevious", Type.Missing);
                                // The previous-date properties are refreshed only if they already
                                // exist; this branch never creates them.
                                if (upStartPrevious != null)
                                    upStartPrevious.Value = Convert.ToDateTime(ti.StartDate);
                                upEndPrevious = ups.Find("EndDatePrevious", Type.Missing);
                                if (upEndPrevious != null)
                                    upEndPrevious.Value = Convert.ToDateTime(ti.DueDate);

                                // Reached only when the item was mapped or pushed, never after a
                                // continue.
                                ti.Save();
                                recordCount++;
                            }
                        }
                        finally
                        {
                            // Releases the property objects before their UserProperties collection
                            // and the task item.
                            if (up_sLastupdate != null) { Marshal.ReleaseComObject(up_sLastupdate); }
                            if (up_icomkey != null) { Marshal.ReleaseComObject(up_icomkey); }
                            if (upStartPrevious != null) { Marshal.ReleaseComObject(upStartPrevious); }
                            if (upEndPrevious != null) { Marshal.ReleaseComObject(upEndPrevious); }
                            if (ups != null) { Marshal.ReleaseComObject(ups); }
                            if (ti != null) { Marshal.ReleaseComObject(ti); }
                        }
                    }

                    // If we couldn't find any match, it is new and needs to be added to the folder
                    if (!found)
                    {

                        // The server row has no task in the restricted folder items, so a new task
                        // item is created and tagged with all four sync properties.
                        TaskItem ti = null;
                        UserProperties ups = null;
                        UserProperty up_icomkey = null;
                        UserProperty up_sLastupdate = null;
                        UserProperty up_StartPrevious = null;
                        UserProperty up_EndPrevious = null;


                        try
                        {
                            ti = oItemsRestricted.Add(OlItemType.olTaskItem) as TaskItem;
                            ups = ti.UserProperties;
                            // The row is mapped first so that the StartDate and DueDate copied
                            // into the previous-date properties below are the mapped values.
                            MapTask(dr, ti);
                            // New tasks always get all four custom properties, whatever the
                            // DisableCustomFields setting says.
                            up_icomkey = ups.Add("icomkey", OlUserPropertyType.olNumber, Type.Missing, Type.Missing);
                            ZennoRel.Common.Utilities.SuppressPrint(up_icomkey);

                            // The key is assigned from the row value's string form into a
                            // number-typed property.
                            up_icomkey.Value = dr["icomkey"].ToString();
                            up_sLastupdate = ups.Add("satuitlastupdated", OlUserPropertyType.olDateTime, Type.Missing, Type.Missing);
                            ZennoRel.Common.Utilities.SuppressPrint(up_sLastupdate);
                            // The stamp is the local time of creation, not the row's dlastupd; a
                            // later one-way run maps the row again only if the CRM stamp moves
                            // past this minute.
                            up_sLastupdate.Value = DateTime.Now;

                            up_StartPrevious = ups.Add("StartDatePrevious", OlUserPropertyType.olDateTime, Type.Missing, Type.Missing);
                            ZennoRel.Common.Utilities.SuppressPrint(up_StartPrevious);
                            up_StartPrevious.Value = ti.StartDate;

                            up_EndPrevious = ups.Add("EndDatePrevious", OlUserPropertyType.olDateTime, Type.Missing, Type.Missing);
                            ZennoRel.Common.Utilities.SuppressPrint(up_EndPrevious);
                            up_EndPrevious.Value = ti.DueDate;

                            ti.Save();
                            recordCount++;
                        }
                        finally
                        {
                            if (up_EndPrevious != null) { Marshal.ReleaseComObject(up_EndPrevious); }
                            if (up_StartPrevious != null) { Marshal.ReleaseComObject(up_StartPrevious); }
                            if (up_sLastupdate != null) { Marshal.ReleaseComObject(up_sLastupdate); }
                            if (up_icomkey != null) { Marshal.ReleaseComObject(up_icomkey); }
                            if (ups != null) { Marshal.ReleaseComObject(ups); }
                            if (ti != null) { Marshal.ReleaseComObject(ti); }
                        }
                    }
                }
            }
            finally
            {
                // The restricted collection is released before the collection it was derived from.
                if (oItemsRestricted != null) { Marshal.ReleaseComObject(oItemsRestricted); }
                if (oItems != null) { Marshal.ReleaseComObject(oItems); }
            }

            // Counts updated and newly created tasks together.
            return recordCount;
        }
        #endregion
    }
}
