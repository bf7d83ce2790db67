/*
 * Host names for deep links, one per environment (PROD, UAT, QA, DEV); the values are bare hosts
 * with no scheme or path.
 */
namespace Trigger
{
    public static class DeepLinking
    {
        public static class Environment
        {
            public const string PROD = "app.perfapp.example";
            public const string UAT = "uatapp.perfapp.example";
            public const string QA = "qaapp.perfapp.example";
            public const string DEV = "devapp.perfapp.example";
        }
    }
}
