/*
 * Turns a report range choice into start and end date strings, and maps numeric statuses to
 * labels; both methods are static and keep no state.
 */
namespace Trigger
{
    using Trigger;
    using System;

    public static class AnnualReportUtility
    {
        /// <summary>
        /// Accepts "Last 12 Months", "All History" (which reads joiningDate) or a year number. Any
        /// parse failure is caught and its message is written to the console, and the returned
        /// range then keeps null dates.
        /// </summary>
        public static AnnualReportDateRange GetDateRange(string range, string joiningDate = "")
        {
            var annualReportDateRange = new AnnualReportDateRange();

            try
            {
                string dateTimeFormat = "yyyy-MM-dd";
                DateTime date = DateTime.Now;

                if (range == "Last 12 Months")
                {
                    // Eleven months back plus the current month gives twelve calendar months,
                    // running from the 1st of the month eleven months ago up to today.
                    DateTime pastDate = date.AddMonths(-11);
                    annualReportDateRange.FromDate = new DateTime(pastDate.Year, pastDate.Month, 1).ToString(dateTimeFormat);
                    annualReportDateRange.ToDate = date.ToString(dateTimeFormat);
                }
                else if (range == "All History")
                {
                    annualReportDateRange.FromDate = DateTime.Parse(joiningDate).ToString(dateTimeFormat);
                    annualReportDateRange.ToDate = date.ToString(dateTimeFormat);
                }
                else 
                {
                    int year = int.Parse(range);
                    annualReportDateRange.FromDate = new DateTime(year, 1, 1).ToString(dateTimeFormat);
                    annualReportDateRange.ToDate = new DateTime(year, 12, 31).ToString(dateTimeFormat);
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return annualReportDateRange;
        }

        public static string GetStatus(int status)
        {
            if (status == 1)
            {
                return "Download";
            }

            if (status == 2)
            {
                return "Sent";
            }

            return string.Empty;
        }
    }
}
