/*
 * Formats how long ago a moment was as short text, choosing the largest fitting unit from seconds,
 * minutes, hours, days, months of thirty days and years of twelve such months. The two variants
 * differ in the clock they compare against and in how hours are shown.
 */
namespace Trigger
{
    using System;

    /// <summary>
    /// DateTimeSpan Class.
    /// </summary>
    public static class DateTimeSpan
    {
        /// <summary>
        /// Get Date Format In Utc Span.
        /// </summary>
        /// <param name="dateTime">dateTime.</param>
        /// <returns>GetDateTimeUtcSpan.</returns>
        public static string GetDateTimeUtcSpan(DateTime dateTime)
        {
            // Compares against DateTime.UtcNow, so dateTime should be in UTC; a future time gives
            // a negative count shown as seconds.
            double totalSeconds = (DateTime.UtcNow - dateTime).TotalSeconds;

            if (totalSeconds < 60)
            {
                int seconds = (int)totalSeconds;
                return seconds.ToString() + " sec ago";
            }

            // The cast truncates, so 119 seconds shows as 1 min.
            int totalMinutes = (int)(totalSeconds / 60);
            if (totalMinutes < 60)
            {
                return totalMinutes.ToString() + " min ago";
            }

            int totalHours = totalMinutes / 60;
            if (totalHours < 24)
            {
                return totalHours.ToString() + " hour ago";
            }

            // Up to 30 whole days are shown as days. For example, 45 days gives 45 / 30 = 1 month,
            // and 400 days gives 13 months, which becomes 1 year.
            int totalDay = totalHours / 24;
            if (totalDay < 30 || totalDay < 31)
            {
                return totalDay.ToString() + " day ago";
            }

            int totalMonth = totalDay / 30;
            if (totalMonth < 12)
            {
                return totalMonth.ToString() + " month ago";
            }

            return (totalMonth / 12).ToString() + " year ago";
        }

        /// <summary>
        /// Get Date Format Utc Span.
        /// </summary>
        /// <param name="dateTime">dateTime.</param>
        /// <param name="isNotification">isNotification.</param>
        /// <returns>GetDateTimeSpan.</returns>
        public static string GetDateTimeSpan(DateTime dateTime, bool isNotification)
        {
            // Uses the local clock. Below a day, isNotification true shows whole hours only;
            // otherwise 205 minutes reads "3 hrs 25 mins ago", and exactly 180 minutes reads "3
            // hour ago".
            double totalSeconds = (DateTime.Now - dateTime).TotalSeconds;
            if (totalSeconds < 60)
            {
                int seconds = (int)totalSeconds;
                return seconds.ToString() + " sec ago";
            }

            int totalMinutes = (int)(totalSeconds / 60);
            if (totalMinutes < 60)
            {
                return totalMinutes.ToString() + " min ago";
            }

            int totalHours = totalMinutes / 60;
            int remainingMinutes = totalMinutes % 60;
            if (totalHours < 24)
            {
                if (isNotification)
                {
                    return totalHours.ToString() + " hour ago";
                }

                if (remainingMinutes == 0)
                {
                    return totalHours.ToString() + " hour ago";
                }

                return totalHours.ToString() + " hrs " + remainingMinutes.ToString() + " mins ago";
            }

            int totalDay = totalHours / 24;
            if (totalDay < 30 || totalDay < 31)
            {
                return totalDay.ToString() + " day ago";
            }

            int totalMonth = totalDay / 30;
            if (totalMonth < 12)
            {
                return totalMonth.ToString() + " month ago";
            }

            return (totalMonth / 12).ToString() + " year ago";
        }
    }
}
