namespace Trigger
{
    /// <summary>
    /// Production settings. The sections above hold the per-environment alternatives.
    /// </summary>
    public static class EnvironmentConfig
    {

        #region Production
        /// <summary>
        /// The production auth authority URL
        /// </summary>
        public const string OneAuthorityUrl = "https://auth.perfapp.example";

        /// <summary>
        /// The production EndPoint URL
        /// </summary>
        public const string EndPointUrl = "https://endpoint.perfapp.example";

        /// <summary>
        /// The company no logo URL
        /// </summary>
         public const string CompanyNoLogo = "https://prod-files.perfapp.example/companylogo/no-logo.png";


        /// <summary>
        /// The text logo URL
        /// </summary>
        public const string BelratixTextLogo = "https://prod-files.perfapp.example/emailtemplatelogo/belratix-text-logo.png";

        /// <summary>
        /// The denote icon URL
        /// </summary>
        public const string DenoteIconUrl = "https://prod-files.perfapp.example/emailtemplatelogo/DenoteIcon.png";
        /// <summary>
        /// Icon link for items that were not sent.
        /// </summary>
        public const string NotSentIconUrl = "https://prod-files.perfapp.example/emailtemplatelogo/NotSent.png";

        /// <summary>
        /// Equals DeepLinking.Environment.PROD.
        /// </summary>
        public const string DeepLinkingUrl = "app.perfapp.example";

        /// <summary>
        /// The production client connect authority URL
        /// </summary>
        public const string OneAuthorityConnect = "https://auth.perfapp.example/connect/token";

        /// <summary>
        /// Sign-in authorize endpoint on the same authority as the token endpoint.
        /// </summary>
        public const string GoogleAuthoriseURL = "https://auth.perfapp.example/connect/authorize";
        public const string UrlProtocol = "https";


        #endregion


        /// <summary>
        ///  Listen connection string for the Notification Hub
        /// </summary>
        public const string ListenConnectionString
           = "Endpoint=sb://notifications.perfapp.example/;SharedAccessKeyName=DefaultListenSharedAccessSignature;SharedAccessKey=<LISTEN_ACCESS_KEY>";

        /// <summary>
        /// NotificationHubName and NotificationHubPath hold the same hub name. Keep them in step.
        /// </summary>
        public const string NotificationHubName = "Trigger";
        /// <summary>
        /// This uses the IOS access policy, while ListenConnectionString uses the listen policy.
        /// </summary>
        public const string ConnectionString = "Endpoint=sb://notifications.perfapp.example/;SharedAccessKeyName=IOS;SharedAccessKey=<IOS_ACCESS_KEY>";

        public const string NotificationHubPath = "Trigger";

        /// <summary>
        /// Redirect path for returning from sign-in. It must match the path registered for the app.
        /// </summary>
        public const string GoogleDataPath = "/oauth2redirect";
    }
}
