/*
 * Keeps one shared set of service addresses and push-notification settings for the app. Configure
 * fills the shared instance from CurrentEnvironment's values, then lets TRIGGER_ENDPOINT_URL
 * override the service and sign-in addresses. EndPointAddress applies the same override to any
 * single address. Until Configure runs, every property on the instance is null.
 */
namespace Trigger
{
    // class EnvConfig
    public class EnvConfig
    {
        // instance of EnvConfig
        static EnvConfig _instance = null;

        // initialize
        EnvConfig()
        {

        }

        // メソッド
        // 唯一のインスタンスがあるかどうか検査し，なければ生成する．
        // また，そのインスタンスへの参照を返す．
        public static EnvConfig GetInstance()
        {
            // The instance is created on the first call, and later calls return that same object.
            if (_instance == null)
            {
                _instance = new EnvConfig();
            }
            return _instance;
        }

        public string EndPointUrl { get; set; }
        public string OneAuthorityUrl { get; set; }
        public string OneAuthorityConnectUrl { get; set; }
        public string OneAuthorityAuthorizeUrl { get; set; }
        public string CompanyLogoUrl { get; set; }
        public string BelratixTextLogoUrl { get; set; }
        public string DenoteIconUrl { get; set; }
        public string NotSentIconUrl { get; set; }
        public string DeepLinkingUrl { get; set; }
        public string NotificationHubName { get; set; }
        public string AndroidConnectionString { get; set; }
        public string IOSConnectionString { get; set; }

        /// <summary>
        /// Reads the environment again on every call, so values set by hand on the instance are
        /// overwritten.
        /// </summary>
        public static void Configure()
        {
            var config = EnvConfig.GetInstance();
            var env = CurrentEnvironment.GetCurrentEnvironment();

            config.EndPointUrl = env.EndPointUrl;
            config.OneAuthorityUrl = env.OneAuthorityUrl;
            config.OneAuthorityConnectUrl = env.OneAuthorityConnectUrl;
            config.OneAuthorityAuthorizeUrl = env.OneAuthorityAuthorizeUrl;
            config.CompanyLogoUrl = env.CompanyLogoUrl;
            config.BelratixTextLogoUrl = env.BelratixTextLogoUrl;
            config.DenoteIconUrl = env.DenoteIconUrl;
            config.NotSentIconUrl = env.NotSentIconUrl;
            config.DeepLinkingUrl = env.DeepLinkingUrl;
            config.NotificationHubName = env.NotificationHubName;
            config.AndroidConnectionString = env.AndroidConnectionString;
            config.IOSConnectionString = env.IOSConnectionString;

            // TRIGGER_ENDPOINT_URL, when set, replaces the service and sign-in base addresses.
            var endPoint = EndPointSetting();
            // An empty variable counts as unset, so the values copied above stay.
            if (!string.IsNullOrEmpty(endPoint))
            {
                // Trimming the trailing slash keeps the joined paths below from getting a double
                // slash; for example, a value ending in ":5000/" gives a token address ending in
                // ":5000/connect/token".
                config.EndPointUrl = config.OneAuthorityUrl = endPoint.TrimEnd('/');
                config.OneAuthorityConnectUrl = config.OneAuthorityUrl + "/connect/token";
                config.OneAuthorityAuthorizeUrl = config.OneAuthorityUrl + "/connect/authorize";
            }
        }

        /// <summary>
        /// An absolute address the app names, sent to TRIGGER_ENDPOINT_URL instead when that is
        /// set (scheme, host and port replaced, path and query kept); unset, the address as given.
        /// </summary>
        public static string EndPointAddress(string url)
        {
            var endPoint = EndPointSetting();
            // The address is parsed only when the variable is set, and then it must be absolute or
            // the Uri constructor throws. For example, "/v1/items?id=3" from the given address is
            // appended to the trimmed variable value.
            return string.IsNullOrEmpty(endPoint) ? url : endPoint.TrimEnd('/') + new System.Uri(url).PathAndQuery;
        }

        static string EndPointSetting()
        {
            return System.Environment.GetEnvironmentVariable("TRIGGER_ENDPOINT_URL");
        }
    }
}
