/*
 * String keys for chart data. The org and direct keys use camelCase values such as "orgMonYr",
 * while the month, year, week, today and day keys use PascalCase.
 */
namespace Trigger
{
    public static class GraphConstant
    {
        /// <summary>
        /// Org and direct keys come in parallel fours (MonYr, RptEmpCnt, AvgMonYr, RptAvgScore), so
        /// each direct value is the org value with its prefix swapped, e.g. "orgMonYr" and
        /// "directMonYr".
        /// </summary>
        public const string OrgMonYr = "orgMonYr";
        public const string OrgRptEmpCnt = "orgRptEmpCnt";
        public const string OrgAvgMonYr = "orgAvgMonYr";
        public const string OrgRptAvgScore = "orgRptAvgScore";
        public const string DirectMonYr = "directMonYr";
        public const string DirectRptEmpCnt = "directRptEmpCnt";
        public const string DirectAvgMonYr = "directAvgMonYr";
        public const string DirectRptAvgScore = "directRptAvgScore";
        /// <summary>
        /// Each period has a number key and a score key: MonthNo with MonthScore, YearNo with
        /// YearScore and WeekNo with WeekScore.
        /// </summary>
        public const string MonthNo = "MonthNo";
        public const string MonthScore = "MonthScore";
        public const string YearNo = "YearNo";
        public const string YearScore = "YearScore";
        public const string WeekNo = "WeekNo";
        public const string WeekScore = "WeekScore";
        public const string TodayDirectRptRank = "TodayDirectRptRank";
        public const string TodayDirectRptCnt = "TodayDirectRptCnt";
        public const string TodayOrgRptRank = "TodayOrgRptRank";
        public const string TodayOrgRptCnt = "TodayOrgRptCnt";
        public const string AssessmentDateTime = "AssessmentDateTime";
        public const string DayScore = "DayScore";

    }
}
