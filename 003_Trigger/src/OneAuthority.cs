/*
 * Supplies the base address of the identity service for five environments as string constants in a
 * nested Environment class, so callers write OneAuthority.Environment.PROD and the like.
 */
namespace Trigger
{
    /// <summary>
    /// Used for providing environment based OneAuthority URL
    /// </summary>
    public static class OneAuthority
    {
        public static class Environment
        {
            public const string PROD = "https://auth.identity.example";
            public const string UAT = "https://uatauth.identity.example";
            public const string QA = "https://qaauth.identity.example";
            public const string DEV = "https://devauth.identity.example";
            public const string LB = "https://lbauth.identity.example";
        }
    }
}
