namespace ZennoRel.Common
{
    /// <summary>
    /// State shared by the whole add-in for the current Outlook session.
    /// </summary>
    public static class AppGlobal
    {
        /// <summary>
        /// SAML session: "ASP.NET_SessionId;name=.AspNet.Cookies value[;name=ApplicationGatewayAffinity]".
        /// Null or empty means there is no SAML session.
        /// </summary>
        public static string SessionId { get; set; }

        /// <summary>
        /// Set when the SAML sign-in failed; start-up stops on it.
        /// </summary>
        public static bool SamlLoginFailed { get; set; }
    }
}
