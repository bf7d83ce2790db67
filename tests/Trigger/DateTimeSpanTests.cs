/*
 * Pins the relative-time labels from DateTimeSpan for UTC and local times, including whether
 * minutes follow the hours.
 */
using System;
using Trigger;
using Xunit;

namespace Tests.Trigger
{
    public class DateTimeSpanTests
    {
        /// <summary>
        /// Each case adds a leftover to whole units, so only the largest unit shows and is
        /// truncated: 95 days reads as 3 months and 800 days as 2 years.
        /// </summary>
        [Theory]
        [InlineData(20, "20 sec ago")]
        [InlineData(5 * 60 + 10, "5 min ago")]
        [InlineData(3 * 3600 + 600, "3 hour ago")]
        [InlineData(30 * 86400 + 60, "30 day ago")]
        [InlineData(95 * 86400, "3 month ago")]
        [InlineData(800 * 86400, "2 year ago")]
        public void UtcSpan(int secondsAgo, string expected)
        {
            Assert.Equal(expected, DateTimeSpan.GetDateTimeUtcSpan(DateTime.UtcNow.AddSeconds(-secondsAgo)));
        }

        [Fact]
        public void LocalSpanShowsMinutesOutsideNotifications()
        {
            var time = DateTime.Now.AddMinutes(-125);
            // 125 minutes shows hours and minutes when the flag is false, but only hours when it
            // is true.
            Assert.Equal("2 hrs 5 mins ago", DateTimeSpan.GetDateTimeSpan(time, false));
            Assert.Equal("2 hour ago", DateTimeSpan.GetDateTimeSpan(time, true));
            // Two hours plus seconds has no leftover minutes, so even with the flag false only
            // hours show.
            Assert.Equal("2 hour ago", DateTimeSpan.GetDateTimeSpan(DateTime.Now.AddMinutes(-120).AddSeconds(-10), false));
            Assert.Equal("2 day ago", DateTimeSpan.GetDateTimeSpan(DateTime.Now.AddDays(-2), false));
        }
    }
}
