/*
 * Shows a contact detail web page in an Outlook side panel for the sender of the mail that is
 * selected in an explorer or open in an inspector. Outlook events start short timers. When a timer
 * fires, ShowPageInExplorer or ShowPageInInspector reads the sender's SMTP address and checks
 * whether the message is already recorded, then asks GetDeeplinkUrl for the address to load into
 * the WebView2. The page posts comma-separated commands back; WebContactInfo_WebMessageReceived
 * checks their origin, then opens detail pages or calls the add-in module. Most handlers build a
 * new Settings from the registry key on each call rather than caching it.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Web;
using System.Windows.Forms;
using AddinExpress.MSO;
using AddinExpress.OL;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using ZennoRel.Common;
using ZennoRel.Forms;
using ZennoRel.Models;

namespace ZennoRel
{
	public partial class SidePanel : ADXOlForm
	{
		#region Fields

		/// <summary>
		/// Created on first use and shared by inspector events and the SAML retry in
		/// GetDeeplinkUrl; its tick handler chooses the inspector or explorer path by whether
		/// InspectorObj is null.
		/// </summary>
		private Timer _loadingDelayTimer;
		/// <summary>
		/// Defers ShowPageInExplorer after a selection change, waiting 5000 ms on the first
		/// explorer load and 100 ms afterwards.
		/// </summary>
		private Timer _setVisibleTimer;
		/// <summary>
		/// Delays detail-page requests by 250 ms; the tick uses whatever URL is stored in
		/// showDetailPageUrl at that moment.
		/// </summary>
		private Timer _showDetailPageTimer;
		/// <summary>
		/// Set from the selected item during selection handling; ShowPageInExplorer stays visible
		/// only if this or forceShow is true.
		/// </summary>
		private bool showForm;
		/// <summary>
		/// Owns the timers created on demand, so Dispose releases them with the form.
		/// </summary>
		private IContainer components;
		private Timer timerGetItem;
		private WebView2 webContactInfo;

		internal AddinModule ParentApplication { get; set; }

		internal string addinRegistryKey = "Software\\Ixtafen Technologies\\Ixtafen Outlook Add-In";
		/// <summary>
		/// Stays true until ShowPageInExplorer handles a mail, meeting, appointment or contact
		/// selection, and selects the longer first delay.
		/// </summary>
		internal bool firstExplorerLoad = true;
		/// <summary>
		/// Pending detail URL for the debounce timer; empty means nothing is pending.
		/// </summary>
		private string showDetailPageUrl = "";

		#endregion

		#region Constructors

		public SidePanel()
		{
			InitializeComponent();
			// ParentApplication is null if the current add-in instance is not an AddinModule.
			ParentApplication = ADXAddinModule.CurrentInstance as AddinModule;
		}

		#endregion

		#region Events

		private void SidePanel_Activated(object sender, EventArgs e)
		{
		}

		private void SidePanel_Load(object sender, EventArgs e)
		{
			
		}

		/// <summary>
		/// Started from SidePanel_Shown and uses the temp folder as the WebView2 user data folder.
		/// An "invalid window handle" failure is swallowed, which leaves CoreWebView2 null; the
		/// SAML branch of GetDeeplinkUrl checks for that and retries. Any other exception is
		/// rethrown from this async void method.
		/// </summary>
		private async void InitializeWebView2Async()
		{
			try
			{
				var webView2Environment = await CoreWebView2Environment.CreateAsync(null, Path.GetTempPath());
				await webContactInfo.EnsureCoreWebView2Async(webView2Environment);
				webContactInfo.Width = this.Width;
				webContactInfo.Height = this.Height;
				// The message handler is attached only after the core exists, so no command is
				// handled before initialization finishes.
				webContactInfo.CoreWebView2.WebMessageReceived += WebContactInfo_WebMessageReceived;
			}
			catch (System.Exception ex)
			{
				if (!ex.Message.ToLower().Contains("invalid window handle"))
				{
					throw;
				}
			}
		}

		private void ShowDetailPage(string url)
		{
			// If several calls arrive before the tick, each overwrites the URL, so only the latest
			// request is shown.
			showDetailPageUrl = url;
			if (_showDetailPageTimer == null)
			{
				_showDetailPageTimer = new Timer();
				_showDetailPageTimer.Interval = 250;
				_showDetailPageTimer.Tick += timerShowDetailPage_Tick;
			}
			_showDetailPageTimer.Start();
		}

		private void timerShowDetailPage_Tick(object sender, EventArgs e)
		{
			// Stopping first makes each Start produce a single call.
			_showDetailPageTimer.Stop();
			if (showDetailPageUrl != string.Empty)
			{
				ParentApplication.ShowDetailPage(showDetailPageUrl);
				// Clearing the URL lets a later tick with no new request do nothing.
				showDetailPageUrl = string.Empty;
			}
		}

		private void WebContactInfo_WebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
		{
			// Messages have the form "command,key". A message with no comma yields one part, so
			// the commands that need a key check Length > 1.
			var commandParts = e.TryGetWebMessageAsString().Split(new[] { ',' });
			if (!IsApplicationMessageSource(e.Source, commandParts[0]))
			{
				return;
			}
			switch (commandParts[0])
			{
				case "viewcontact":
				case "addcontact":
					if (commandParts.Length > 1)
					{
						// For "viewcontact,42" this passes the URL-encoded form of
						// "ps_buscons/detailcontact.aspx?key=42&direct=yes".
						ShowDetailPage(HttpUtility.UrlEncode("ps_buscons/detailcontact.aspx?key=" + commandParts[1] + "&direct=yes"));
					}

					break;

				case "addactivity":
					if (commandParts.Length > 1)
					{
						// The contact key fills both iConkey and intkey, and key=-1 opens a new
						// record.
						ShowDetailPage(HttpUtility.UrlEncode("ps_activities/detailactivity.aspx?iConkey=" + commandParts[1] + "&intkey=" + commandParts[1] + "&popup=yes&canclose=false&key=-1&isFromContact=true&direct=yes"));
					}
					break;

				case "addopportunity":
					if (commandParts.Length > 1)
					{
						ShowDetailPage(HttpUtility.UrlEncode("ps_sales/detailsales.aspx?iConkey=" + commandParts[1] + "&intkey=" + commandParts[1] + "&popup=yes&canclose=false&key=-1&isFromContact=true&direct=yes"));
					}
					break;

                case "viewemail":
					// An explorer panel uses the first selected item, because COM collections are
					// 1-based; an inspector panel uses its open item.
					var currentItem = ExplorerObj is Explorer ? ParentApplication.OutlookApp.ActiveExplorer().Selection[1] : ParentApplication.OutlookApp.ActiveInspector().CurrentItem;
					if (currentItem is MailItem)
					{
						MailItem currentMail = currentItem as MailItem;
						UserProperty ixtafenIdProperty = currentMail.UserProperties["icomkey"];
						// Only a positive stored id opens the linked activity. Any other case
						// falls through to the "not found" message.
						if (ixtafenIdProperty != null && ixtafenIdProperty.Value > 0)
						{
							string url = "ps_activities/detailactivity.aspx?key={0}&popup=yes&canclose=false&direct=yes";
							ShowDetailPage(HttpUtility.UrlEncode(string.Format(url, Convert.ToString(ixtafenIdProperty.Value))));
							// This break leaves the switch, so the message box is skipped.
							break;
						}
                    }

					var form = new MessageBoxForm();
					form.Message = "The item could not be found.";
					form.ShowDialog();
					break;

				case "addemail":
					var explorer = ExplorerObj as Explorer;
					// A null explorer means the panel is hosted in an inspector, and that flag
					// goes to both calls.
					ParentApplication.ValidateOutlook(explorer == null);
					ParentApplication.AddSingleItemToIxtafen(explorer == null, false);
					break;

				case "viewactivity":
					if (commandParts.Length > 1)
					{
						// These two commands call ParentApplication.ShowDetailPage directly and
						// skip the 250 ms delay.
						ParentApplication.ShowDetailPage(HttpUtility.UrlEncode("ps_activities/detailactivity.aspx?key=" + commandParts[1] + "&popup=yes&canclose=false&direct=yes"));
					}
					break;

				case "viewopportunity":
					if (commandParts.Length > 1)
					{
						ParentApplication.ShowDetailPage(HttpUtility.UrlEncode("ps_sales/detailsales.aspx?key=" + commandParts[1] + "&popup=yes&canclose=false&direct=yes"));
					}
					break;
				case "updatepassword":
					ParentApplication.ShowSettingsForm("Your password doesn't match your current IxtafenCRM password.  Please update your password.");
					break;
			}
			
		}

		/// <summary>
		/// Accepts a message only from a page on the configured CRM server. A blank-origin page may
		/// send only updatepassword, the command the inline password prompt posts. A null, relative
		/// or unparsable source, or a missing server URL, rejects the message.
		/// </summary>
		private bool IsApplicationMessageSource(string source, string command)
		{
			Uri sourceUri;
			if (string.IsNullOrEmpty(source) || !Uri.TryCreate(source, UriKind.Absolute, out sourceUri))
			{
				return false;
			}
			if (sourceUri.AbsoluteUri == "about:blank")
			{
				return command == "updatepassword";
			}
			Settings settings = new Settings(addinRegistryKey);
			Uri applicationUri;
			if (string.IsNullOrEmpty(settings.Url) || !Uri.TryCreate(settings.Url, UriKind.Absolute, out applicationUri))
			{
				return false;
			}
			// Only scheme, host and port are compared, ignoring case. Different paths on the same
			// server match; http versus https, or a different port, does not.
			return Uri.Compare(sourceUri, applicationUri, UriComponents.SchemeAndServer, UriFormat.Unescaped, StringComparison.OrdinalIgnoreCase) == 0;
		}

		private void timerGetItem_Tick(object sender, EventArgs e)
		{
			timerGetItem.Stop();
		}

		private void SidePanel_ADXBeforeFormShow()
		{
			// The Sent Mail folder is recognized by EntryID and always hides the panel. Elsewhere
			// the cached ParentApplication.settings decides.
			string sentEntryId = ParentApplication.OutlookApp.Session.GetDefaultFolder(OlDefaultFolders.olFolderSentMail).EntryID;
			string currentEntryId = ParentApplication.OutlookApp.ActiveExplorer().CurrentFolder.EntryID;
			if (sentEntryId == currentEntryId)
			{
				Visible = false;
			}
			else
			{
				Visible = ParentApplication.settings.showSidePanel;
			}
				
		}
		
		/// <summary>
		/// Hides the panel when the setting is off and proceeds only for an explorer panel in
		/// Normal state. Appointments, contacts and COM failures on a mail return without
		/// scheduling a refresh. Meetings, empty selections and other items still start the timer,
		/// and ShowPageInExplorer then decides visibility.
		/// </summary>
		private void SidePanel_ADXSelectionChange()
		{
			Settings settings = new Settings(addinRegistryKey);
			if (!settings.showSidePanel)
			{
				Visible = false;
				return;
			}

			var explorer = ExplorerObj as Explorer;
			if (explorer == null || RegionState != ADXRegionState.Normal)
			{
				return;
			}
			MailItem mail;
			var selection = explorer.Selection;
			if (selection.Count > 0)
			{
				mail = selection[1] as MailItem;
				if (mail != null)
				{
					try
					{
						showForm = mail.ReceivedByName != null;
						var parentFolder = mail.Parent as MAPIFolder;
						// A mail in any folder whose path contains "sent items" is hidden
						// immediately.
						Visible = !parentFolder.FolderPath.ToLower().Contains("sent items");
					}
					catch
					{
						return;
					}
				}
				else if (selection[1] is AppointmentItem)
				{
					return;
				}
				else if (selection[1] is MeetingItem)
				{
					showForm = false;
				}
				else if (selection[1] is ContactItem)
				{
					return;
				}
			}


			if (_setVisibleTimer == null)
			{
				if (components == null)
				{
					components = new Container();
				}

				_setVisibleTimer = new System.Windows.Forms.Timer(components);
				_setVisibleTimer.Tick += ShowHideForm;
			}

			// The first explorer load waits 5000 ms; later selection changes wait 100 ms.
			_setVisibleTimer.Interval = firstExplorerLoad ? 5000 : 100;
			_setVisibleTimer.Start();
		}

		private void ShowHideForm(object sender, EventArgs e)
		{
            (sender as Timer).Stop();
			ShowPageInExplorer();
		}

		/// <summary>
		/// forceShow comes from RefreshPage and makes the panel visible even when showForm is
		/// false, as long as the setting allows it. Visible is assigned before any other work, so
		/// returning early keeps that value.
		/// </summary>
		private void ShowPageInExplorer(bool forceShow = false)
		{
			Settings settings = new Settings(addinRegistryKey);
			Visible = (forceShow || showForm) && settings.showSidePanel;
			if (Visible)
			{
				var explorer = ExplorerObj as Explorer;
				if (explorer == null || RegionState != ADXRegionState.Normal)
				{
					return;
				}
				MailItem mail;
				string url = "";
				bool added = false;
				var selection = explorer.Selection;
				if (selection.Count > 0)
				{
					mail = selection[1] as MailItem;
					if (mail != null)
					{
						try
						{
							showForm = mail.ReceivedByName != null || mail.SenderName != null;
						}
						catch
						{
							return;
						}
						url = Utilities.GetSmtpAddressForSender(mail);

						var addedProperty = mail.UserProperties["AddedToIxtafen"];
						var accessor = mail.PropertyAccessor;
						// The internet message id is read through the property accessor, which is
						// released at once.
						string internetMessageId = accessor.GetProperty("http://schemas.microsoft.com/mapi/proptag/0x1035001E").ToString();
						Marshal.ReleaseComObject(accessor);

						// && binds tighter than ||, so when the AddedToIxtafen property is missing
						// or false, the API is still queried by message id. If that finds no rows,
						// the next line retries by subject and UTC sent time.
						bool blnOnline = addedProperty != null && (bool)addedProperty.Value || ((ParentApplication.apiClient.GetActivity(internetMessageId)).Tables[0].Rows.Count > 0);
						if (!blnOnline)
						{
							blnOnline = ((ParentApplication.apiClient.GetActivity(mail.Subject, mail.SentOn.ToUniversalTime())).Tables[0].Rows.Count > 0);
						}
						added = blnOnline;
						firstExplorerLoad = false;
					}
					else if (selection[1] is AppointmentItem)
					{
						firstExplorerLoad = false;
						return;
					}
					else if (selection[1] is MeetingItem)
					{
						firstExplorerLoad = false;
						showForm = false;
					}
					else if (selection[1] is ContactItem)
					{
						firstExplorerLoad = false;
						return;
					}
				}

				showForm = showForm || forceShow;
				if (!string.IsNullOrEmpty(url))
				{
					string urlString = GetDeeplinkUrl(url, added);
					// This marker shows an inline prompt whose button posts "updatepassword,0".
					// That command is accepted from a blank-origin page.
					if (urlString == "||updatepassword||")
					{
						webContactInfo.NavigateToString("<html><body>Your Password needs to be updated <br /><input type=\"button\" value=\"Update Password\" onclick=\"window.chrome.webview.postMessage('updatepassword,0');\"></input></body></html>");
					}
					else if (urlString != string.Empty)
					{
						webContactInfo.Source = new Uri(urlString);
					}
				}
				else
				{
                    // When there is no sender address, or the item is neither mail nor one of the
                    // returning types, a blank page is loaded.
                    webContactInfo.Source = new Uri("about:blank");
				}
			}
		}

		private void SidePanel_ADXNewInspector(object sender, ADXOlForm.ADXNewInspectorEventArgs args)
		{
			// Same gate as selection changes, but for a newly opened inspector. The page is filled
			// after a fixed 100 ms delay.
			Settings settings = new Settings(addinRegistryKey);
			if (!settings.showSidePanel)
			{
				Visible = false;
				return;
			}

			var inspector = InspectorObj as Inspector;
			if (inspector == null || RegionState != ADXRegionState.Normal)
			{
				return;
			}


			if (_loadingDelayTimer == null)
			{
				if (components == null)
				{
					components = new Container();
				}

				_loadingDelayTimer = new System.Windows.Forms.Timer(components);
				_loadingDelayTimer.Tick += InspectorDelayTimerTick;
			}

			_loadingDelayTimer.Interval = 100;
			_loadingDelayTimer.Start();
		}

		private void InspectorDelayTimerTick(object sender, EventArgs e)
		{
            (sender as Timer).Stop();
			// The retry for a browser not yet ready also comes here from a panel in an explorer.
			if (InspectorObj == null)
			{
				ShowPageInExplorer();
				return;
			}
			// InspectorObj is set, so this panel belongs to an inspector.
			ShowPageInInspector();
		}


		/// <summary>
		/// Unlike the explorer path, Visible changes only for mail. There it requires
		/// ReceivedByName and the setting; meetings, appointments and contacts return without
		/// touching the page.
		/// </summary>
		private void ShowPageInInspector()
		{
			var inspector = InspectorObj as Inspector;
			if (inspector == null)
			{
				return;
			}


			MailItem mail;
			object currentItem = inspector.CurrentItem;
			string url = "";
			bool blnOnline = false;
			Settings settings = new Settings(addinRegistryKey);
			
			mail = currentItem as MailItem;
			if (mail != null)
			{
				Visible = mail.ReceivedByName != null && settings.showSidePanel;
				url = Utilities.GetSmtpAddressForSender(mail);

				var addedProperty = mail.UserProperties["AddedToIxtafen"];
				var accessor = mail.PropertyAccessor;
				string internetMessageId = accessor.GetProperty("http://schemas.microsoft.com/mapi/proptag/0x1035001E").ToString();
				Marshal.ReleaseComObject(accessor);

				blnOnline = addedProperty != null && (bool)addedProperty.Value || ((ParentApplication.apiClient.GetActivity(internetMessageId)).Tables[0].Rows.Count > 0);
				if (!blnOnline)
				{
					blnOnline = ((ParentApplication.apiClient.GetActivity(mail.Subject, mail.SentOn.ToUniversalTime())).Tables[0].Rows.Count > 0);
				}
			}
			else if (currentItem is AppointmentItem)
			{
				return;
			}
			else if (currentItem is MeetingItem)
			{
				return;
			}
			else if (currentItem is ContactItem)
			{
				return;
			}
			if (!string.IsNullOrEmpty(url))
			{
				string urlString = GetDeeplinkUrl(url, blnOnline);
				if (urlString == "||updatepassword||")
				{
					webContactInfo.NavigateToString("<html><body>Your Password needs to be updated <br /><input type=\"button\" value=\"Update Password\" onclick=\"window.chrome.webview.postMessage('updatepassword,0');\"></input></body></html>");
				}
				else if (urlString != string.Empty)
				{
					webContactInfo.Source = new Uri(urlString);
				}
			}
			else
			{
                webContactInfo.Source = new Uri("about:blank");
			}
		}

		public void RefreshPage()
		{
			// The inspector case is checked first. An explorer refresh passes forceShow, so the
			// panel shows even if the selection cleared showForm.
			if (InspectorObj is Inspector && RegionState == ADXRegionState.Normal)
			{
				ShowPageInInspector();
			}
			else if (ExplorerObj is Explorer && RegionState == ADXRegionState.Normal)
			{
				ShowPageInExplorer(true);
			}
		}

		private void SidePanel_ADXSplitterMove(object sender, ADXOlForm.ADXSplitterMoveEventArgs e)
		{
			// Keeps the form and the browser at the new region size reported by the splitter.
			Width = e.NewRegionSize.Width;
			Height = e.NewRegionSize.Height;

			webContactInfo.Width = e.NewRegionSize.Width;
			webContactInfo.Height = e.NewRegionSize.Height;
		}

		private void SidePanel_Resize(object sender, EventArgs e)
		{
			webContactInfo.Width = Width;
			webContactInfo.Height = Height;
		}

		/// <summary>
		/// Returns one of four things: the "||updatepassword||" marker, "about:blank", an empty
		/// string when a retry is scheduled, or a logon URL carrying the deep link to the contact
		/// page for email. The added flag is sent as "true" or "false".
		/// </summary>
		internal string GetDeeplinkUrl(string email, bool added)
		{
			#region Settings
			Settings settings = new Settings(addinRegistryKey);
			// The saved-password prompt applies only to non-SAML logons.
			if (!settings.UseSaml && settings.MustChangeSavedPassword)
			{
				//Update password
				return "||updatepassword||";
			}
			var client = new ApiClient
			{
				Username = settings.Username,
				Password = settings.Password,
				Url = settings.Url,
				ProxyAddress = settings.ProxyAddress,
				UseSaml = settings.UseSaml
			};
			#endregion
			#region Using SAML
			if (settings.UseSaml)
			{
				// SessionId is split on ';'. The first part is the ASP.NET session id and the
				// second is "name=value", whose value becomes the .AspNet.Cookies cookie. Given
				// "abc;x=def", the cookies are "abc" and "def".
				if (string.IsNullOrEmpty(AppGlobal.SessionId))
				{
					return "about:blank";
				}
				else if (!client.AuthenticateWithSaml())
				{
					return "about:blank";
				}
				var cookies = AppGlobal.SessionId.Split(new[] { ';' });
				if (cookies.Length < 2 || string.IsNullOrEmpty(cookies[0]) || string.IsNullOrEmpty(cookies[1]))
				{
					return "about:blank";
				}

				//Copy Cookies
				#region Cookies
				var url = settings.Url;
				// The trailing slash makes later relative paths append to the base address instead
				// of replacing its last segment.
				if (!url.EndsWith("/"))
				{
					url += "/";
				}
				var accessUrl = new Uri(url);

				string aspNetCookieValue = cookies[1].Split('=')[1];
				// If the browser core is not ready, a retry is scheduled in 1000 ms. The empty
				// result tells callers not to navigate yet.
				if (webContactInfo.CoreWebView2 == null)
				{
					if (_loadingDelayTimer == null)
					{
						if (components == null)
						{
							components = new Container();
						}

						_loadingDelayTimer = new System.Windows.Forms.Timer(components);
						_loadingDelayTimer.Tick += InspectorDelayTimerTick;
					}

					_loadingDelayTimer.Interval = 1000;
					_loadingDelayTimer.Start();
					return string.Empty;
				}
				var cookie1 = webContactInfo.CoreWebView2.CookieManager.CreateCookie("ASP.NET_SessionId", cookies[0], accessUrl.Host, "/");
				var cookie2 = webContactInfo.CoreWebView2.CookieManager.CreateCookie(".AspNet.Cookies", aspNetCookieValue, accessUrl.Host, "/");
				webContactInfo.CoreWebView2.CookieManager.AddOrUpdateCookie(cookie1);
				webContactInfo.CoreWebView2.CookieManager.AddOrUpdateCookie(cookie2);
				// An optional third part carries a gateway affinity value, which is copied the
				// same way.
				if (cookies.Length > 2)
				{
					string applicationGatewayValue = cookies[2].Split('=')[1];
					var cookie3 = webContactInfo.CoreWebView2.CookieManager.CreateCookie(
						"ApplicationGatewayAffinity", applicationGatewayValue,
						accessUrl.Host, "/");
					webContactInfo.CoreWebView2.CookieManager.AddOrUpdateCookie(cookie3);
				}
				#endregion

				// The email is encoded inside the inner page URL, and that whole URL is encoded
				// again as the deeplinkurl value.
				return accessUrl.AbsoluteUri + "default.aspx?deeplinkurl=" +
					   HttpUtility.UrlEncode(string.Format("ps_buscons/addincontactdetail.aspx?email={0}&added={1}", HttpUtility.UrlEncode(email), added.ToString().ToLower()));
			}
			#endregion
			#region Normal Logon
			DateTime? currentdateTime;
			try
			{
				// A server timestamp is requested first. It confirms the stored credentials work
				// and also supplies the token.
				currentdateTime = client.GetServerDateTime();
			}
			catch (System.Exception ex)
			{
				// An invalid or expired password records MustChangeSavedPassword and returns the
				// prompt marker, but only while ShownPasswordChangeAlert is false. Any other
				// failure gives a blank page.
				if (ex.Message.ToLower().Contains("password invalid") || ex.Message.ToLower().Contains("password expired"))
				{
					if (!settings.ShownPasswordChangeAlert)
					{
						settings.SetMustChangeSavedPassword(true);
						return "||updatepassword||";
					}
				}
				return "about:blank";
			}

			// A null timestamp is treated as offline.
			if (!currentdateTime.HasValue)
			{
				//Offline
				return "about:blank";
			}

			var currentDate = currentdateTime.Value;
			// The server time is sent as encrypted ticks, formatted with the invariant culture.
			var ticks = HttpUtility.UrlEncode(Encryption.EncryptAscii(currentDate.Ticks.ToString(CultureInfo.InvariantCulture)));

			var relativePassUrl = string.Format("default.aspx?rep={0}&password={1}&token={2}", HttpUtility.UrlEncode(Encryption.EncryptAscii(settings.Username)),
				HttpUtility.UrlEncode(Encryption.EncryptAscii(settings.Password)), ticks);

			var myUrl = settings.Url;
			if (!myUrl.EndsWith("/"))
			{
				myUrl += "/";
			}
			var b1 = new Uri(myUrl);
			var relativeUrl = new Uri(relativePassUrl, UriKind.Relative);
			// With a base ending in '/', this resolves to the base path plus
			// "default.aspx?rep=...". The query already exists, so deeplinkurl is appended with
			// '&'.
			var absoluteUri = new Uri(b1, relativeUrl);

			return absoluteUri.AbsoluteUri + "&deeplinkurl=" +
					   HttpUtility.UrlEncode(string.Format("ps_buscons/addincontactdetail.aspx?email={0}&added={1}", HttpUtility.UrlEncode(email), added.ToString().ToLower()));
			#endregion
		}

		private void SidePanel_ADXPostMessageReceived(object sender, ADXPostMessageReceivedEventArgs e)
		{
			// WParam is read as a pointer to a string, and only "refresh" is acted on.
			var messageType = Marshal.PtrToStringAuto(e.WParam);
			if (messageType == "refresh")
			{
				RefreshPage();
			}
		}

		private void SidePanel_ADXInspectorActivate(object sender, ADXInspectorActivateEventArgs args)
		{
			// On inspector activation the panel can only be hidden here, never shown.
			Settings settings = new Settings(addinRegistryKey);
			if (!settings.showSidePanel)
			{
				Visible = false;
				return;
			}
		}

		private void SidePanel_Shown(object sender, EventArgs e)
		{
			// The browser is initialized once the form has been shown and has a window.
			InitializeWebView2Async();
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			// Disposing the container also disposes the timers created with it.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
