using System;
using System.Windows.Forms;
using AddinExpress.OL;
using AddinExpress.MSO;
using ZennoRel.Common;
using Microsoft.Office.Interop.Outlook;
using System.Data;
using ZennoRel.Models;
using System.Runtime.InteropServices;
using System.Linq;
using Exception = System.Exception;

namespace ZennoRel
{
	public partial class AddinModule : AddinExpress.MSO.ADXAddinModule
	{
        /// <summary>
        /// Synchronizes the IxtafenCRM appointments into the given Outlook folder.
        /// </summary>
        /// <param name="appointmentsFolder">The parent folder object.</param>
        /// <param name="appointmentTasksTwoWay">True if two way sync is enabled for tasks.</param>
        /// <returns>The amount of items exported.</returns>
        public int SyncAppointments(MAPIFolder appointmentsFolder, bool appointmentTasksTwoWay)
        {
            // Returns -1 for a null folder instead of throwing, so callers cannot tell this from a
            // count; a real run returns zero or more.
            if (appointmentsFolder == null)
            {
                return -1; // this shouldn't happen, check for null folders before calling this sub
            }

            var exportCount = 0;
            syncFolderPath = "Appointments: " + appointmentsFolder.FolderPath;

            Items items = null;
            Items appointments = null;

            DataSet ds;
            try
            {
                // Only Outlook items starting within the last 90 days are matched. The date is
                // formatted with the current culture's short pattern, so the Restrict filter
                // follows the user's locale. Older Ixtafen rows find no match and are added again
                // as new appointments.
                string intervalStr = "[Start] > \"" + DateTime.Now.AddDays(-90).ToString("g") + "\"";

                items = appointmentsFolder.Items;
                appointments = items.Restrict(intervalStr);

                ds = apiClient.GetSyncAppointments();
            }
            catch (Exception)
            {
                // COM objects obtained before a failure are released here because the outer
                // finally below is not reached from this block.
                if (appointments != null) Marshal.ReleaseComObject(appointments);
                if (items != null) Marshal.ReleaseComObject(items);

                throw; // otherwise return
            }

            try
            {
                // Every Ixtafen row is checked against every filtered Outlook item, so the cost is
                // rows times items. The Items collection is indexed from 1.
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    bool updated = false;

                    try
                    {
                        //See if the appointment already exists in Outlook. If it exists, then update it instead of create a new one
                        for (int i = 1; i <= appointments.Count; i++)
                        {
                            AppointmentItem oAppointment = null;
                            UserProperties userProperties = null;
                            UserProperty ukey = null, ulastupd = null, upropstart = null, upropend = null;
                            try
                            {
                                var item = appointments[i];
                                // Non-appointment items in the folder, such as meeting requests,
                                // are released and skipped.
                                if (!(item is AppointmentItem)) { Marshal.ReleaseComObject(item); continue; } // If this item is not an appointment skip it.

                                oAppointment = (item) as AppointmentItem;
                                userProperties = oAppointment.UserProperties;
                                ukey = userProperties.Find("icomkey");
                                ulastupd = userProperties.Find("satuitlastupdated");
                                // A zero key counts as unlinked. The loop does not stop at the
                                // first match, so if several Outlook items share a key, each one
                                // is processed and counted.
                                if (ukey != null && ukey.Value != 0 && Convert.ToInt32(row["icomkey"]) == Convert.ToInt32(ukey.Value))
                                {
                                    updated = true;

                                    // If a bi-directional setting, check the last updated & update if needed
                                    if (appointmentTasksTwoWay == true)
                                    {
                                        #region bi-directional

                                        bool ixtafenTaskUpdate = false;
                                        bool ixtafenTaskUpdateEqual = false;

                                        if (ulastupd != null)
                                        {
                                            // The last-sync marker, the Outlook modification time
                                            // and the Ixtafen update time are all cut to whole
                                            // minutes. Changes made within the same minute
                                            // therefore look equal.
                                            object dlastupd = Convert.ToDateTime(ulastupd.Value);
                                            DateTime outlookUpdate = Convert.ToDateTime(oAppointment.LastModificationTime);

                                            if (row["dlastupd"] != DBNull.Value)
                                            {
                                                DateTime ixtafenUpdate = Convert.ToDateTime(row["dlastupd"]);

                                                DateTime dlastupdDT = new DateTime(((dynamic)dlastupd).Year, ((dynamic)dlastupd).Month, ((dynamic)dlastupd).Day, ((dynamic)dlastupd).Hour, ((dynamic)dlastupd).Minute, 0);
                                                DateTime outlookUpdateDT = new DateTime(outlookUpdate.Year, outlookUpdate.Month, outlookUpdate.Day, outlookUpdate.Hour, outlookUpdate.Minute, 0);
                                                DateTime ixtafenUpdateDT = new DateTime(ixtafenUpdate.Year, ixtafenUpdate.Month, ixtafenUpdate.Day, ixtafenUpdate.Hour, ixtafenUpdate.Minute, 0);

                                                int compback = DateTime.Compare(dlastupdDT, outlookUpdateDT);
                                                // If Outlook changed after the last sync, Ixtafen
                                                // wins only when it is strictly newer than Outlook.
                                                // Equal minutes leave the item as it is.
                                                if (compback < 0) // the ixtafen time is earlier than the outlook time, we have a winner
                                                {
                                                    compback = DateTime.Compare(ixtafenUpdateDT, outlookUpdateDT);
                                                    if (compback > 0) // the ixtafen time is later than the outlook time, update Outlook
                                                    {
                                                        ixtafenTaskUpdate = true;
                                                    }
                                                    else if (compback == 0) // the times are equal, default to the outlook time winning
                                                    {
                                                        ixtafenTaskUpdateEqual = true;
                                                    }
                                                }
                                                else if (compback > 0 || compback == 0) // the ixtafen time is later than the outlook time OR the datetimes are the same, we have a winner
                                                {
                                                    // If Outlook has not changed since the last sync,
                                                    // Ixtafen wins only when it is newer than that sync.
                                                    // Otherwise the item is left as it is.
                                                    compback = DateTime.Compare(ixtafenUpdateDT, dlastupdDT);
                                                    if (compback > 0) // the ixtafen time is later than the last sync time, update Outlook
                                                    {
                                                        ixtafenTaskUpdate = true;
                                                    }
                                                    else // the times are equal, default to the outlook time winning
                                                    {
                                                        ixtafenTaskUpdateEqual = true;
                                                    }
                                                }
                                            }
                                        }

                                        // This runs when there is no last-sync marker, when
                                        // Ixtafen has no dlastupd, or when Outlook changed after
                                        // both sync and Ixtafen. In these cases Outlook's values
                                        // are pushed back to Ixtafen.
                                        if (ixtafenTaskUpdate == false && ixtafenTaskUpdateEqual == false) // the outlook time won so send an update request to ixtafen
                                        {
                                            var xml = Appointment.CreateUpdateAppointmentXml(Convert.ToInt32(ukey.Value).ToString(), oAppointment.Start, oAppointment.End, oAppointment.Body, oAppointment.Subject);
                                            // The same XML is sent either way. The only difference
                                            // is whether it goes out as an issue update or an
                                            // activity update.
                                            var ixtafenIssue = apiClient.IsClientIssue(Convert.ToInt32(ukey.Value));
                                            // Only appointments linked to issues are being sent over from IxtafenCRM, so test
                                            // to see if this update is for an issue. If it is then we'll send an updated
                                            // issue request, if not we'll send an updated appointment/activity request
                                            if (ixtafenIssue)
                                            {
                                                // this appointment is linked to an issue
                                                apiClient.UpdateClientIssue(xml.ToString());
                                            }
                                            else
                                            {
                                                // this appointment is not linked to an issue
                                                apiClient.UpdateActivity(xml.ToString());
                                            }

                                        }
                                        else if (ixtafenTaskUpdate) // ixtafen has a later time, update the Outlook appointment from Ixtafen
                                        {
                                            MapAppointment(row, oAppointment);
                                        }
                                        else // the times are equal, leave the appointment as it is
                                        {
                                            // Skips the marker update, the Save call and the count
                                            // for this item, and moves on to the next Outlook
                                            // item.
                                            continue;
                                        }

                                        #endregion
                                    }
                                    else // when 2-way syncing is turned off, update the Outlook appointment if Ixtafen changed it since the last sync
                                    {
                                        // A missing satuitlastupdated marker counts as never
                                        // synced, so the item takes the Ixtafen values.
                                        var lastSync = ulastupd == null ? DateTime.MinValue : Convert.ToDateTime(ulastupd.Value);
                                        if (row["dlastupd"] != DBNull.Value)
                                        {
                                            DateTime ixtafenUpdate = Convert.ToDateTime(row["dlastupd"]);

                                            DateTime lastSyncDT = new DateTime(lastSync.Year, lastSync.Month, lastSync.Day, lastSync.Hour, lastSync.Minute, 0);
                                            DateTime ixtafenUpdateDT = new DateTime(ixtafenUpdate.Year, ixtafenUpdate.Month, ixtafenUpdate.Day, ixtafenUpdate.Hour, ixtafenUpdate.Minute, 0);

                                            if (DateTime.Compare(lastSyncDT, ixtafenUpdateDT) < 0)
                                            {
                                                MapAppointment(row, oAppointment);
                                            }
                                            else
                                            {
                                                continue;
                                            }
                                        }
                                        else
                                        {
                                            // With no Ixtafen update time, Outlook is always
                                            // overwritten.
                                            MapAppointment(row, oAppointment);
                                        }
                                    }

                                    if (ulastupd != null) // make sure we update the last update field in case it is there
                                    {
                                        // One-way runs store Ixtafen's time, which the next run
                                        // compares with Ixtafen's. Two-way runs store the sync
                                        // time, which the next run compares with the Outlook
                                        // modification time that the Save below sets.
                                        ulastupd.Value = (row["dlastupd"] != DBNull.Value && !appointmentTasksTwoWay ? Convert.ToDateTime(row["dlastupd"]) : DateTime.Now);
                                    }
                                    else // or, if it isn't there create it, or consider creating it
                                    {
                                        if (!settings.DisableCustomFields)
                                        {
                                            ulastupd = userProperties.Add("satuitlastupdated", OlUserPropertyType.olDateTime);
                                            Utilities.SuppressPrint(ulastupd);
                                            // A newly added marker gets the local time now,
                                            // because the Ixtafen time may be missing.
                                            ulastupd.Value = DateTime.Now;
                                        }
                                    }

                                    // save previous start & end in the hope that the time zone sync issue will stop happening
                                    if (!settings.DisableCustomFields)
                                    {
                                        // The previous-start and previous-end fields are only
                                        // refreshed when they already exist. Items made before
                                        // these fields were added do not gain them here.
                                        upropstart = userProperties.Find("StartDatePrevious");
                                        if (upropstart != null)
                                        {
                                            upropstart.Value = Convert.ToDateTime(oAppointment.Start);
                                        }

                                        upropend = userProperties.Find("EndDatePrevious");
                                        if (upropend != null)
                                        {
                                            upropend.Value = Convert.ToDateTime(oAppointment.End);
                                        }
                                    }

                                    oAppointment.Save();

                                    // The count includes updates pushed to Ixtafen as well as
                                    // Outlook updates. Items skipped as equal are not counted.
                                    exportCount++;
                                }
                            }
                            catch (Exception)
                            {
                                // ignore this error
                            }
                            finally
                            {
                                // Every COM reference is released on each pass so Outlook does not
                                // keep items open while a large folder is walked.
                                if (ulastupd != null) Marshal.ReleaseComObject(ulastupd);
                                if (ukey != null) Marshal.ReleaseComObject(ukey);
                                if (upropstart != null) Marshal.ReleaseComObject(upropstart);
                                if (upropend != null) Marshal.ReleaseComObject(upropend);
                                if (userProperties != null) Marshal.ReleaseComObject(userProperties);
                                if (oAppointment != null) Marshal.ReleaseComObject(oAppointment);
                            }
                        }

                        AppointmentItem oAppointmentn = null;
                        UserProperties userPropertiesn = null;
                        UserProperty ukeyn = null, ulastupdn = null, upropstartn = null, upropendn = null;

                        // A row becomes a new appointment only when no filtered item carried its
                        // key.
                        if (!updated)
                        {
                            try
                            {
                                // The new item is added through the restricted collection, and it
                                // is saved into the folder the filter came from.
                                oAppointmentn = (appointments.Add(OlItemType.olAppointmentItem)) as AppointmentItem;
                                userPropertiesn = oAppointmentn.UserProperties;
                                // The appointment is mapped first so that Start and End hold the
                                // Ixtafen values before they are copied into the previous-date
                                // fields.
                                MapAppointment(row, oAppointmentn);

                                // The marker fields are always created on new items, even when
                                // DisableCustomFields is set.
                                ukeyn = userPropertiesn.Add("icomkey", OlUserPropertyType.olNumber);
                                Utilities.SuppressPrint(ukeyn);
                                // The key is written as a string into a number-typed property, and
                                // Outlook converts it.
                                ukeyn.Value = row["icomkey"].ToString();

                                ulastupdn = userPropertiesn.Add("satuitlastupdated", OlUserPropertyType.olDateTime);
                                Utilities.SuppressPrint(ulastupdn);
                                // The sync time is set to now. When Ixtafen's dlastupd is later
                                // than this, the two-way check on the next run still favours
                                // Ixtafen.
                                ulastupdn.Value = DateTime.Now;

                                upropstartn = userPropertiesn.Add("StartDatePrevious", OlUserPropertyType.olDateTime);
                                Utilities.SuppressPrint(upropstartn);
                                upropstartn.Value = oAppointmentn.Start;

                                upropendn = userPropertiesn.Add("EndDatePrevious", OlUserPropertyType.olDateTime);
                                Utilities.SuppressPrint(upropendn);
                                upropendn.Value = oAppointmentn.End;

                                oAppointmentn.Save();

                                exportCount++;
                            }
                            catch (Exception)
                            {
                                // ignore this error
                            }
                            finally
                            {
                                if (ulastupdn != null) Marshal.ReleaseComObject(ulastupdn);
                                if (ukeyn != null) Marshal.ReleaseComObject(ukeyn);
                                if (upropstartn != null) Marshal.ReleaseComObject(upropstartn);
                                if (upropendn != null) Marshal.ReleaseComObject(upropendn);
                                if (userPropertiesn != null) Marshal.ReleaseComObject(userPropertiesn);
                                if (oAppointmentn != null) Marshal.ReleaseComObject(oAppointmentn);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Errors from the per-row setup are thrown again, which ends the whole
                        // sync.
                        throw; // otherwise return
                    }
                }
            }
            catch (Exception)
            {
                throw; // otherwise return
            }
            finally
            {
                // The filtered view and the Items collection are released after all rows are done,
                // whether or not the run succeeded.
                if (appointments != null) Marshal.ReleaseComObject(appointments);
                if (items != null) Marshal.ReleaseComObject(items);
            }

            return exportCount;
        }
	}
}
