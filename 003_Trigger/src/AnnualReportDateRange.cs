/*
 * Holds one report period as two date strings, a start and an end.
 */
namespace Trigger
{
    public class AnnualReportDateRange
    {
        public string FromDate { get; set; }

        public string ToDate { get; set; }
    }
}
