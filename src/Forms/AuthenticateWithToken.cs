/*
 * Signs the user in through a browser-based token exchange and records the resulting session. The
 * timer's first tick builds an API client from the stored settings, requests a login token and
 * opens the default browser on the token's sign-in page. Later ticks poll the API to verify that
 * token until a session id comes back or the deadline passes. The form then stores the session,
 * empty on timeout, in AppGlobal and in settings and closes. While AppGlobal already holds a
 * session id, a tick does nothing and leaves the timer stopped.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using ZennoRel.Common;
using ZennoRel.Models;
namespace ZennoRel.Forms;

public class AuthenticateWithToken : Form
{
    public delegate void InvokeAuthenticateUser();

    internal string addinRegistryKey = "Software\\Ixtafen Technologies\\Ixtafen Outlook Add-In";

    internal string _userName;
    internal string _url;
    /// <summary>
    /// Empty means no token has been requested yet; each tick uses this to choose between
    /// requesting a token and verifying it.
    /// </summary>
    internal string _token = "";
    /// <summary>
    /// Set when the form is constructed, so polling gives up about five minutes after construction.
    /// </summary>
    internal DateTime _timeout = DateTime.Now.AddMinutes(5.0);

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Button btnCancel;
    private System.Windows.Forms.Timer timerCheckStatus;

    public string SessionId { get; set; }

    public AuthenticateWithToken(string userName, string url)
    {
        InitializeComponent();
        _userName = userName;
        _url = url;
    }

    private void AuthenticateWithToken_Load(object sender, EventArgs e)
    {
        // Queued on the form's message loop, so it runs only after Load has returned.
        BeginInvoke(new InvokeAuthenticateUser(AuthenticateUser));
    }

    private void AuthenticateUser()
    {
    }

    /// <summary>
    /// Closing here leaves AppGlobal.SessionId and the saved settings unchanged.
    /// </summary>
    private void button1_Click(object sender, EventArgs e)
    {
        Close();
    }

    private void timerCheckStatus_Tick(object sender, EventArgs e)
    {
        // Restarted at the end only while still waiting, so the timer stays halted once sign-in
        // succeeds or the form closes.
        timerCheckStatus.Stop();
        Settings settings = new Settings(addinRegistryKey);
        // The page path is appended to this URL with no separator, so it must end in a slash.
        _url = (string.IsNullOrEmpty(_url) ? settings.Url : _url);
        ApiClient apiClient = new ApiClient
        {
            Username = _userName,
            Password = "",
            Url = _url,
            ProxyAddress = settings.ProxyAddress,
            UseSaml = true
        };
        if (string.IsNullOrEmpty(AppGlobal.SessionId))
        {
            if (_token == "")
            {
                try
                {
                    _token = apiClient.GetApplicationLoginToken(_userName);
                }
                catch (Exception)
                {
                    // A failed token request ends sign-in at once with an empty session, and no
                    // browser is opened.
                    AppGlobal.SessionId = string.Empty;
                    TopMost = true;
                    Close();
                    return;
                }
                Process process = new Process();
                process.StartInfo.UseShellExecute = true;
                // The token is URL-encoded because it travels in the query string.
                process.StartInfo.FileName = _url + "saml/authenticateusertoken.aspx?t=" + HttpUtility.UrlEncode(_token);
                process.Start();
                process.Dispose();
                // The designer sets a 1 ms interval so the first tick runs at once. After the
                // browser opens, the first poll comes a second later, the next ones every two.
                timerCheckStatus.Interval = 1000;
            }
            else
            {
                try
                {
                    SessionId = apiClient.VerifyApplicationLoginToken(_userName, _token);
                }
                catch (Exception)
                {
                    // A failed poll counts as not signed in yet; polling goes on until the deadline.
                    SessionId = string.Empty;
                }
                if (string.IsNullOrEmpty(SessionId))
                {
                    timerCheckStatus.Interval = 2000;
                }
            }
            // On timeout, SessionId is unset or empty, and that value is what gets saved.
            if (!string.IsNullOrEmpty(SessionId) || _timeout < DateTime.Now)
            {
                AppGlobal.SessionId = SessionId;
                settings.SaveSessionId(SessionId);
                TopMost = true;
                Close();
            }
            else
            {
                timerCheckStatus.Start();
            }
        }
    }

    private void label1_Click(object sender, EventArgs e)
    {
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        label1 = new System.Windows.Forms.Label();
        btnCancel = new System.Windows.Forms.Button();
        timerCheckStatus = new System.Windows.Forms.Timer(components);
        SuspendLayout();
        label1.Font = new System.Drawing.Font("Tahoma", 12.25f);
        label1.Location = new System.Drawing.Point(55, 33);
        label1.Name = "label1";
        label1.Size = new System.Drawing.Size(686, 267);
        label1.TabIndex = 0;
        label1.Text = "The Ixtafen Outlook Add-in is logging you in. \r\n\r\nIf you are not already logged in to Ixtafen in your default browser, please enter your login information in the web page that opens.";
        label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        label1.Click += new System.EventHandler(label1_Click);
        btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        btnCancel.Font = new System.Drawing.Font("Tahoma", 10.125f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        btnCancel.Location = new System.Drawing.Point(252, 339);
        btnCancel.Name = "btnCancel";
        btnCancel.Size = new System.Drawing.Size(251, 66);
        btnCancel.TabIndex = 1;
        btnCancel.Text = "Cancel";
        btnCancel.UseVisualStyleBackColor = true;
        btnCancel.Click += new System.EventHandler(button1_Click);
        timerCheckStatus.Enabled = true;
        timerCheckStatus.Interval = 1;
        timerCheckStatus.Tick += new System.EventHandler(timerCheckStatus_Tick);
        AutoScaleDimensions = new System.Drawing.SizeF(12f, 25f);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        CancelButton = btnCancel;
        ClientSize = new System.Drawing.Size(800, 450);
        Controls.Add(btnCancel);
        Controls.Add(label1);
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "AuthenticateWithToken";
        ShowIcon = false;
        StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        Text = "Ixtafen Outlook Add-in - Logging in...";
        Load += new System.EventHandler(AuthenticateWithToken_Load);
        ResumeLayout(false);
    }
}
