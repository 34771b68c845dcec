namespace ZennoRel
{
    using AddinExpress.MSO;
    using Microsoft.Office.Interop.Outlook;
    using ZennoRel.Common;
    using ZennoRel.Models;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security.Cryptography;
    using System.Web;
    using System.Windows.Forms;
    using Word = Microsoft.Office.Interop.Word;



    public partial class AddinModule : AddinExpress.MSO.ADXAddinModule
    {
        internal void AddSingleItemToIxtafen(bool fromInspector, bool sendAndAdd)
        {
            try
            {
                object item = fromInspector ? this.OutlookApp.ActiveInspector().CurrentItem : this.OutlookApp.ActiveExplorer().Selection[1];
                outlookItemType = Utilities.GetOutlookItemType(item);
                if (item is ContactItem)
                {
                    UserProperty iconkey = (item as ContactItem).UserProperties.Find("iconkey");
                    if (iconkey != null && iconkey.Value != 0)
                    {
                        var result = CreateAlreadyAddedContactForm().ShowDialog();
                        HandleAlreadyAddedResult(true, iconkey.Value, item, result);
                    }
                    else
                    {
                        SaveOutlookItem(item);
                        ShowCreateContactForm(item);
                    }

                    if (iconkey != null)
                    {
                        Marshal.ReleaseComObject(iconkey);
                    }
                    Marshal.ReleaseComObject(item);
                    return;
                }

                string entryID = string.Empty;
                if (item is MailItem)
                {
                    PropertyAccessor hid = (item as MailItem).PropertyAccessor;
                    entryID = (hid.GetProperty("http://schemas.microsoft.com/mapi/proptag/0x1035001E").ToString());
                    Marshal.ReleaseComObject(hid);
                }
                else if (item is AppointmentItem)
                {
                    entryID = (item as AppointmentItem).GlobalAppointmentID;
                    UserProperty appAdded = (item as AppointmentItem).UserProperties.Find("AddedToIxtafen");
                }
                else if (item is TaskItem)
                {
                    PropertyAccessor hid = (item as TaskItem).PropertyAccessor;
                    entryID = (hid.GetProperty("http://schemas.microsoft.com/mapi/proptag/0x1035001E").ToString());
                    Marshal.ReleaseComObject(hid);
                }

                bool isMailOrAppointment = (item is AppointmentItem || item is MailItem);
                SaveOutlookItem(item);

                ValidateItem(item);

                if (invalidItemCount > 0)
                {
                    Marshal.ReleaseComObject(item);
                    var form = new ZennoRel.Forms.MessageBoxForm();
                    form.Message = "Only mail, appointment, task and contact items can be added to IxtafenCRM.";
                    form.ShowDialog();
                }
                else if (((!isMailOrAppointment && currentItems[0].Icomkey != 0) || (isMailOrAppointment && (currentItems[0].Icomkey != 0 || IsExistInCrm(currentItems[0])))))
                {
                    Marshal.ReleaseComObject(item);
                    var iComKey = currentItems[0].Icomkey;
                    var crep = "";
                    DateTime? denterdate;
                    DataSet activity = null;
                    if (!string.IsNullOrEmpty(entryID))
                    {
                        activity = this.apiClient.GetActivity(entryID);
                    }

                    var activity2 = iComKey == 0 ? this.apiClient.GetActivity(currentItems[0].Subject, currentItems[0].ItemUtcStartDate) : this.apiClient.GetActivity(iComKey);
                    if (activity != null && activity.Tables.Count > 0 && activity.Tables[0].Rows.Count > 0)
                    {
                        iComKey = Double.Parse(activity.Tables[0].Rows[0]["Icomkey"].ToString());
                        crep = activity.Tables[0].Rows[0]["Crep"].ToString();
                        denterdate = DateTime.Parse(activity.Tables[0].Rows[0]["denterdate"].ToString());
                    }
                    else if (activity2 != null && activity2.Tables.Count > 0 && activity2.Tables[0].Rows.Count > 0)
                    {
                        iComKey = Double.Parse(activity2.Tables[0].Rows[0]["Icomkey"].ToString());
                        crep = activity2.Tables[0].Rows[0]["Crep"].ToString();
                        denterdate = DateTime.Parse(activity2.Tables[0].Rows[0]["denterdate"].ToString());
                    }
                    else
                    {
                        var result1 = CreateAlreadyAddedForm(iComKey, crep, null, true).ShowDialog();
                        HandleAlreadyAddedResult(false, iComKey, item, result1);
                        return;
                    }

                    var result = CreateAlreadyAddedForm(iComKey, crep, denterdate, false).ShowDialog();
                    HandleAlreadyAddedResult(false, iComKey, item, result);
                }
                else
                {
                    if (currentItems.Count == 0)
                    {
                        AppointmentItem appointmentItem = item as AppointmentItem;
                        currentItems.Add(new Appointment(appointmentItem, apiClient, settings));
                    }

                    if (currentItems[0].AddedToIxtafen && currentItems[0].Icomkey == 0)
                    {
                        var result = CreateAlreadyAddedForm(0, null, null, false).ShowDialog();
                        HandleAlreadyAddedResult(false, 0, item, result);
                        return;
                    }

                    if (!this.apiClient.CanAddActivity.HasValue)
                    {
                        this.apiClient.CheckRolesAndLimits();
                    }

                    if (!this.apiClient.CanAddActivity.Value || !this.IsCrmUser)
                    {
                        var msgBox = new ZennoRel.Forms.MessageBoxForm();
                        msgBox.Message = "You are not allowed to add activities to IxtafenCRM. Please see your system administrator.";
                        msgBox.ShowDialog();
                        return;
                    }


                    if (sendAndAdd && this.settings.CheckSpelling && this.OutlookApp.ActiveInspector().EditorType == Microsoft.Office.Interop.Outlook.OlEditorType.olEditorWord)
                    {
                        this.OutlookApp.ActiveInspector().WordEditor.CheckSpelling();
                        if (item is MailItem)
                        {
                            MailItem tempMailItem = item as MailItem;
                            currentItems[0].Subject = tempMailItem.Subject;
                            currentItems[0].Body = tempMailItem.Body;
                            currentItems[0].HtmlBody = tempMailItem.HTMLBody;
                        }
                        else
                        {
                            AppointmentItem tempAppointmentItem = item as AppointmentItem;
                            currentItems[0].Subject = tempAppointmentItem.Subject;
                            currentItems[0].Body = tempAppointmentItem.Body;
                            currentItems[0].HtmlBody = ZennoRel.Common.Utilities.GetAppointmentItemBody(tempAppointmentItem);
                        }
                    }

                    if (this.settings.ShowAddForm)
                    {
                        bool addCancelled = this.ShowCreateActivityForm();
                        if ((addCancelled && sendAndAdd))
                        {
                            // send messages in try/catch block because Send method could be cancelled by some of UserProperty management extensions
                            // we need just an opportunity to send message in spite of cancelling
                            if (item is MailItem)
                            {
                                MailItem finalEmail = item as MailItem;
                                try
                                {
                                    finalEmail.Send();
                                }
                                catch (System.Exception exc)
                                {
                                    if (!exc.Message.ToLower().StartsWith("operation aborted")) throw;
                                }
                            }
                            else
                            {
                                AppointmentItem finalAppointment = item as AppointmentItem;
                                if (finalAppointment != null)
                                {
                                    try
                                    {
                                        finalAppointment.Send();
                                    }
                                    catch (System.Exception exc)
                                    {
                                        if (!exc.Message.ToLower().StartsWith("operation aborted")) throw;
                                    }
                                }
                            }
                        }
                        else if (addCancelled && fromInspector)
                        {
                            this.OutlookApp.ActiveInspector().Close(OlInspectorClose.olDiscard);
                        }

                        Marshal.ReleaseComObject(item);
                        return;
                    }

                    // Quick Add
                    if (!this.settings.ShowAddForm && currentItems[0].Attachments.Rows.Count > 0 && currentItems[0].Attachments.AsEnumerable().Any(row => row.Field<bool>("chkAttachDocument") == true))
                    {
                        // if "show add form" is false (quick add) and item has attachments and chkAttachDocument is true
                        this.ShowDocumentsForm();
                        if (sendAndAdd)
                        {
                            if (item is MailItem)
                            {
                                this.emailToSend = item as MailItem;
                            }
                            else
                            {
                                this.appointmentToSend = item as AppointmentItem;
                            }
                        }
                        else if (fromInspector)
                        {
                            this.OutlookApp.ActiveInspector().Close(OlInspectorClose.olDiscard);
                            Marshal.ReleaseComObject(item);
                        }
                        return;
                    }

                    if (currentItems[0].Attachments.Rows.Count > 0)
                    {
                        if (!this.apiClient.CanAddDocument.Value)
                        {
                            var documentForm = new Forms.DocumentWarningForm();
                            if (documentForm.ShowDialog() != DialogResult.OK)
                            {
                                Marshal.ReleaseComObject(item);
                                return;
                            }
                        }
                        else
                        {
                            currentDocuments.Add(new Models.Document
                            {
                                EntryId = currentItems[0].EntryId,
                                DocumentType = null,
                                Description = currentItems[0].Subject
                            });
                        }
                    }


                    if (sendAndAdd)
                    {
                        if (item is MailItem)
                        {
                            this.emailToSend = item as MailItem;
                        }
                        else
                        {
                            this.appointmentToSend = item as AppointmentItem;
                        }
                    }

                    // show progress form
                    var msgBoxForm = new ZennoRel.Forms.MessageBoxForm();
                    msgBoxForm.Text = "Add-in Progress";
                    msgBoxForm.Message = "Do not close your Outlook application until you receive a confirmation message.";
                    msgBoxForm.TimerInterval = 4000;
                    msgBoxForm.ShowDialog();

                    backgroundWorker = new System.ComponentModel.BackgroundWorker();

                    backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(QuickAddOutlookItems);
                    backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(QuickAddComplete);
                    backgroundWorker.RunWorkerAsync();

                    if (!sendAndAdd)
                    {
                        if (fromInspector)
                        {
                            this.OutlookApp.ActiveInspector().Close(OlInspectorClose.olDiscard);
                        }
                    }
                }
            }
            catch (System.Exception exc)
            {
                this.ShowErrorForm(exc);
            }
            finally
            {
                this.outlookItemType = string.Empty;
            }
        }
    }
}
