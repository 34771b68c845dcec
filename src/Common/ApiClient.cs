/*
 * Wraps a SOAP CRM web service. Most public methods build T-SQL text or pass an XML payload, then
 * call the service through a new client from CreateSoapClient, sending Username and Password with
 * each call. CreateSoapClient may first run an interactive SAML login, which reads and writes
 * AppGlobal.SessionId and AppGlobal.SamlLoginFailed. It then attaches a behaviour that adds the
 * session cookie to every request and sets proxy and transport security from Url and ProxyAddress.
 * CheckRolesAndLimits fills the cached permission, limit, privacy and team properties, and the
 * Username and Url setters reset some of them to null, so it must run again after either changes.
 * Several insert methods read the server version first to choose between an older operation and
 * its V2 form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Windows.Forms;
using ZennoRel.Forms;
using ZennoRel.Models;
using ZennoRel.IxtafenCRMAPI;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;

namespace ZennoRel.Common
{
    /// <summary>
    /// Holds the connection settings and per-user cached values. Every service call creates its own
    /// SOAP client, so no channel is kept open between calls.
    /// </summary>
    public class ApiClient
    {
        /// <summary>
        /// Backing field for Username. The setter also clears cached permission values.
        /// </summary>
        private string username;
        /// <summary>
        /// Backing field for Url. It is read directly by CreateSoapClient's proxy check and is the
        /// same value the Url property returns.
        /// </summary>
        private string url;
        /// <summary>
        /// Appended straight onto Url with no separator, so Url must already end with a path
        /// separator for the endpoint address to be correct.
        /// </summary>
        private const string apiAddress = "satuitcrm_xml_api.asmx";
        /// <summary>
        /// Fallback for BulkLimit when SystemConfiguration has no 'OutlookAddinBulkLimit' row or
        /// its value does not parse as an integer.
        /// </summary>
        private const int defaultBulkLimit = 100;
        /// <summary>
        /// Fallback for EmailTemplateDelay, used the same way as the bulk limit fallback.
        /// </summary>
        private const int defaultEmailTemplateDelay = 0;
        /// <summary>
        /// Fallback for UnassignedEmailsLimit when p_config has no row or the column is not an
        /// integer (a NULL column reads as an empty string and fails the parse).
        /// </summary>
        private const int defaultUnassignedEmailsLimit = 30;

        public string Username
        {
            get { return username; }
            // Changing the user makes the role-based flags and the two-way sync flag null ("not
            // loaded") until CheckRolesAndLimits runs again. Unlike the Url setter, this setter
            // leaves BulkLimit untouched.
            set { username = value; CanAddContact = null; CanAddActivity = null; CanAddDocument = null;
                TwoWayOutlookSynch = null;
            }
        }
        public string Password { get; set; }
        /// <summary>
        /// Changing the server clears the same values as the Username setter, plus BulkLimit,
        /// because those values came from the previous server's tables.
        /// </summary>
        public string Url { get { return url; } set { url = value; CanAddContact = null; CanAddActivity = null; CanAddDocument = null; BulkLimit = null;
                TwoWayOutlookSynch = null;
            }
        }
        /// <summary>
        /// An empty or null value makes CreateSoapClient fall back to the system default proxy. A
        /// non-empty value must parse as an absolute Uri, or the Uri constructor throws.
        /// </summary>
        public string ProxyAddress { get; set; }
        /// <summary>
        /// When true, each CreateSoapClient() call without the skip flag runs AuthenticateWithSaml
        /// before the client is returned.
        /// </summary>
        public bool UseSaml { get; set; }
        /// <summary>
        /// Nullable so that null can mean "not yet loaded". CheckRolesAndLimits sets it from role
        /// rows, and GetIsCrmUser forces it to false for unlicensed users.
        /// </summary>
        public bool? CanAddContact { get; set; }
        public bool? CanAddActivity { get; set; }
        public bool? CanAddDocument { get; set; }
        /// <summary>
        /// Maximum bulk size read from SystemConfiguration by CheckRolesAndLimits. The Url setter
        /// resets it to null.
        /// </summary>
        public int? BulkLimit { get; set; }
        /// <summary>
        /// Delay value read from SystemConfiguration. It is set only by CheckRolesAndLimits and is
        /// not reset by either setter.
        /// </summary>
        public int? EmailTemplateDelay { get; set; }
        /// <summary>
        /// Limit read from p_config.UnassignedEmailsLimit, defaulting to 30.
        /// </summary>
        public int? UnassignedEmailsLimit { get; set; }
        /// <summary>
        /// Reflects p_config.lTwoWayAct, treating NULL as false.
        /// </summary>
        public bool? TwoWayOutlookSynch { get; set; }
        /// <summary>
        /// Default privacy scope for new contacts. It is compared case-sensitively with "Team" in
        /// CheckRolesAndLimits to decide whether a team name must be looked up.
        /// </summary>
        public string ContactPrivacyScope { get; set; }
        public string ActivityPrivacyScope { get; set; }
        public string DocumentPrivacyScope { get; set; }
        /// <summary>
        /// Team used for Team-scoped records: the user's default non-private team, else their first
        /// non-private team, else "&lt;Username&gt; PRIVATE".
        /// </summary>
        public string TeamName { get; set; }

        /// <summary>
        /// Registry location handed to Settings when AuthenticateWithSaml clears a stale stored
        /// session id.
        /// </summary>
        private string addinRegistryKey = @"Software\Ixtafen Technologies\Ixtafen Outlook Add-In";

        public ApiClient()
        {
            // ServicePointManager.SecurityProtocol is process-wide, so this assignment limits
            // every later .NET HTTP connection in the process to TLS 1.2, not just this client's.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a T-SQL string literal, e.g.
        /// O'Neil becomes O''Neil. Null is returned as null, and string.Format then inserts it as
        /// an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Raises the received-message size to int.MaxValue so large DataSets are accepted, raises
        /// the name-table quota, and allows five minutes for sending. Security and proxy settings
        /// are applied later by CreateSoapClient.
        /// </summary>
        private BasicHttpBinding CreateBinding()
        {
            return new BasicHttpBinding()
            {
                ReaderQuotas =
                    {
                        MaxNameTableCharCount = int.MaxValue
                    },
                MaxReceivedMessageSize = int.MaxValue,
                SendTimeout = new TimeSpan(0,5,0),
            };
        }

        /// <summary>
        /// Default path for data calls: SAML login runs here whenever UseSaml is set.
        /// </summary>
        private IxtafenCRM_XML_APISoapClient CreateSoapClient()
        {
            return CreateSoapClient(false);
        }

        /// <summary>
        /// The login-flow methods (VerifySession, IsSamlSite and the token methods) pass true.
        /// AuthenticateWithSaml calls VerifySession, so without the skip flag that path would call
        /// back into AuthenticateWithSaml without end.
        /// </summary>
        private IxtafenCRM_XML_APISoapClient CreateSoapClient(bool skipSamlAuthentication)
        {
            var binding = CreateBinding();
            var endpoint = new EndpointAddress(Url + ApiClient.apiAddress);
            var soapClient = new IxtafenCRM_XML_APISoapClient(binding, endpoint);

            // When the user cancels or fails the login dialog, the failure is recorded globally, a
            // message box is shown, and the call aborts.
            if (UseSaml && !skipSamlAuthentication)
            {
                var samlLoginSuccessful = AuthenticateWithSaml();
                if (!samlLoginSuccessful)
                {
                    AppGlobal.SamlLoginFailed = true;
                    new MessageBoxForm
                    {
                        Message = "The Ixtafen Outlook Add-in was not able to log you in using your company's identity provider. Make sure your User Name is correct in settings. If you continue having trouble logging in, contact your system administrator for assistance."
                    }.ShowDialog();
                    // The fixed "SAML_LOGIN_FAILED" message lets callers tell a SAML failure from
                    // other exceptions. GetApplicationLoginToken throws the same marker.
                    throw new Exception("SAML_LOGIN_FAILED");
                }
                else
                    AppGlobal.SamlLoginFailed = false;
            }
            // AppGlobal.SessionId is read here, after the SAML block, so a session id just
            // obtained by the login dialog is the one sent in the cookie. Moving this line above
            // the SAML block would send the stale or empty id.
            soapClient.Endpoint.EndpointBehaviors.Add(new CustomAuthenticationBehaviour(AppGlobal.SessionId));

            // With no configured proxy, the system default proxy is asked which proxy it would use
            // for the service address.
            if (String.IsNullOrEmpty(ProxyAddress))
            {
                var IEProxy = WebRequest.DefaultWebProxy;
                var IEProxyUriTest = new Uri(url + ApiClient.apiAddress);
                var IEProxyAddress = IEProxy.GetProxy(IEProxyUriTest);

                // GetProxy returns the destination Uri itself when no proxy applies. A different
                // Uri therefore means a proxy is in use, and it is set explicitly on the binding
                // with NTLM proxy authentication.
                if (IEProxyUriTest.ToString() != IEProxyAddress.ToString())
                {
                    binding.UseDefaultWebProxy = false;
                    binding.ProxyAddress = IEProxyAddress;
                    binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.Ntlm;
                }
            }
            else
            {
                binding.UseDefaultWebProxy = false;
                binding.ProxyAddress = new Uri(ProxyAddress);
                binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.Ntlm;
            }

            // The check is case-insensitive because of ToLower. For an https Url, transport
            // security (TLS) is turned on. Otherwise the binding keeps its default mode with no
            // security, which suits plain http.
            if (Url.ToLower().StartsWith("https"))
            {
                binding.Security.Mode = BasicHttpSecurityMode.Transport;
            }

            return soapClient;
        }

        /// <summary>
        /// Checks connection settings without using this instance's state: no SAML, no session
        /// cookie, and its own binding without the large received-message size. Success means the
        /// call returned; any transport, authentication or SQL fault propagates to the caller.
        /// </summary>
        public static void TestConnection(string username, string password, string url, string proxyAddress)
        {
            var endpoint = new EndpointAddress(url + ApiClient.apiAddress);
            var binding = new BasicHttpBinding()
            {
                ReaderQuotas =
                    {
                        MaxNameTableCharCount = int.MaxValue
                    },
                SendTimeout = new TimeSpan(0,5,0)
            };

            // The same process-wide TLS 1.2 setting as the constructor, needed here because this
            // static method can run before any ApiClient is created.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            var soapClient = new IxtafenCRM_XML_APISoapClient(binding, endpoint);

            // The same proxy selection as CreateSoapClient, driven by the parameters instead of
            // the instance properties.
            if (String.IsNullOrEmpty(proxyAddress))
            {
                var IEProxy = WebRequest.DefaultWebProxy;
                var IEProxyUriTest = new Uri(url + ApiClient.apiAddress);
                var IEProxyAddress = IEProxy.GetProxy(IEProxyUriTest);

                if (IEProxyUriTest.ToString() != IEProxyAddress.ToString())
                {
                    binding.UseDefaultWebProxy = false;
                    binding.ProxyAddress = IEProxyAddress;
                    binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.Ntlm;
                }
            }
            else
            {
                binding.UseDefaultWebProxy = false; 
                binding.ProxyAddress = new Uri(proxyAddress);
                binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.Ntlm;
            }

            if (url.ToLower().StartsWith("https"))
            {
                binding.Security.Mode = BasicHttpSecurityMode.Transport;
            }

            // A one-row query on pbus forces a real authenticated round-trip. The returned DataSet
            // is discarded.
            soapClient.GetRecords(username, password, "SELECT TOP 1 ibuskey FROM pbus");
        }

        /// <summary>
        /// Checks only that the service answers at the given address and returns whether the server
        /// reports itself as a SAML site. No CRM credentials are sent; the binding uses the current
        /// Windows identity instead.
        /// </summary>
        public static bool VerifyUrl(string url, string proxyAddress)
        {
            var endpoint = new EndpointAddress(url + ApiClient.apiAddress);
            var binding = new BasicHttpBinding()
            {
                ReaderQuotas =
                    {
                        MaxNameTableCharCount = int.MaxValue
                    },
                SendTimeout = new TimeSpan(0,5,0)
            };

            var soapClient = new IxtafenCRM_XML_APISoapClient(binding, endpoint);
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

            if (String.IsNullOrEmpty(proxyAddress))
            {
                var IEProxy = WebRequest.DefaultWebProxy;
                var IEProxyUriTest = new Uri(url + ApiClient.apiAddress);
                var IEProxyAddress = IEProxy.GetProxy(IEProxyUriTest);

                if (IEProxyUriTest.ToString() != IEProxyAddress.ToString())
                {
                    binding.UseDefaultWebProxy = false;
                    binding.ProxyAddress = IEProxyAddress;
                    binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.Ntlm;
                }
            }
            else
            {
                binding.UseDefaultWebProxy = false; 
                binding.ProxyAddress = new Uri(proxyAddress);
                binding.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.Ntlm;
            }

            // For https, TLS transport security with Windows client authentication is used.
            if (url.ToLower().StartsWith("https"))
            {
                binding.Security.Mode = BasicHttpSecurityMode.Transport;
                binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Windows;
            }
            else
            {
                // For http, TransportCredentialOnly still sends Windows credentials without TLS,
                // using the logged-on user's default network credentials.
                binding.Security.Mode = BasicHttpSecurityMode.TransportCredentialOnly;
                binding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Windows;
                if (soapClient.ClientCredentials != null) soapClient.ClientCredentials.Windows.ClientCredential = CredentialCache.DefaultNetworkCredentials;
            }

            // IsSamlSite is the only operation here that needs neither CRM credentials nor a
            // session.
            return soapClient.IsSamlSite();
        }

        /// <summary>
        /// Each query makes a new client, and therefore runs a SAML check when UseSaml is set, so
        /// several GetRecords calls in one method mean several login checks.
        /// </summary>
        private DataSet GetRecords(string sql)
        {
            return CreateSoapClient().GetRecords(Username, Password, sql);
        }

        /// <summary>
        /// Returns the server's local clock, read from the database rather than from this machine.
        /// The result has DateTimeKind.Unspecified and whole-second precision.
        /// </summary>
        public DateTime? GetServerDateTime()
        {
            // Each date part is fetched as a separate integer, and the DateTime is rebuilt locally
            // from those parts.
            var dataSet = GetRecords(@"SELECT DATEPART(YYYY, GETDATE()) AS [Year],
		                            DATEPART(MM, GETDATE()) AS [Month],
		                            DATEPART(DD, GETDATE()) AS [Day],
		                            DATEPART(hh, GETDATE()) AS [Hour],
		                            DATEPART(mi, GETDATE()) AS [Minute],
		                            DATEPART(ss, GETDATE()) AS [Second]");

            // Returns null rather than throwing when the query yields no row.
            if (dataSet.Tables[0].Rows.Count == 0)
                return null;

            return new DateTime(
                Convert.ToInt32(dataSet.Tables[0].Rows[0]["Year"]),
                Convert.ToInt32(dataSet.Tables[0].Rows[0]["Month"]),
                Convert.ToInt32(dataSet.Tables[0].Rows[0]["Day"]),
                Convert.ToInt32(dataSet.Tables[0].Rows[0]["Hour"]),
                Convert.ToInt32(dataSet.Tables[0].Rows[0]["Minute"]),
                Convert.ToInt32(dataSet.Tables[0].Rows[0]["Second"]));
        }

        /// <summary>
        /// Builds "Major.Minor.Build" from the highest VersionInfo row, e.g. Major 17, Minor 4,
        /// Build 2 gives "17.4.2". At least one row must exist, because Rows[0] is read without a
        /// check.
        /// </summary>
        public string GetCrmVersion()
        {
            var dataSet = GetRecords(@"SELECT TOP 1 Major, Minor, Build from VersionInfo order by major DESC, minor DESC, build DESC");
            // Callers split this string on '.' and parse the first two parts as integers to choose
            // between API versions.
            var version = dataSet.Tables[0].Rows[0]["Major"] + "." + dataSet.Tables[0].Rows[0]["Minor"] + "." + dataSet.Tables[0].Rows[0]["Build"];
            return version;
        }

        /// <summary>
        /// Finds businesses whose name contains the text, plus businesses whose Cudf3 value exactly
        /// equals the trimmed text. Both halves apply the optional city filter and return one row
        /// per address. UNION removes duplicate rows. business must not be null, because Replace is
        /// called on it.
        /// </summary>
        public DataSet GetBusinesses(string business, string city)
        {
            string sql = string.Format(@"SELECT LTRIM(RTRIM(b.Cbusiness)) AS Cbusiness, LTRIM(RTRIM(a.Ccity)) AS Ccity,
                                        LTRIM(RTRIM(b.Crep)) AS Crep, b.ibuskey, a.iaddkey
                                        FROM pbus b JOIN paddress a ON a.ibusconkey = b.ibuskey
                                        WHERE b.ldeleted = 0 AND b.Cbusiness LIKE '%{0}%'", business.Replace("'", "''"));
            // The city filter is added to the first SELECT here and again to the second SELECT
            // below, so both halves of the UNION are narrowed by city.
            if (!String.IsNullOrEmpty(city))
                sql += string.Format(" AND a.Ccity LIKE '%{0}%'", city.Replace("'", "''"));
            sql += string.Format(@"UNION SELECT LTRIM(RTRIM(b.Cbusiness)) AS Cbusiness, LTRIM(RTRIM(a.Ccity)) AS Ccity,
                                            LTRIM(RTRIM(b.Crep)) AS Crep, b.ibuskey, a.iaddkey
                                         FROM pbus b JOIN paddress a ON a.ibusconkey = b.ibuskey
                                         JOIN vw_pclientinfo v ON v.ibuskey = b.ibuskey
                                         WHERE b.ldeleted = 0 AND LTRIM(RTRIM(v.Cudf3)) = LTRIM(RTRIM('{0}'))", business.Replace("'", "''"));
            if (!String.IsNullOrEmpty(city))
                sql += string.Format(" AND a.Ccity LIKE '%{0}%'", city.Replace("'", "''"));
            var soapClient = CreateSoapClient();
            return GetRecords(sql);
        }

        /// <summary>
        /// The same search as GetBusinesses, but each row also carries the full address fields, so
        /// a caller can copy an address without a second lookup.
        /// </summary>
        public DataSet GetBusinessesAndAddresses(string business, string city)
        {
            string sql = string.Format(@"SELECT LTRIM(RTRIM(b.Cbusiness)) AS Cbusiness, LTRIM(RTRIM(a.Ccity)) AS Ccity,
                                        LTRIM(RTRIM(b.Crep)) AS Crep, b.ibuskey, a.iaddkey, a.Ccompany, a.Caddress1,
                                        a.Caddress2, a.Caddress3, a.Cprovince, a.Czippost, a.cCountry 
                                        FROM pbus b JOIN paddress a ON a.ibusconkey = b.ibuskey
                                        WHERE b.ldeleted = 0 AND b.Cbusiness LIKE '%{0}%'", business.Replace("'", "''"));
            if (!String.IsNullOrEmpty(city))
                sql += string.Format(" AND a.Ccity LIKE '%{0}%'", city.Replace("'", "''"));
            sql += string.Format(@"UNION SELECT LTRIM(RTRIM(b.Cbusiness)) AS Cbusiness, LTRIM(RTRIM(a.Ccity)) AS Ccity,
                                            LTRIM(RTRIM(b.Crep)) AS Crep, b.ibuskey, a.iaddkey, a.Ccompany, a.Caddress1,
                                            a.Caddress2, a.Caddress3, a.Cprovince, a.Czippost, a.cCountry 
                                         FROM pbus b JOIN paddress a ON a.ibusconkey = b.ibuskey
                                         JOIN vw_pclientinfo c ON c.ibuskey = b.ibuskey 
                                         WHERE b.ldeleted = 0 AND LTRIM(RTRIM(c.Cudf3)) = LTRIM(RTRIM('{0}'))", business.Replace("'", "''"));
            if (!String.IsNullOrEmpty(city))
                sql += string.Format(" AND a.Ccity LIKE '%{0}%'", city.Replace("'", "''"));
            var soapClient = CreateSoapClient();
            return GetRecords(sql);
        }

        /// <summary>
        /// Returns all country descriptions, trimmed, in one column.
        /// </summary>
        public DataSet GetCountries()
        {
            var soapClient = CreateSoapClient();
            return GetRecords("SELECT LTRIM(RTRIM(Cdesc)) AS Cdesc FROM p_cntry");
        }

        /// <summary>
        /// Finds non-deleted contacts with a mailing address by partial name match and/or exact
        /// email match. All arguments empty yields an empty result that still has the column
        /// schema.
        /// </summary>
        public DataSet GetContacts(string firstName, string lastName, string emailAddress1, string emailAddress2, string emailAddress3)
        {
            string sql = "SELECT LTRIM(RTRIM(c.Cfirst)) + ' ' + LTRIM(RTRIM(c.Clast)) AS Name, LTRIM(RTRIM(b.Cbusiness)) AS Cbusiness, LTRIM(RTRIM(a.Ccity)) AS Ccity, c.iconkey FROM pcontact c JOIN pbus b ON b.ibuskey = c.ibuskey JOIN paddress a ON a.ibusconkey = c.iconkey WHERE c.ldeleted = 0 AND a.lmailadd = 1";
            // Name filters are ANDed, so "Ann" and "Lee" require both the first name to contain
            // Ann and the last name to contain Lee.
            if (!String.IsNullOrEmpty(firstName) || !String.IsNullOrEmpty(lastName))
            {
                sql += " AND (";
                if (!String.IsNullOrEmpty(firstName))
                    sql += string.Format(" c.Cfirst LIKE '%{0}%'", firstName.Replace("'", "''"));
                if (!String.IsNullOrEmpty(lastName))
                {
                    if (!String.IsNullOrEmpty(firstName))
                        sql += " AND ";
                    sql += string.Format(" c.Clast LIKE '%{0}%'", lastName.Replace("'", "''"));
                }

                sql += ")";
            }
            // Because AND binds tighter than OR in SQL, the email branch repeats the deleted and
            // mailing-address conditions after its OR. For example, first name Ann plus one email
            // gives "...base AND ( c.Cfirst LIKE '%Ann%') OR c.ldeleted = 0 AND a.lmailadd = 1 AND
            // (c.ccEmail = '...')", which matches either the name or the email.
            if (!String.IsNullOrEmpty(emailAddress1) || !String.IsNullOrEmpty(emailAddress2) || !String.IsNullOrEmpty(emailAddress3))
            {
                if (!String.IsNullOrEmpty(firstName) || !String.IsNullOrEmpty(lastName))
                    sql += " OR c.ldeleted = 0 AND a.lmailadd = 1 AND (";
                else
                    sql += " AND (";
                // The email values are joined with OR as exact equality tests, and empty slots are
                // skipped. The separator checks only look at earlier slots, so "OR" is never
                // placed before the first present email.
                if (!String.IsNullOrEmpty(emailAddress1))
                    sql += string.Format("c.ccEmail = '{0}'", emailAddress1.Replace("'", "''"));
                if (!String.IsNullOrEmpty(emailAddress2))
                {
                    if (!String.IsNullOrEmpty(emailAddress1))
                        sql += " OR ";
                    sql += string.Format("c.ccEmail = '{0}'", emailAddress2.Replace("'", "''"));
                }
                if (!String.IsNullOrEmpty(emailAddress3))
                {
                    if (!String.IsNullOrEmpty(emailAddress1) || !String.IsNullOrEmpty(emailAddress2))
                        sql += " OR ";
                    sql += string.Format("c.ccEmail = '{0}'", emailAddress3.Replace("'", "''"));
                }
                sql += ")";
            }

            // Without this line, no filter at all would return every contact. "1=2" makes the
            // query return no rows but keep its columns.
            if (String.IsNullOrEmpty(firstName) && String.IsNullOrEmpty(lastName) &&
                String.IsNullOrEmpty(emailAddress1) && String.IsNullOrEmpty(emailAddress2) &&
                String.IsNullOrEmpty(emailAddress3))
                sql += " AND 1=2 ";

            return GetRecords(sql);
        }

        /// <summary>
        /// Builds the contact half of Search. searchText must not be null. The text is split on
        /// single spaces, each word has its quotes doubled, and blank entries left by repeated
        /// spaces are removed.
        /// </summary>
        private string SearchContacts(string searchText)
        {
            var split = searchText.Split(' ').ToList()
                                              .ConvertAll(s => s.Replace("'", "''")); //find the spaces
            split.RemoveAll(s => s.Trim() == String.Empty); //Get rid of empty space, in case there are extras
            var sql = @"SELECT LTRIM(RTRIM(c.Cfirst)) + ' ' + LTRIM(RTRIM(c.Clast)) AS Name,
                            LTRIM(RTRIM(b.Cbusiness)) AS Cbusiness,
                            LTRIM(RTRIM(a.Ccity)) AS Ccity, LTRIM(RTRIM(c.Crep)) AS Crep, c.iconkey, c.ibuskey,
                            c.Cfirst, c.Clast
                            FROM pcontact c
                            JOIN pbus b ON b.ibuskey = c.ibuskey JOIN paddress a ON a.ibusconkey = c.iconkey
                            WHERE c.ldeleted = 0 AND b.ldeleted = 0 AND a.lmailadd = 1 ";
            // For 1 to 6 words, the query tries every split point between a first-name part and a
            // last-name part, and also matches the whole phrase in either column. For example,
            // "Mary Ann Smith" matches first name containing Mary with last name containing "Ann
            // Smith", or first name containing "Mary Ann" with last name containing Smith, or
            // either column containing "Mary Ann Smith".
            switch (split.Count)
            {
                // A single word matches either the first or the last name.
                case 1:
                    sql += string.Format(" AND (c.Cfirst LIKE '%{0}%' OR c.Clast LIKE '%{0}%') UNION ", split[0]);
                    break;
                // Two words: first name contains word 1 and last name contains word 2, or either
                // column contains both words joined with a space.
                case 2:
                    sql += string.Format(@" AND ((c.Cfirst LIKE '%{0}%' AND c.Clast LIKE '%{1}%') 
                                                OR c.Cfirst LIKE '%{2}%' OR c.Clast LIKE '%{2}%') UNION ", split[0], split[1], split[0] + ' ' + split[1]);
                    break;
                case 3:
                    sql += string.Format(@" AND ((c.Cfirst LIKE '%{0}%' AND c.Clast LIKE '%{1}%') 
                                                OR (c.Cfirst LIKE '%{2}%' AND c.Clast LIKE '%{3}%')
                                                OR c.Cfirst LIKE '%{4}%' OR c.Clast LIKE '%{4}%') UNION ", split[0], split[1] + ' ' + split[2], split[0] + ' ' + split[1], split[2], split[0] + ' ' + split[1] + ' ' + split[2]);
                    break;
                case 4:
                    sql += string.Format(@" AND ((c.Cfirst LIKE '%{0}%' AND c.Clast LIKE '%{1}%') 
                                                OR (c.Cfirst LIKE '%{2}%' AND c.Clast LIKE '%{3}%')
                                                OR (c.Cfirst LIKE '%{4}%' AND c.Clast LIKE '%{5}%')
                                                OR c.Cfirst LIKE '%{6}%' OR c.Clast LIKE '%{6}%') UNION ", split[0], split[1] + ' ' + split[2] + ' ' + split[3], split[0] + ' ' + split[1], split[2] + ' ' + split[3]
                                              , split[0] + ' ' + split[1] + ' ' + split[2], split[3], split[0] + ' ' + split[1] + ' ' + split[2] + ' ' + split[3]);
                    break;
                case 5:
                    sql += string.Format(@" AND ((c.Cfirst LIKE '%{0}%' AND c.Clast LIKE '%{1}%') 
                                                OR (c.Cfirst LIKE '%{2}%' AND c.Clast LIKE '%{3}%')
                                                OR (c.Cfirst LIKE '%{4}%' AND c.Clast LIKE '%{5}%')
                                                OR (c.Cfirst LIKE '%{6}%' AND c.Clast LIKE '%{7}%')
                                                OR c.Cfirst LIKE '%{8}%' OR c.Clast LIKE '%{8}%') UNION ", split[0], split[1] + ' ' + split[2] + ' ' + split[3] + ' ' + split[4], split[0] + ' ' + split[1], split[2] + ' ' + split[3] + ' ' + split[4]
                                              , split[0] + ' ' + split[1] + ' ' + split[2], split[3] + ' ' + split[4], split[0] + ' ' + split[1] + ' ' + split[2] + ' ' + split[3], split[4],
                                              split[0] + ' ' + split[1] + ' ' + split[2] + ' ' + split[3] + ' ' + split[4]);
                    break;
                case 6:
                    sql += string.Format(@" AND ((c.Cfirst LIKE '%{0}%' AND c.Clast LIKE '%{1}%') 
                                                OR (c.Cfirst LIKE '%{2}%' AND c.Clast LIKE '%{3}%')
                                                OR (c.Cfirst LIKE '%{4}%' AND c.Clast LIKE '%{5}%')
                                                OR (c.Cfirst LIKE '%{6}%' AND c.Clast LIKE '%{7}%')
                                                OR (c.Cfirst LIKE '%{8}%' AND c.Clast LIKE '%{9}%')
                                                OR c.Cfirst LIKE '%{10}%' OR c.Clast LIKE '%{10}%') UNION ", split[0], split[1] + ' ' + split[2] + ' ' + split[3] + ' ' + split[4] + ' ' + split[5], split[0] + ' ' + split[1], split[2] + ' ' + split[3] + ' ' + split[4] + ' ' + split[5]
                                              , split[0] + ' ' + split[1] + ' ' + split[2], split[3] + ' ' + split[4] + ' ' + split[5], split[0] + ' ' + split[1] + ' ' + split[2] + ' ' + split[3], split[4] + ' ' + split[5],
                                              split[0] + ' ' + split[1] + ' ' + split[2] + ' ' + split[3] + ' ' + split[4], split[5],
                                              split[0] + ' ' + split[1] + ' ' + split[2] + ' ' + split[3] + ' ' + split[4] + ' ' + split[5]);
                    break;
                // With zero words (empty or all-space text) or more than six, the name query is
                // dropped and only the business-based queries below run. For empty text, the
                // business test LIKE '%%' matches every non-null business name.
                default:
                    sql = string.Empty;
                    break;
            }
            // The business half matches contacts whose business name contains the whole original
            // text, or whose business's Cudf3 equals it. The text is escaped once as a whole and
            // not split.
            sql += string.Format(@"SELECT LTRIM(RTRIM(c.Cfirst)) + ' ' + LTRIM(RTRIM(c.Clast)) AS Name,
                                        LTRIM(RTRIM(b.Cbusiness)) AS Cbusiness,
                                        LTRIM(RTRIM(a.Ccity)) AS Ccity, LTRIM(RTRIM(c.Crep)) AS Crep, c.iconkey, c.ibuskey,
                                        c.Cfirst, c.Clast
                                   FROM pcontact c
                                   JOIN pbus b ON b.ibuskey = c.ibuskey JOIN paddress a ON a.ibusconkey = c.iconkey
                                   WHERE c.ldeleted = 0 AND b.ldeleted = 0 AND a.lmailadd = 1 AND b.Cbusiness LIKE '%{0}%'
                                   UNION SELECT LTRIM(RTRIM(c.Cfirst)) + ' ' + LTRIM(RTRIM(c.Clast)) AS Name,
                                        LTRIM(RTRIM(b.Cbusiness)) AS Cbusiness,
                                        LTRIM(RTRIM(a.Ccity)) AS Ccity, LTRIM(RTRIM(c.Crep)) AS Crep, c.iconkey, c.ibuskey,
                                        c.Cfirst, c.Clast
                                   FROM pcontact c
                                   JOIN pbus b ON b.ibuskey = c.ibuskey JOIN paddress a ON a.ibusconkey = c.iconkey
                                   JOIN vw_pclientinfo v ON v.ibuskey = b.ibuskey
                                   WHERE c.ldeleted = 0 AND b.ldeleted = 0 AND a.lmailadd = 1 AND LTRIM(RTRIM(v.Cudf3)) = LTRIM(RTRIM('{0}'))", searchText.Replace("'", "''"));

            // One ORDER BY at the end sorts the whole UNION by full name.
            sql += " ORDER BY LTRIM(RTRIM(c.Cfirst)) + ' ' + LTRIM(RTRIM(c.Clast))";

            return sql;
        }

        /// <summary>
        /// Builds the business half of Search. Rows have an empty Name and iconkey 0, so callers
        /// can tell a business row from a contact row. This table has no Cfirst or Clast columns.
        /// </summary>
        private string SearchBusinesses(string searchText)
        {
            var sql = string.Format(@"SELECT '' AS Name, LTRIM(RTRIM(b.Cbusiness)) AS Cbusiness, LTRIM(RTRIM(a.Ccity)) AS Ccity,
                                        LTRIM(RTRIM(b.Crep)) AS Crep, 0 AS iconkey, b.ibuskey 
                                        FROM pbus b JOIN paddress a ON a.ibusconkey =  b.ibuskey 
                                        WHERE b.ldeleted = 0 AND b.Cbusiness LIKE '%{0}%'
                                     UNION SELECT '' AS Name, LTRIM(RTRIM(b.Cbusiness)) AS Cbusiness, LTRIM(RTRIM(a.Ccity)) AS Ccity,
                                        LTRIM(RTRIM(b.Crep)) AS Crep, 0 AS iconkey, b.ibuskey 
                                        FROM pbus b JOIN paddress a ON a.ibusconkey =  b.ibuskey
                                        JOIN vw_pclientinfo c ON c.ibuskey = b.ibuskey 
                                        WHERE b.ldeleted = 0 AND LTRIM(RTRIM(c.Cudf3)) = LTRIM(RTRIM('{0}'))", searchText.Replace("'", "''"));
            return sql;
        }

        /// <summary>
        /// Sends both queries in one GetDataSet call. Tables[0] holds contacts and Tables[1] holds
        /// businesses, in array order, the same positional mapping CheckRolesAndLimits depends on.
        /// </summary>
        public DataSet Search(string searchText)
        {
            var sql = new[] { SearchContacts(searchText), SearchBusinesses(searchText) };

            return CreateSoapClient().GetDataSet(Username, Password, sql);
        }

        /// <summary>
        /// Matches message addresses to contacts by email and by phone number. The caller's
        /// allAddresses and toAddresses lists are changed in place: empty entries are removed and,
        /// when requested, the current user's address is removed from both. currentUserEmailAddress
        /// must be non-null when excludeCurrentUserWhenMatching is true.
        /// </summary>
        public DataSet MatchContacts(string fromAddress, List<string> toAddresses, List<string> allAddresses, string currentUserEmailAddress, bool excludeCurrentUserWhenMatching)
        {
            allAddresses.RemoveAll(String.IsNullOrEmpty);
            if (excludeCurrentUserWhenMatching)
            {
                toAddresses.RemoveAll(s => s.ToLower().Trim() == currentUserEmailAddress.ToLower().Trim());
                allAddresses.RemoveAll(s => s.ToLower().Trim() == currentUserEmailAddress.ToLower().Trim());
            }

            // Each address becomes a quoted SQL literal with its quotes doubled, e.g. a and b
            // become 'a','b' in the IN lists.
            List<string> allAddressesList = allAddresses.ConvertAll(e => "'" + e.Replace("'", "''") + "'");
            // The To addresses are kept as lower-case trimmed strings, only for the in-memory
            // ordering below.
            List<string> toAddressesList = toAddresses.ConvertAll(e => e.ToLower().Trim());

            var emailsCondition = $" AND c.ccEmail IN ({String.Join(",", allAddressesList.ToArray())}) ";
            // The same literals are also compared against phone numbers, so an entry in
            // allAddresses that is a phone number can match a contact through PPHONE. In that case
            // the number is returned in the ccEmail column.
            var phoneNumberCondition = $" AND pp.Cnumber IN ({String.Join(",", allAddressesList.ToArray())}) ";

            // An empty IN () list is a T-SQL syntax error, so with no addresses both halves become
            // "1=2". The round-trip still happens but returns no matches.
            if (allAddressesList.Count == 0)
            {
                emailsCondition = " AND 1=2 ";
                phoneNumberCondition = " AND 1=2 ";
            }

            var emailsSearch = $@"SELECT c.iconkey, c.ibuskey, LTRIM(RTRIM(c.ccEmail)) AS ccEmail, 
                LTRIM(RTRIM(c.CFirst)) + ' ' + LTRIM(RTRIM(c.CLast)) AS Name,
                LTRIM(RTRIM(b.Cbusiness)) AS Cbusiness, LTRIM(RTRIM(a.Ccity)) AS Ccity,
                LTRIM(RTRIM(c.Crep)) AS Crep
                FROM pcontact c JOIN pbus b ON b.ibuskey = c.ibuskey
                JOIN paddress a ON a.ibusconkey = c.iconkey
                WHERE c.ldeleted = 0 AND b.ldeleted = 0 AND a.lmailadd = 1
                AND c.ccEmail IS NOT NULL {emailsCondition}
                UNION SELECT pc.iconkey, pc.ibuskey, LTRIM(RTRIM(pp.Cnumber)) as ccEmail,
                LTRIM(RTRIM(pc.Cfirst)) + ' ' + LTRIM(RTRIM(pc.CLast)) AS Name,
                LTRIM(RTRIM(b.Cbusiness)) AS Cbusiness, LTRIM(RTRIM(a.Ccity)) AS Ccity,
                LTRIM(RTRIM(pc.Crep)) AS Crep
                FROM PPHONE pp JOIN PCONTACT pc on pc.Iconkey = pp.Ibusconkey
                JOIN pbus b ON b.ibuskey = pc.ibuskey
                JOIN paddress a ON a.ibusconkey = pc.iconkey
                WHERE pc.ldeleted = 0 AND b.ldeleted = 0 AND a.lmailadd = 1
                AND pp.Cnumber IS NOT NULL {phoneNumberCondition}";

            // Tables[0] receives the ignored-domain list and Tables[1] the candidate matches, in
            // array order.
            var searches = new[] { "SELECT Domain FROM DropboxIgnoredDomains WHERE Domain IS NOT NULL", emailsSearch };

            var result = CreateSoapClient().GetDataSet(Username, Password, searches);

            var matchedContacts = new DataTable();
            matchedContacts.Columns.Add("iconkey", typeof(int));
            matchedContacts.Columns.Add("ibuskey", typeof(int));
            matchedContacts.Columns.Add("ccEmail", typeof(string));
            matchedContacts.Columns.Add("Name", typeof(string));
            matchedContacts.Columns.Add("Cbusiness", typeof(string));
            matchedContacts.Columns.Add("Ccity", typeof(string));
            matchedContacts.Columns.Add("Crep", typeof(string));
            // Sorting on a boolean descending puts true first. Contacts whose address equals
            // fromAddress come first, then contacts in the To list, then the rest, with
            // comparisons trimmed and case-insensitive. fromAddress must be non-null when any row
            // is returned.
            foreach (var contact in result.Tables[1].AsEnumerable().OrderByDescending(x => fromAddress.ToLower().Trim() == x.Field<string>("ccEmail").ToLower().Trim()).ThenByDescending(x => toAddressesList.Contains(x.Field<string>("ccEmail").ToLower().Trim())).ToList())
            {
                // An ignored entry that starts with "@" excludes any contact whose address
                // contains it, so "@domain" drops everyone at that domain. Any other entry
                // excludes only an exact, case-insensitive address match.
                if (!result.Tables[0].AsEnumerable().ToList().Any(s => s.Field<string>("Domain").Trim().StartsWith("@") && contact["ccEmail"].ToString().ToLower().Trim().Contains(s.Field<string>("Domain").Trim().ToLower())
                || !s.Field<string>("Domain").Trim().StartsWith("@") && contact["ccEmail"].ToString().ToLower().Trim().Equals(s.Field<string>("Domain").Trim().ToLower())))
                {
                    // Accepted rows are copied into a fresh table with the same seven columns, so
                    // the result does not depend on the service's DataSet.
                    DataRow row = matchedContacts.NewRow();
                    row["iconkey"] = contact["iconkey"];
                    row["ibuskey"] = contact["ibuskey"];
                    row["ccEmail"] = contact["ccEmail"];
                    row["Name"] = contact["Name"];
                    row["Cbusiness"] = contact["Cbusiness"];
                    row["Ccity"] = contact["Ccity"];
                    row["Crep"] = contact["Crep"];
                    matchedContacts.Rows.Add(row);
                }
            }

            // The result is a new DataSet holding only the filtered, ordered matches. The
            // ignored-domain table is not included.
            return new DataSet()
            {
                Tables =
                {
                    matchedContacts
                }
            };
        }

        /// <summary>
        /// Sends culture hints with the XML so the server can read date and number text formatted
        /// on this machine. dateSeparator is the short date pattern's first character plus the date
        /// separator, e.g. en-US "M/d/yyyy" gives "M/" and de-DE "dd.MM.yyyy" gives "d.". The
        /// decimal and group separators come from the current culture's number format. The integer
        /// result is whatever the workflow operation returns.
        /// </summary>
        public int AddContact(string xmlData)
        {
            var ci = Thread.CurrentThread.CurrentCulture;
            string dateSeparator = ci.DateTimeFormat.ShortDatePattern.Substring(0, 1) + ci.DateTimeFormat.DateSeparator;
            string decimalSeparator = ci.NumberFormat.NumberDecimalSeparator;
            string groupSeparator = ci.NumberFormat.NumberGroupSeparator;

            return CreateSoapClient().AddContactWithWorkflow(Username, Password, xmlData, dateSeparator, groupSeparator, decimalSeparator);
        }

        /// <summary>
        /// Passes all address fields straight to the service, with no lookup.
        /// </summary>
        public int AddAddress(int iconkey, string owner, string company, string address1,
            string address2, string address3, string city, string province, string zip,
            string country, string addressType, bool mailingAddress)
        {
            var soapClient = CreateSoapClient();
            return soapClient.AddAddress(Username, Password, iconkey, owner, company, address1,
                                          address2, address3, city, province, zip, country, addressType, mailingAddress);
        }

        /// <summary>
        /// Copies an existing address (iaddkey) onto contact iconkey under a new company name. It
        /// sends owner "1", an empty address type, and marks the copy as the mailing address. Both
        /// service calls share one client, and the source address must exist, because Rows[0] is
        /// read directly.
        /// </summary>
        public int AddAddress(int iconkey, int iaddkey, string companyName)
        {
            var soapClient = CreateSoapClient();
            var row = soapClient.GetAddress(Username, Password, iaddkey).Tables[0].Rows[0];

            return soapClient.AddAddress(Username, Password, iconkey, "1", companyName, row["Caddress1"].ToString(),
                    row["Caddress2"].ToString(), row["Caddress3"].ToString(),
                    row["Ccity"].ToString(), row["Cprovince"].ToString(), row["Czippost"].ToString(),
                    row["cCountry"].ToString(), string.Empty, true);
        }

        /// <summary>
        /// The same culture hints as AddContact, sent with the activity XML.
        /// </summary>
        public int AddActivity(string xmlData)
        {
            var ci = Thread.CurrentThread.CurrentCulture;
            string dateSeparator = ci.DateTimeFormat.ShortDatePattern.Substring(0, 1) + ci.DateTimeFormat.DateSeparator;
            string decimalSeparator = ci.NumberFormat.NumberDecimalSeparator;
            string groupSeparator = ci.NumberFormat.NumberGroupSeparator;

            return CreateSoapClient().AddActivityWithWorkflow(Username, Password, xmlData, dateSeparator, groupSeparator, decimalSeparator);
        }

        /// <summary>
        /// The same culture hints as AddContact, sent with the document XML.
        /// </summary>
        public int AddDocument(string xmlData)
        {
            var ci = Thread.CurrentThread.CurrentCulture;
            string dateSeparator = ci.DateTimeFormat.ShortDatePattern.Substring(0, 1) + ci.DateTimeFormat.DateSeparator;
            string decimalSeparator = ci.NumberFormat.NumberDecimalSeparator;
            string groupSeparator = ci.NumberFormat.NumberGroupSeparator;

            return CreateSoapClient().AddDocumentWithWorkflow(Username, Password, xmlData, dateSeparator, groupSeparator, decimalSeparator);
        }

        /// <summary>
        /// Passes the link XML through unchanged and returns the service's boolean result.
        /// </summary>
        public bool LinkDocumentToActivity(string xmlData)
        {
            return CreateSoapClient().LinkDocumentToActivity(Username, Password, xmlData);
        }

        /// <summary>
        /// Uploads the file bytes for the document identified by idockey.
        /// </summary>
        public int AddAttachment(int idockey, string filename, byte[] data)
        {
            return CreateSoapClient().AddAttachment(Username, Password, idockey, filename, data);
        }

        /// <summary>
        /// Stores an email in the unassigned queue. The current user's address is removed in place
        /// from the caller's to, cc and bcc lists. currentUserEmailAddress and fromAddress must be
        /// non-null, because ToLower is called on both.
        /// </summary>
        public int AddUnassignedEmail(DateTime sentDate, string subject, string body, string htmlBody, List<string> toAddresses, string fromAddress, List<string> ccAddresses, List<string> bccAddresses, string doctype, string currentUserEmailAddress, string headerInfo, bool important, string direction, DateTime? utcSentDate, string cEmailId)
        {
            toAddresses.RemoveAll(s => s.ToLower().Trim() == currentUserEmailAddress.ToLower().Trim());
            ccAddresses.RemoveAll(s => s.ToLower().Trim() == currentUserEmailAddress.ToLower().Trim());
            bccAddresses.RemoveAll(s => s.ToLower().Trim() == currentUserEmailAddress.ToLower().Trim());

            // Each list is sent as quoted, quote-doubled entries joined with ';', e.g. a and b
            // become 'a';'b'. An emptied list becomes an empty string.
            List<string> toAddressesList = toAddresses.ConvertAll(e => "'" + e.Replace("'", "''") + "'");
            List<string> ccAddressesList = ccAddresses.ConvertAll(e => "'" + e.Replace("'", "''") + "'");
            List<string> bccAddressesList = bccAddresses.ConvertAll(e => "'" + e.Replace("'", "''") + "'");

            var emailFromAddress = fromAddress;
            // When the current user sent the email, an empty sender is stored instead of their own
            // address. The comparison is trimmed and case-insensitive.
            if (fromAddress.ToLower().Trim() == currentUserEmailAddress.ToLower().Trim())
            {
                emailFromAddress = string.Empty;
            }

            var soapClient = CreateSoapClient();

            // Each call makes an extra round-trip, on its own client, to read the server version
            // before choosing an operation.
            var version = GetCrmVersion();
            var majorVersion = Convert.ToInt32(version.Split('.')[0]);
            var minorVersion = Convert.ToInt32(version.Split('.')[1]);

            // Servers below 17.4 get the older operation, which has no cEmailId parameter. For
            // example, "17.3.9" uses AddUnassignedEmail, while "17.4.0" and "18.0.1" use
            // AddUnassignedEmailV2.
            if (majorVersion < 17 || (majorVersion == 17 && minorVersion < 4))
            {
                return soapClient.AddUnassignedEmail(Username, Password, sentDate, subject, body, htmlBody, String.Join(";", toAddressesList),
                    emailFromAddress, String.Join(";", ccAddressesList), String.Join(";", bccAddressesList),
                    doctype, headerInfo, important, direction, utcSentDate);
            }
            else
            {
                return soapClient.AddUnassignedEmailV2(Username, Password, sentDate, subject, body, htmlBody, String.Join(";", toAddressesList),
                    emailFromAddress, String.Join(";", ccAddressesList), String.Join(";", bccAddressesList),
                    doctype, headerInfo, important, direction, utcSentDate, cEmailId);
            }
        }

        /// <summary>
        /// On servers below 17.4 this does nothing, since the older API has no cEmailId field to
        /// update. Newer servers get the message id written onto the existing unassigned item.
        /// </summary>
        public void UpdateUnassignedEmail(int unassignedItemKey, string cEmailId)
        {
            var version = GetCrmVersion();
            var majorVersion = Convert.ToInt32(version.Split('.')[0]);
            var minorVersion = Convert.ToInt32(version.Split('.')[1]);
            if (majorVersion < 17 || (majorVersion == 17 && minorVersion < 4))
            {
                return;
            }
            else
            {
                CreateSoapClient().UpdateUnassignedEmailcEmailId(Username, Password, unassignedItemKey, cEmailId);
            }
        }

        /// <summary>
        /// Attaches a file to the unassigned email identified by iuaekey, which is the key returned
        /// by AddUnassignedEmail.
        /// </summary>
        public void AddUnassignedEmailAttachment(int iuaekey, string filename, byte[] data)
        {
            CreateSoapClient().AddUnassignedEmailAttachment(Username, Password, iuaekey, filename, data);
        }

        /// <summary>
        /// Follows the same 17.4 version rule as AddUnassignedEmail: older servers get the
        /// operation without cEmailId.
        /// </summary>
        public int AddUnassignedActivity(string activityType, DateTime startDate, DateTime endDate, string subject, string body, string recipients, string doctype, bool important, bool complete, DateTime? itemUtcStartDate, string cEmailId)
        {
            var soapClient = CreateSoapClient();
            var version = GetCrmVersion();
            var majorVersion = Convert.ToInt32(version.Split('.')[0]);
            var minorVersion = Convert.ToInt32(version.Split('.')[1]);
            if (majorVersion < 17 || (majorVersion == 17 && minorVersion < 4))
            {
                return soapClient.AddUnassignedActivity(Username, Password, activityType, startDate, endDate, subject, body, recipients, doctype, important, complete, itemUtcStartDate);
            }
            else
            {
                return soapClient.AddUnassignedActivityV2(Username, Password, activityType, startDate, endDate, subject, body, recipients, doctype, important, complete, itemUtcStartDate, cEmailId);
            }

        }

        /// <summary>
        /// Attaches a file to the item identified by the key that AddUnassignedActivity returned.
        /// </summary>
        public void AddUnassignedActivityAttachment(int unassignedActivityKey, string filename, byte[] data)
        {
            CreateSoapClient().AddUnassignedActivityAttachment(Username, Password, unassignedActivityKey, filename, data);
        }

        /// <summary>
        /// Sends the whole list in one service call as an array.
        /// </summary>
        public void AddUnassignedContacts(List<UnassignedContact> unassignedContacts)
        {
            CreateSoapClient().AddUnassignedContacts(Username, Password, unassignedContacts.ToArray());
        }

        /// <summary>
        /// The server decides whether unassigned contacts may be added for this user.
        /// </summary>
        public bool AllowAddUnassignedContacts()
        {
            return CreateSoapClient().AllowAddUnassignedContacts(Username, Password);
        }

        /// <summary>
        /// Returns the server's activity description for email exactly as stored, trimmed. The LIKE
        /// 'e%mail' pattern is wider, so only rows whose trimmed lower-case text is "email" or
        /// "e-mail" count. The first such row wins, and an empty string means none was found.
        /// </summary>
        public string GetEmailWord()
        {
            var result = GetRecords("SELECT cdesc FROM p_act WHERE cdesc LIKE 'e%mail'");
            foreach (DataRow row in result.Tables[0].Rows)
            {
                var activity = row["cdesc"].ToString().Trim().ToLower();
                if (activity == "email" || activity == "e-mail")
                {
                    return row["cdesc"].ToString().Trim();
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Tables[0] holds the ppreference MaxDocSize value in cUDF1, and Tables[1] holds the
        /// ignored file names, in array order.
        /// </summary>
        public DataSet GetAttachmentRules()
        {
            var sql = new[] { "SELECT cUDF1 FROM ppreference WHERE cPrefCode = 'MaxDocSize'", "SELECT Filename FROM DropboxIgnoredFilenames WHERE Filename IS NOT NULL" };
            return CreateSoapClient().GetDataSet(Username, Password, sql);
        }

        /// <summary>
        /// Uses the ignored-domain query that MatchContacts also runs, but as a single-table call.
        /// </summary>
        public DataSet GetIgnoredDomains()
        {
            return CreateSoapClient().GetRecords(Username, Password, "SELECT Domain FROM DropboxIgnoredDomains WHERE Domain IS NOT NULL");
        }

        /// <summary>
        /// Tables[0] holds the active document types sorted by description. Tables[1] and Tables[2]
        /// hold the English labels configured for pdoc's cdoctype and cdesc fields.
        /// </summary>
        public DataSet GetDocumentTypesAndLabels()
        {
            var sql = new[] { @"SELECT Cdesc  FROM pdoctype WHERE Active = 1 ORDER BY cdesc", @"SELECT l.Menglish 
                                                FROM plabel l 
                                                INNER JOIN pdictionary d ON d.iLblKey = l.Ilblkey
                                                WHERE d.cname = 'cdoctype' AND d.cTable = 'pdoc'",
                                     @"SELECT l.Menglish 
                                                FROM plabel l 
                                                INNER JOIN pdictionary d ON d.iLblKey = l.Ilblkey
                                                WHERE d.cname = 'cdesc' AND d.cTable = 'pdoc'" };

            return CreateSoapClient().GetDataSet(Username, Password, sql);
        }

        /// <summary>
        /// The key is concatenated into the SQL using the current culture's number format. Integral
        /// values such as 42 give "42". Only non-deleted contacts count as existing.
        /// </summary>
        public bool CheckIfContactExists(double iconkey)
        {
            var sql = "SELECT iconkey FROM pcontact WHERE ldeleted = 0 AND iconkey = " + iconkey;
            var dataSet = GetRecords(sql);
            return dataSet.Tables[0].Rows.Count > 0;
        }

        /// <summary>
        /// The same existence test on ptickler activities, also ignoring deleted rows.
        /// </summary>
        public bool CheckIfActivityExists(double icomkey)
        {
            var sql = "SELECT icomkey FROM ptickler WHERE ldeleted = 0 AND icomkey = " + icomkey;
            var dataSet = GetRecords(sql);
            return dataSet.Tables[0].Rows.Count > 0;
        }

        /// <summary>
        /// Returns an empty table when the activity is missing or deleted.
        /// </summary>
        public DataSet GetActivity(double icomkey)
        {
            var sql = "SELECT icomkey, Crep, denterdate FROM ptickler WHERE ldeleted = 0 AND icomkey = " + icomkey;
            var dataSet = GetRecords(sql);
            return dataSet;
        }

        /// <summary>
        /// Finds non-deleted activities whose cNoteUDF3 equals the subject (a null subject matches
        /// an empty or NULL value) and whose UTC start time equals the given one to the second.
        /// Without a start date it returns null, before any query is run.
        /// </summary>
        public DataSet GetActivity(string subject, DateTime? itemUtcStartDate)
        {
            if (!itemUtcStartDate.HasValue)
            {
                return null;
            }
            // Style 120 renders the stored time as "yyyy-mm-dd hh:mi:ss", dropping fractions of a
            // second. The value from this side is formatted the same way with the invariant
            // culture, so both sides compare at whole-second precision whatever the local culture.
            var sql = string.Format(@"SELECT Icomkey, Crep, denterdate 
                                    FROM ptickler 
                                    WHERE ldeleted = 0 
                                        AND ISNULL(cNoteUDF3, '') = '{0}' 
                                        AND {1}", subject == null ? "" : subject.Replace("'", "''")
                                        , itemUtcStartDate.HasValue ? "CONVERT(DATETIME, CONVERT(VARCHAR(20), dItemUtcStartDate, 120)) = '" + itemUtcStartDate.Value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'" : " dItemUtcStartDate IS NULL");

            var dataSet = GetRecords(sql);

            return dataSet;
        }

        /// <summary>
        /// Looks up activities by the message's internet id. For a null or empty id it returns a
        /// DataSet with one empty, column-less table, so callers can still read
        /// Tables[0].Rows.Count without a query.
        /// </summary>
        public DataSet GetActivity(string internetMessageId)
        {
            var dataSet = new DataSet();
            dataSet.Tables.Add(new DataTable());
            if (!String.IsNullOrEmpty(internetMessageId))
            {
                var sql = string.Format(@"SELECT Icomkey, Crep, denterdate
                                    FROM ptickler
                                    WHERE ldeleted = 0 AND {0} ", "cEmailID = '" + EscapeSql(internetMessageId) + "' ");
                dataSet = GetRecords(sql);
            }
            return dataSet;
        }

        /// <summary>
        /// Returns the contacts flagged for Outlook sync for the current user's rep. The LEFT join
        /// keeps contacts without an address, with NULL address fields, and a contact with several
        /// addresses appears once per address.
        /// </summary>
        public DataSet GetSyncContacts()
        {
            var sql = string.Format(@"SELECT a.iaddkey, c.iConkey, c.Cfirst, c.Clast, c.Ctitle, c.ccphDirect, c.ccphDirFax, c.ccphCell, b.cbphSwitch, c.ccEmail, c.dlastupd,
	                a.Caddress1, a.Caddress2, a.Caddress3, a.Ccompany, a.Ccity, a.Cprovince, a.Czippost, a.cCountry, c.dlastupd
                FROM PCONTACT c
                    INNER JOIN PBUS b ON b.ibuskey = c.ibuskey
	                LEFT OUTER JOIN PADDRESS a ON a.Ibusconkey = c.Iconkey
                    INNER JOIN OutlookSyncFlagsForContactsByRep osf ON c.Iconkey = osf.iConkey
                    INNER JOIN prep r ON r.iRepKey = osf.iRepKey
                WHERE r.Crep = '{0}'", EscapeSql(Username));
            return GetRecords(sql);
        }

        /// <summary>
        /// Returns open, non-deleted appointments owned by the current user, dated within the last
        /// 60 days by server time, whose activity name starts with "Appointment".
        /// </summary>
        public DataSet GetSyncAppointments()
        {
            var sql = string.Format(@"SELECT icomkey, ccontact, Dcomment, Ctime, Campm, Denddate, Cendtime, Cendampm, t.dlastupd, t.mcomment, b.Cbusiness, t.ccontact
                FROM PTICKLER t
                INNER JOIN PBUS b ON b.Ibuskey = t.Ibuskey
                WHERE t.ldeleted=0 AND Lclosed=0 AND Dcomment IS NOT NULL
                AND t.Crep='{0}' AND Dcomment > dateadd(day,-60,GETDATE()) AND cActivity LIKE 'Appointment%'
                ", EscapeSql(Username));

            return GetRecords(sql);
        }

        /// <summary>
        /// Uses the same filter as GetSyncAppointments but for activity names starting with "Task",
        /// and also returns cNoteUDF3.
        /// </summary>
        public DataSet GetSyncTasks()
        {
            var sql = string.Format(@"SELECT icomkey, ccontact, Dcomment, Ctime, Campm, Denddate, Cendtime, Cendampm, t.dlastupd, t.mcomment, b.Cbusiness, t.ccontact, t.cNoteUDF3
                FROM PTICKLER t
                INNER JOIN PBUS b ON b.Ibuskey = t.Ibuskey
                WHERE t.ldeleted=0 AND Lclosed=0 AND Dcomment IS NOT NULL
                AND t.Crep='{0}' AND Dcomment > dateadd(day,-60,GETDATE()) AND cActivity LIKE 'Task%'", EscapeSql(Username));

            return GetRecords(sql);
        }

        /// <summary>
        /// Reads the global two-way sync flags for contacts and activities from p_config.
        /// </summary>
        public DataSet GetGlobalSettings()
        {
            return GetRecords("SELECT lTwoWay, lTwoWayAct FROM p_config");
        }

        /// <summary>
        /// Loads every cached permission and setting in one GetDataSet call. The array is not in
        /// numeric order: tables 0-2 are the ADD_CONTACT, ADD_TASK and ADD_DOCUMENT role checks, 3
        /// is the bulk limit, 4-6 are the contact, activity and document privacy scopes, 7 is
        /// lTwoWayAct, 8 is EmailTemplateDelay and 9 is UnassignedEmailsLimit. Adding a query means
        /// updating every index below.
        /// </summary>
        public void CheckRolesAndLimits()
        {
            var sql1 = String.Format(@"SELECT crep 
                        FROM preproles JOIN prolefunctions ON prolefunctions.iuserrolekey = preproles.iuserrolekey
                        JOIN p_rolefunctions on p_rolefunctions.ifunctionkey = prolefunctions.ifunctionkey
                        WHERE p_rolefunctions.cfunctiontag = '{0}' AND crep = '{1}'", "ADD_CONTACT", EscapeSql(Username));
            var sql2 = String.Format(@"SELECT crep 
                        FROM preproles JOIN prolefunctions ON prolefunctions.iuserrolekey = preproles.iuserrolekey
                        JOIN p_rolefunctions on p_rolefunctions.ifunctionkey = prolefunctions.ifunctionkey
                        WHERE p_rolefunctions.cfunctiontag = '{0}' AND crep = '{1}'", "ADD_TASK", EscapeSql(Username));
            var sql3 = String.Format(@"SELECT crep 
                        FROM preproles JOIN prolefunctions ON prolefunctions.iuserrolekey = preproles.iuserrolekey
                        JOIN p_rolefunctions on p_rolefunctions.ifunctionkey = prolefunctions.ifunctionkey
                        WHERE p_rolefunctions.cfunctiontag = '{0}' AND crep = '{1}'", "ADD_DOCUMENT", EscapeSql(Username));
            var sql4 = String.Format(@"SELECT ISNULL(cPrivacyScope, 'GLOBAL') AS cPrivacyScope
                                            FROM pDefaultPrivacyScope
                                            WHERE cBusinessType = '{0}'", "pcontact");
            var sql5 = String.Format(@"SELECT ISNULL(cPrivacyScope, 'GLOBAL') AS cPrivacyScope
                                            FROM pDefaultPrivacyScope
                                            WHERE cBusinessType = '{0}'", "ptickler");
            var sql6 = String.Format(@"SELECT ISNULL(cPrivacyScope, 'GLOBAL') AS cPrivacyScope
                                            FROM pDefaultPrivacyScope
                                            WHERE cBusinessType = '{0}'", "pdoc");

            var sql7 = @"SELECT [Value]
                                        FROM SystemConfiguration
                                        WHERE [Name] = 'OutlookAddinBulkLimit'";

            var sql8 = @"SELECT ISNULL(lTwoWayAct, 0) AS lTwoWayAct FROM p_config";
            var sql9 = @"SELECT [Value]
                                                    FROM SystemConfiguration
                                                    WHERE [Name] = 'EmailTemplateDelay'";

			var sql10 = @"SELECT UnassignedEmailsLimit
                                                        FROM p_config";

			var sql = new[] { sql1, sql2, sql3, sql7, sql4, sql5, sql6, sql8, sql9, sql10 };
            var dataSet = CreateSoapClient().GetDataSet(Username, Password, sql);

            // A permission is granted when any of the user's roles includes the function tag.
            // ADD_TASK is the tag that controls CanAddActivity.
            CanAddContact = dataSet.Tables[0].Rows.Count > 0 ? true : false;
            CanAddActivity = dataSet.Tables[1].Rows.Count > 0 ? true : false;
            CanAddDocument = dataSet.Tables[2].Rows.Count > 0 ? true : false;

            // A missing row or a non-integer value falls back to the default, e.g. "250" gives 250
            // while "abc" or an empty value gives 100.
            if (dataSet.Tables[3].Rows.Count == 0)
                BulkLimit = defaultBulkLimit;
            else
            {
                int number;
                bool parseSucess = int.TryParse(dataSet.Tables[3].Rows[0]["Value"].ToString(), out number);
                BulkLimit = parseSucess == true ? number : defaultBulkLimit;
            }

            // Uses the same parse-or-default rule with the SystemConfiguration EmailTemplateDelay
            // value, defaulting to 0.
            if (dataSet.Tables[8].Rows.Count == 0)
                EmailTemplateDelay = defaultEmailTemplateDelay;
            else
            {
                int number;
                bool parseSucess = int.TryParse(dataSet.Tables[8].Rows[0]["Value"].ToString(), out number);
                EmailTemplateDelay = parseSucess == true ? number : defaultEmailTemplateDelay;
            }

			// Uses the same rule with p_config.UnassignedEmailsLimit, defaulting to 30.
			if (dataSet.Tables[9].Rows.Count == 0)
                UnassignedEmailsLimit = defaultUnassignedEmailsLimit;
            else
            {
                int number;
                bool parseSucess = int.TryParse(dataSet.Tables[9].Rows[0]["UnassignedEmailsLimit"].ToString(), out number);
                UnassignedEmailsLimit = parseSucess == true ? number : defaultUnassignedEmailsLimit;
            }

			// With no row the scope is "Global". With a row whose scope is NULL, the SQL ISNULL
			// yields "GLOBAL" in upper case instead. Only the exact text "Team" triggers the team
			// lookup below.
			ContactPrivacyScope = dataSet.Tables[4].Rows.Count > 0 ? dataSet.Tables[4].Rows[0]["cPrivacyScope"].ToString() : "Global";
            ActivityPrivacyScope = dataSet.Tables[5].Rows.Count > 0 ? dataSet.Tables[5].Rows[0]["cPrivacyScope"].ToString() : "Global";
            DocumentPrivacyScope = dataSet.Tables[6].Rows.Count > 0 ? dataSet.Tables[6].Rows[0]["cPrivacyScope"].ToString() : "Global";

            // A team name is needed only when at least one scope is Team. Otherwise the user's
            // private pseudo-team is used, e.g. rep "rep1" gives "rep1 PRIVATE".
            if (ContactPrivacyScope == "Team" || ActivityPrivacyScope == "Team" || DocumentPrivacyScope == "Team")
            {
                var sql11 = string.Format(@"SELECT cTeamName, lIsDefault
                                            FROM pTeamMembership
                                            WHERE cRep = '{0}' AND lIsPrivate = 0", EscapeSql(Username));
                // A separate round-trip, made only for Team scopes, reads the user's non-private
                // team memberships.
                var dataSet2 = GetRecords(sql11);
                if (dataSet2.Tables[0].Rows.Count == 0)
                    TeamName = string.Format("{0} PRIVATE", Username);
                else
                {
                    //If the user has a default team, use it, if not, use any other team
                    var userHasDefaultTeam = dataSet2.Tables[0].AsEnumerable().ToList().Any(s => s.Field<bool>("lIsDefault"));
                    // A membership flagged as default is preferred; otherwise the first returned
                    // row is used.
                    TeamName = userHasDefaultTeam ? dataSet2.Tables[0].AsEnumerable().ToList().First(s => s.Field<bool>("lIsDefault"))["cTeamName"].ToString()
                        : dataSet2.Tables[0].Rows[0]["cTeamName"].ToString();
                }
            }
            else
            {
                TeamName = string.Format("{0} PRIVATE", Username);
            }
            // ISNULL in the query turns a NULL flag into 0, which becomes false. p_config must
            // return a row, because Rows[0] is read without a check.
            TwoWayOutlookSynch = Convert.ToBoolean(dataSet.Tables[7].Rows[0]["lTwoWayAct"]);
        }

        /// <summary>
        /// Sends the activity XML to the service and returns its boolean result.
        /// </summary>
        public bool UpdateActivity(string xml)
        {
            return CreateSoapClient().UpdateActivity(Username, Password, xml);
        }
        /// <summary>
        /// An activity counts as a client issue when its iudf2 value is present and positive. A
        /// missing row or a NULL value gives false. Deleted rows are not filtered out here.
        /// </summary>
        public bool IsClientIssue(double icomkey)
        {
            var sql = "SELECT iudf2 FROM ptickler WHERE icomkey = " + icomkey;
            var result = GetRecords(sql);
            return result.Tables[0].Rows.Count > 0 && result.Tables[0].Rows[0]["iudf2"] != DBNull.Value && Convert.ToInt32(result.Tables[0].Rows[0]["iudf2"]) > 0 ? true : false;
        }

        /// <summary>
        /// Sends the client-issue XML to the service and returns its boolean result.
        /// </summary>
        public bool UpdateClientIssue(string xml)
        {
            return CreateSoapClient().UpdateClientIssue(Username, Password, xml);
        }

        /// <summary>
        /// Sends the contact XML to the service and returns its boolean result.
        /// </summary>
        public bool UpdateContact(string xml)
        {
            return CreateSoapClient().UpdateContact(Username, Password, xml);
        }

        /// <summary>
        /// Returns the job row with StartDate and EndDate also given as style 121 text ("yyyy-mm-dd
        /// hh:mi:ss.mmm"). The wall-clock values can then be read without relying on how DateTime
        /// columns are deserialized.
        /// </summary>
        public DataSet GetOutlookAddInJob(string jobGuid)
        {
            var sql = string.Format(@"SELECT CONVERT(varchar(25), StartDate, 121) AS StartDateNoTimeZone,
                                        CONVERT(varchar(25), EndDate, 121) AS EndDateNoTimeZone, * 
                                    FROM OutlookAddInJobs WHERE JobGuid = '{0}'", EscapeSql(jobGuid));
            return GetRecords(sql);
        }

        /// <summary>
        /// Fetches a stored attachment by its key through the service.
        /// </summary>
        public DataSet GetAttachment(int idocembkey)
        {
            return CreateSoapClient().GetAttachment(Username, Password, idocembkey);
        }

        /// <summary>
        /// Asks the server to create the activity records for the given email-template job.
        /// </summary>
        public void AddEmailTemplateActivity(string jobGuid)
        {
            CreateSoapClient().AddEmailTemplateActivity(Username, Password, jobGuid);
        }

        /// <summary>
        /// The iconkeys string is passed to the service exactly as given.
        /// </summary>
        public void AddEmailTemplateMailTracking(string jobGuid, string iconkeys)
        {
            CreateSoapClient().AddEmailTemplateMailTracking(Username, Password, jobGuid, iconkeys);
        }

        /// <summary>
        /// Returns the stored content of one merge document. The category and the name must both be
        /// non-null.
        /// </summary>
        public DataSet GetMergeDocument(string mergeDocCategory, string mergeDocName)
        {
            var sql = string.Format(@"SELECT doc_content 
                                    FROM pmergedocs
                                    WHERE category = '{0}' AND doc_name = '{1}'", mergeDocCategory.Replace("'", "''"), mergeDocName.Replace("'", "''"));
            return GetRecords(sql);
        }

        /// <summary>
        /// Returns every contact column plus business and mailing-address fields. The inner join on
        /// Lmailadd = 1 means a contact with no mailing address returns no row.
        /// </summary>
        public DataSet GetContactMergeFields(int iconkey)
        {
            var sql = string.Format(@"SELECT c.*, b.Cbusiness, a.ccompany, a.Caddress1, 
                                        a.Caddress2, a.Caddress3, a.Ccity, a.Cprovince, a.Czippost, a.cCountry
                                    FROM pcontact c
                                    JOIN pbus b ON b.ibuskey = c.ibuskey
                                    JOIN paddress a ON a.Ibusconkey = c.Iconkey AND a.Lmailadd = 1
                                    WHERE iconkey = {0}", iconkey);

            return GetRecords(sql);
        }

        /// <summary>
        /// Counts the unassigned emails whose trimmed Crep equals the current user, returning 0
        /// when no row comes back.
        /// </summary>
        public int GetRepUnassignedEmailsCount()
        {
            var sql = string.Format("SELECT COUNT(*) AS UnassignedEmailsCount FROM UnassignedEmails WHERE LTRIM(RTRIM(Crep)) = '{0}'", EscapeSql(Username));

            DataSet dataSet = GetRecords(sql);
            int unassignedEmailsCount = 0;
            if (dataSet.Tables[0].Rows.Count > 0)
            {
                unassignedEmailsCount = Convert.ToInt32(dataSet.Tables[0].Rows[0]["UnassignedEmailsCount"]);
            }
            return unassignedEmailsCount;
        }

        /// <summary>
        /// With an empty Username it returns true without querying. A user without a LicenseID 1
        /// row is treated as a non-CRM user: all three add permissions are forced to false and it
        /// returns false. Query failures propagate to the caller.
        /// </summary>
        public bool GetIsCrmUser()
        {
            try
            {
                if (!String.IsNullOrEmpty(Username))
                {
                    var sql = string.Format("SELECT 1 FROM LicenseUser WHERE LicenseID = 1 AND Rep ='{0}'", EscapeSql(Username));
                    var ds = GetRecords(sql);
                    if (ds.Tables[0].Rows.Count == 0)
                    {
                        CanAddContact = false;
                        CanAddActivity = false;
                        CanAddDocument = false;
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return true;
        }

        /// <summary>
        /// Reuses an existing session when the server confirms it. Otherwise it clears both the
        /// stored and the in-memory session id, so a stale id is not retried, and shows the token
        /// login dialog modally. It returns true only if the dialog left a non-empty
        /// AppGlobal.SessionId.
        /// </summary>
        public bool AuthenticateWithSaml()
        {
            if (!String.IsNullOrEmpty(AppGlobal.SessionId))
            {
                // VerifySession uses a client created with the SAML step skipped, so this check
                // does not re-enter AuthenticateWithSaml.
                if (VerifySession())
                    return true;

                var settings = new Settings(addinRegistryKey);
                settings.SaveSessionId(String.Empty);
                AppGlobal.SessionId = String.Empty;
            }

            // The dialog is expected to set AppGlobal.SessionId on success. It is disposed as soon
            // as it closes.
            using (var form = new AuthenticateWithToken(Username, Url))
            {
                form.ShowDialog();
            }

            return !String.IsNullOrEmpty(AppGlobal.SessionId);
        }

        /// <summary>
        /// Only the user name is sent. The session itself travels in the cookie added by
        /// CustomAuthenticationBehaviour.
        /// </summary>
        public bool VerifySession()
        {
            return CreateSoapClient(true).VerifySession(Username);
        }

        /// <summary>
        /// Skips SAML login, since this question has to be answered before any login happens.
        /// </summary>
        public bool IsSamlSite()
        {
            return CreateSoapClient(true).IsSamlSite();
        }

        /// <summary>
        /// A fault whose message contains "invalid request" (case-insensitive) is turned into the
        /// same SAML_LOGIN_FAILED marker and global flag used by CreateSoapClient. Any other fault
        /// is rethrown unchanged by the bare throw.
        /// </summary>
        public string GetApplicationLoginToken(string userName)
        {
            var soapClient = CreateSoapClient(true);
            try
            {
                return soapClient.GetApplicationLoginToken(userName);
            }
            catch (FaultException ex)
            {
                if (ex.Message.ToLower().Contains("invalid request"))
                {
                    AppGlobal.SamlLoginFailed = true;
                    throw new Exception("SAML_LOGIN_FAILED");
                }
                else throw;
            }
        }

        /// <summary>
        /// Checks a login token for the user with the SAML step skipped, returning the service's
        /// string result.
        /// </summary>
        public string VerifyApplicationLoginToken(string userName, string token)
        {
            return CreateSoapClient(true).VerifyApplicationLoginToken(userName, token);
        }

        /// <summary>
        /// Adds the session cookie to each outgoing request. Setting request.Properties under
        /// HttpRequestMessageProperty.Name replaces any HTTP request property already on the
        /// message, so other headers added earlier in the pipeline would be lost.
        /// </summary>
        public class CustomMessageInspector : IClientMessageInspector
        {
            private readonly string _sessionId;

            public CustomMessageInspector(string sessionId)
            {
                _sessionId = sessionId;
            }

            public object BeforeSendRequest(ref System.ServiceModel.Channels.Message request, IClientChannel channel)
            {
                var httpRequestProperty = new HttpRequestMessageProperty();
                // Sends the session id as the ASP.NET session cookie, together with a fixed second
                // cookie value, in one Cookie header.
                httpRequestProperty.Headers.Add("Cookie", "ASP.NET_SessionId=" + _sessionId + ";ASP.Net_Cookies=234243eaadfasdf");
                request.Properties[HttpRequestMessageProperty.Name] = httpRequestProperty;
                // No correlation state is needed, because AfterReceiveReply does nothing with
                // replies.
                return null;
            }
            public void AfterReceiveReply(ref System.ServiceModel.Channels.Message reply, object correlationState)
            { }
        }
        /// <summary>
        /// Endpoint behaviour whose only effect is to install CustomMessageInspector on the client.
        /// The validation, binding-parameter and dispatch hooks are intentionally empty because
        /// only the client side is used.
        /// </summary>
        public class CustomAuthenticationBehaviour : IEndpointBehavior
        {
            private readonly string _sessionId;

            /// <summary>
            /// The session id is captured when the behaviour is built in CreateSoapClient. A later
            /// change to AppGlobal.SessionId only reaches clients created afterwards.
            /// </summary>
            public CustomAuthenticationBehaviour(string sessionId)
            {
                _sessionId = sessionId;
            }

            public void Validate(ServiceEndpoint endpoint)
            { }
            public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
            { }

            public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
            { }

            public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
            {
                // Adds one inspector per client runtime, so every operation on that client carries
                // the same cookie.
                clientRuntime.MessageInspectors.Add(new CustomMessageInspector(_sessionId));
            }
        }
    }
}
