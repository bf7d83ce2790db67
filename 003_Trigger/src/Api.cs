/*
 * Holds one base address per deployment environment as string constants; nesting them in
 * Api.Environment keeps names such as QA and PROD apart from CompanyLogo.Environment's constants
 * of the same names.
 */
using System;

namespace Trigger
{
    public static class Api
    {
        public static class Environment
        {
            public const string PROD = "https://endpoint.example";
            public const string UAT = "https://uatend.example";
            public const string QA = "https://qaend.example";
            public const string DEV = "https://devend.example";
            public const string LB = "https://lbend.example";
            public const string LOCAL = "http://172.16.3.160:8080";
        }
    }
}
