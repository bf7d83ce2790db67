/*
 * Holds the endpoint, asset, deep-link and push-notification settings for one deployment
 * environment, as settable strings filled in by a subclass.
 */
namespace Trigger
{ 
    public class BaseEnvironment
    {
        public string EndPointUrl { get; set; }
        /// <summary>
        /// DEVEnvironment builds OneAuthorityConnectUrl and OneAuthorityAuthorizeUrl by appending
        /// paths to this base.
        /// </summary>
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
    }

}
