namespace Trigger
{
    /// <summary>
    /// Mobile push notification config for hub connection
    /// </summary>
    public static class NotificationConfig
    {
        /// <summary>
        /// Collection of android uat/production publish app listen connection string and hub name
        /// </summary>
        public static class Android
        {
            //Uat connection strings
            public const string ListenConnectionStringUAT = "Endpoint=sb://uat-notification.servicebus.example/;SharedAccessKeyName=DefaultListenSharedAccessSignature;SharedAccessKey=<UAT_LISTEN_ACCESS_KEY>";
            /// <summary>
            /// The Android UAT hub name is the same string as the iOS UAT hub path. Both platforms
            /// register with one hub per environment, so rename them together.
            /// </summary>
            public const string NotificationHubNameUAT = "TriggerUatNotification";
            //Prod connection strings
            public const string ListenConnectionStringProd = "Endpoint=sb://prod-notification.servicebus.example/;SharedAccessKeyName=DefaultListenSharedAccessSignature;SharedAccessKey=<PROD_LISTEN_ACCESS_KEY>";
            /// <summary>
            /// The production hub name matches NotificationConfig.Ios.NotificationHubPath.
            /// </summary>
            public const string NotificationHubNameProd = "Trigger";
        }

        /// <summary>
        /// Collection of ios uat/production publish app connection string and hub path
        /// </summary>
        public static class Ios
        {
            //Uat connection strings
            public const string ConnectionStringUAT = "Endpoint=sb://uat-notification.servicebus.example/;SharedAccessKeyName=IOS;SharedAccessKey=<UAT_IOS_ACCESS_KEY>";
            /// <summary>
            /// iOS connects with the "IOS" access key name, while Android uses a listen-only
            /// signature name. The two connection strings cannot be swapped.
            /// </summary>
            public const string NotificationHubPathUAT = "TriggerUatNotification";
            //Prod connection strings
            public const string ConnectionString = "Endpoint=sb://prod-notification.servicebus.example/;SharedAccessKeyName=IOS;SharedAccessKey=<PROD_IOS_ACCESS_KEY>";
            public const string NotificationHubPath = "Trigger";
        }
    }
}
