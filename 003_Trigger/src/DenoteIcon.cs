/*
 * Full image URLs for the icon in three environments, QA, UAT and PROD; the three differ only in
 * their host prefix.
 */
namespace Trigger
{
    public static class DenoteIcon
    {
        public static class Environment
        {
            public const string QA = "https://qa-files.perfapp.example/emailtemplatelogo/DenoteIcon.png";
            public const string UAT = "https://uat-files.perfapp.example/emailtemplatelogo/DenoteIcon.png";
            public const string PROD = "https://prod-files.perfapp.example/emailtemplatelogo/DenoteIcon.png";
        }
    }
}
