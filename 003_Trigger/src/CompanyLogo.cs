/*
 * Holds the address of a placeholder logo image for each environment. Only QA, UAT and PROD have
 * one, whereas Api.Environment also has DEV, LB and LOCAL.
 */
using System;

namespace Trigger
{
    public static class CompanyLogo
    {
        public static class Environment
        {
            public const string QA = "https://qa-storage.example/companylogo/no-logo.png";
            public const string UAT = "https://uat-storage.example/companylogo/no-logo.png";
            public const string PROD = "https://prod-storage.example/companylogo/no-logo.png";
        }
    }
}
