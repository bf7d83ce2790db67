namespace Trigger.Droid
{
    /// <summary>
    /// Row under a report of the reports history: who it went to and its status (see
    /// AnnualReportUtility.GetStatus).
    /// </summary>
    public class AnnualReportsHistoryChild : Java.Lang.Object
    {
        public string EmployeeName { get; set; }
        public string Remark { get; set; }
        public int Status { get; set; }
    }
}
