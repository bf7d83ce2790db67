/*
 * Holds one web address per deployment environment for the same logo image; the addresses differ
 * only in host prefix, while the file path stays identical.
 */
namespace Trigger
{
    /// <summary>
    /// Get Belratix logo URI per environment
    /// </summary>
    public static class BelratixLogo
    {
        public static class Environment
        {
            public const string QA = "https://qa.assets.example/emailtemplatelogo/belratix-text-logo.png";
            public const string UAT = "https://uat.assets.example/emailtemplatelogo/belratix-text-logo.png";
            public const string PROD = "https://prod.assets.example/emailtemplatelogo/belratix-text-logo.png";
        }
    }
}
