namespace Trigger
{
    using System;

    /// <summary>
    /// This class contains methods to convert one date format to another.
    /// </summary>
    public static class DateTimeFormat
    {
        /// <summary>
        /// Convert the input string into desired date format string.
        /// </summary>
        /// <param name="input">Input date string.</param>
        /// <param name="inputFormat">Incoming forma to be parsed.</param>
        /// <param name="outputFormat">Outgoing format of converted string.</param>
        /// <param name="culture">All cultures in the .NET.</param>
        /// <returns>Outgoing date string.</returns>
        public static string ConvertDateTimeFormat(string input, string inputFormat, string outputFormat, IFormatProvider culture)
        {
            // Throws FormatException if the input does not match inputFormat exactly.
            return DateTime.ParseExact(input, inputFormat, culture).ToString(outputFormat, culture);
        }

        /// <summary>
        /// The parsed value has Unspecified kind, and ToLocalTime treats that as UTC, which is why
        /// the input is read as UTC text.
        /// </summary>
        public static string ConvertDateTimeFormatFromUtc(string input, string inputFormat, string outputFormat, IFormatProvider culture)
        {
            var dateTime = DateTime.ParseExact(input, inputFormat, culture);
            return dateTime.ToLocalTime().ToString(outputFormat, culture);
        }
    }
}
