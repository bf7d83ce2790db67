namespace Trigger.Droid
{
    /// <summary>
    /// Caption endings for the selected assessment year: "Last 12 Months" reads as up to today,
    /// a year as that year.
    /// </summary>
    public static class YearSuffix
    {
        public static string GetYearToDate(string year)
        {
            return year == "Last 12 Months" ? "To Date" : "In " + year;
        }

        public static string GetYearToday(string year)
        {
            return year == "Last 12 Months" ? "Today" : "In " + year;
        }
    }
}
