/*
 * Holds fixed sign-in settings: client identifiers for several sign-in paths, a client secret, the
 * requested scope and two redirect URIs. Scope lists two space-separated values, and
 * offline_access is the standard scope that asks for a refresh token.
 */
namespace Trigger
{
    /// <summary>
    /// Used to providing 'OneAuthority' client Id, client secret, redirect Url and scope
    /// </summary>
    public static class OneAuthorityConstant
    {
        public const string ClientId = "<CLIENT_ID>";
        public const string GoogleClientId = "<GOOGLE_CLIENT_ID>";
        public const string AzureClientId = "<AZURE_CLIENT_ID>";
        public const string TriggerAzureiOSApp = "<AZURE_IOS_CLIENT_ID>";
        public const string ClientSecret = "<CLIENT_SECRET>";
        public const string Scope = "TriggerApi offline_access";
        public const string RedirectUrl = "com.trigger.transformation:/oauth2redirect";
        public const string AzureRedirectUrl = "msauth://com.trigger.transformation/2jmj7l5rSw0yVb%2FvlWAYkK%2FYBwk%3D";
    }
}
