/*
 * Fills every BaseEnvironment setting with development values in its constructor, so each new
 * instance carries the same complete set.
 */
namespace Trigger
{
    public class DEVEnvironment : BaseEnvironment
    {
        public DEVEnvironment()
        {
            
            EndPointUrl = "https://api-dev.example";
            OneAuthorityUrl = "https://auth-dev.example";
            // Derived from OneAuthorityUrl, which must be assigned first; changing the base also
            // moves the token and authorize endpoints.
            OneAuthorityConnectUrl = OneAuthorityUrl + "/connect/token";
            OneAuthorityAuthorizeUrl = OneAuthorityUrl + "/connect/authorize";
            CompanyLogoUrl = "https://assets.example/companylogo/no-logo.png";
            BelratixTextLogoUrl = "https://assets.example/emailtemplatelogo/text-logo.png";
            DenoteIconUrl = "https://assets.example/emailtemplatelogo/DenoteIcon.png";
            NotSentIconUrl = "https://assets.example/emailtemplatelogo/NotSent.png";
            DeepLinkingUrl = "app-dev.example";
            NotificationHubName = "TriggerUatNotification";
            // Both connection strings use semicolon-separated Endpoint, SharedAccessKeyName and
            // SharedAccessKey pairs, differing only in key name and key.
            AndroidConnectionString = "Endpoint=sb://notificationhub.example/;SharedAccessKeyName=DefaultListenSharedAccessSignature;SharedAccessKey=<ANDROID_SHARED_ACCESS_KEY>";
            IOSConnectionString = "Endpoint=sb://notificationhub.example/;SharedAccessKeyName=IOS;SharedAccessKey=<IOS_SHARED_ACCESS_KEY>";
        }
    }
}
