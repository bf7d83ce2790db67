/*
 * Custom .NET date format patterns; capital MM means month, so keep the case.
 */
namespace Trigger
{
    public static class DateFormat
    {
        public const string yyyyMMdd = "yyyy-MM-dd";
        public const string MMMdyyyy = "MMM d, yyyy";
        public const string MMddyyyy = "MM/dd/yyyy";
    }
}
