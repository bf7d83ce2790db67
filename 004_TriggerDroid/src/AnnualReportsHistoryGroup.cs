using System;

namespace Trigger.Droid
{
    /// <summary>
    /// Header row of the reports history: one report sent on one date.
    /// </summary>
    public class AnnualReportsHistoryGroup : Java.Lang.Object
    {
        public string ReportTitle { get; set; }
        public DateTime CreatedDateTime { get; set; }
    }
}
