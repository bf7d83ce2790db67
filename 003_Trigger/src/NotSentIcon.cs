namespace Trigger
{
    /// <summary>
    /// Used to get 'Not Sent' icon URI for all environments
    /// </summary>
    public static class NotSentIcon
    {
        /// <summary>
        /// Urls of 'Not Sent' icon for all environments in the application
        /// </summary>
        public static class Environment
        {
            /// <summary>
            /// One URL per environment. Only the subdomain differs, so a new environment needs a
            /// new constant here.
            /// </summary>
            public const string QA = "https://qa.assets.example/emailtemplatelogo/NotSent.png";
            public const string UAT = "https://uat.assets.example/emailtemplatelogo/NotSent.png";
            public const string PROD = "https://prod.assets.example/emailtemplatelogo/NotSent.png";
        }
    }
}
