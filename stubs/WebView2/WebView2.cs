// Stand-in for the WebView2 browser control (WinForms and Core): shows the page address or HTML as text and lets a caller post the page's web messages.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.Core
{
    public class CoreWebView2EnvironmentOptions
    {
    }

    public class CoreWebView2Environment
    {
        private CoreWebView2Environment(string browserExecutableFolder, string userDataFolder)
        {
            BrowserExecutableFolder = browserExecutableFolder;
            UserDataFolder = userDataFolder;
        }

        public string BrowserExecutableFolder { get; }

        public string UserDataFolder { get; }

        public static Task<CoreWebView2Environment> CreateAsync(string browserExecutableFolder = null, string userDataFolder = null, CoreWebView2EnvironmentOptions options = null)
        {
            return Task.FromResult(new CoreWebView2Environment(browserExecutableFolder, userDataFolder));
        }
    }

    public class CoreWebView2
    {
        internal CoreWebView2(CoreWebView2Environment environment)
        {
            Environment = environment;
            CookieManager = new CoreWebView2CookieManager();
        }

        public event EventHandler<CoreWebView2WebMessageReceivedEventArgs> WebMessageReceived;

        public CoreWebView2Environment Environment { get; }

        public CoreWebView2CookieManager CookieManager { get; }

        internal void RaiseWebMessageReceived(string message, string source)
        {
            EventHandler<CoreWebView2WebMessageReceivedEventArgs> handler = WebMessageReceived;
            if (handler != null)
            {
                handler(this, new CoreWebView2WebMessageReceivedEventArgs(message, source));
            }
        }
    }

    public class CoreWebView2WebMessageReceivedEventArgs : EventArgs
    {
        private readonly string message;

        internal CoreWebView2WebMessageReceivedEventArgs(string message, string source)
        {
            this.message = message;
            Source = source;
        }

        /// <summary>The address of the page that posted the message.</summary>
        public string Source { get; }

        public string TryGetWebMessageAsString()
        {
            return message;
        }
    }

    public class CoreWebView2Cookie
    {
        internal CoreWebView2Cookie(string name, string value, string domain, string path)
        {
            Name = name;
            Value = value;
            Domain = domain;
            Path = path;
        }

        public string Name { get; }

        public string Value { get; set; }

        public string Domain { get; }

        public string Path { get; }
    }

    public class CoreWebView2CookieManager
    {
        private readonly List<CoreWebView2Cookie> cookies = new List<CoreWebView2Cookie>();

        internal CoreWebView2CookieManager()
        {
        }

        public CoreWebView2Cookie CreateCookie(string name, string value, string domain, string path)
        {
            return new CoreWebView2Cookie(name, value, domain, path);
        }

        /// <summary>Stores the cookie, replacing one with the same name, domain and path.</summary>
        public void AddOrUpdateCookie(CoreWebView2Cookie cookie)
        {
            lock (cookies)
            {
                cookies.RemoveAll(c => c.Name == cookie.Name && string.Equals(c.Domain, cookie.Domain, StringComparison.OrdinalIgnoreCase) && c.Path == cookie.Path);
                cookies.Add(cookie);
            }
        }

        /// <summary>The cookies sent to the address (all cookies when uri is null or empty).</summary>
        public Task<List<CoreWebView2Cookie>> GetCookiesAsync(string uri)
        {
            string host = string.IsNullOrEmpty(uri) ? null : new Uri(uri).Host;
            lock (cookies)
            {
                return Task.FromResult(cookies.FindAll(c => host == null || string.Equals(c.Domain.TrimStart('.'), host, StringComparison.OrdinalIgnoreCase)));
            }
        }
    }
}

namespace Microsoft.Web.WebView2.WinForms
{
    /// <summary>
    /// The browser control. It renders nothing: it shows the address it is sent to, or the HTML it is given,
    /// as text (also in Text). PostWebMessageFromPage raises WebMessageReceived as the page would.
    /// </summary>
    public class WebView2 : Control
    {
        private readonly TextBox display;
        private Uri source;

        public WebView2()
        {
            display = new TextBox();
            display.Multiline = true;
            display.ReadOnly = true;
            display.ScrollBars = ScrollBars.Vertical;
            display.Dock = DockStyle.Fill;
            Controls.Add(display);
        }

        /// <summary>Null until EnsureCoreWebView2Async has run.</summary>
        public CoreWebView2 CoreWebView2 { get; private set; }

        /// <summary>The page address; about:blank after NavigateToString.</summary>
        public Uri Source
        {
            get { return source; }
            set
            {
                source = value;
                ShowText(value == null ? "" : value.AbsoluteUri);
            }
        }

        public Task EnsureCoreWebView2Async(CoreWebView2Environment environment = null)
        {
            if (CoreWebView2 == null)
            {
                CoreWebView2 = new CoreWebView2(environment);
            }
            return Task.FromResult(0);
        }

        public void NavigateToString(string htmlContent)
        {
            source = new Uri("about:blank");
            ShowText(htmlContent);
        }

        /// <summary>
        /// Posts a web message as the page's script would (window.chrome.webview.postMessage). sourceUrl defaults
        /// to the current page's address. Nothing happens before the control is initialized.
        /// </summary>
        public void PostWebMessageFromPage(string message, string sourceUrl = null)
        {
            if (CoreWebView2 == null)
            {
                return;
            }
            if (sourceUrl == null)
            {
                sourceUrl = source == null ? "about:blank" : source.AbsoluteUri;
            }
            CoreWebView2.RaiseWebMessageReceived(message, sourceUrl);
        }

        private void ShowText(string text)
        {
            Text = text;
            display.Text = text;
        }
    }
}
