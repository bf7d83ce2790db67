/*
 * Lists the API version numbers as dotted major.minor strings from 1.0 up to 2.4, named after
 * their digits.
 */
namespace Trigger
{
    public static class ApiVersion
    {
        public const string One = "1.0";
        public const string Two = "2.0";
        public const string TwoOne = "2.1";
        public const string TwoTwo = "2.2";
        public const string TwoThree = "2.3";
        public const string TwoFour = "2.4";
    }
}
