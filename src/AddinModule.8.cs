/*
 * Handles the add-in's ribbon buttons and starts SAML sign-in. The Add button checks Outlook and
 * the saved password, then sends the current selection to the single-item or batch path. The
 * Settings and About buttons open their forms. AuthenticateWithSaml rebuilds the settings and API
 * client, then opens the sign-in page with a login token.
 */
using AddinExpress.MSO;
using Microsoft.Office.Interop.Outlook;
using ZennoRel.Common;
using ZennoRel.Models;
using System;
using System.Diagnostics;
using System.Web;
using System.Windows.Forms;

namespace ZennoRel
{
	public partial class AddinModule : AddinExpress.MSO.ADXAddinModule
	{
		#region " Form Events "

		private void adxRibbonButton_MainAdd_OnClick(object sender, IRibbonControl control, bool pressed)
		{
			if (!ValidateOutlook(false))
			{
				return;
			}

			// A saved password flagged for change leads to the settings form instead of adding
			// anything.
			if (settings.MustChangeSavedPassword)
			{
				ShowSettingsForm("Your password doesn't match your current IxtafenCRM password.  Please update your password.");
				return;
			}

			// Only a selection of more than one item takes the batch path.
			if (this.OutlookApp.ActiveExplorer().Selection.Count > 1)
			{
				AddMultipleItemsToIxtafen();
			}
			else
			{
				AddSingleItemToIxtafen(false, false);
			}
		}

		private void adxRibbonButton_MainSettings_OnClick(object sender, IRibbonControl control, bool pressed)
		{
			ShowSettingsForm(string.Empty);
		}

		private void adxRibbonButton_MainAbout_OnClick(object sender, IRibbonControl control, bool pressed)
		{
			try
			{
				var frm = new Forms.AboutForm();
				frm.ShowDialog();
				frm.Dispose();
			}
			catch (System.Exception ex)
			{
				// Errors from showing the About form go to the error form.
				this.ShowErrorForm(ex);
			}
		}

		#endregion " Form Events "

		private void AddinModule_OnError(ADXErrorEventArgs e)
		{
		}

		public string AuthenticateWithSaml(string userName)
		{
			// Replaces any existing settings and client, so later calls use these new instances.
			this.settings = new Settings(this.addinRegistryKey);
			this.apiClient = new ApiClient();
			this.apiClient.Username = this.settings.Username;
			this.apiClient.Password = string.Empty;
			this.apiClient.Url = this.settings.Url;
			this.apiClient.ProxyAddress = this.settings.ProxyAddress;
			this.apiClient.UseSaml = true;
			// The token is requested with an empty password and SAML turned on.
			var tok = this.apiClient.GetApplicationLoginToken(userName);
			var process = new Process();
			process.StartInfo.UseShellExecute = true;
			// The token is URL-encoded because it is passed as the t query parameter.
			process.StartInfo.FileName = this.settings.Url + "saml/authenticateusertoken.aspx?t=" + System.Web.HttpUtility.UrlEncode(tok);
			process.Start();
			// Always returns an empty string; the sign-in itself continues in the page opened
			// above.
			return "";
		}
	}

}
