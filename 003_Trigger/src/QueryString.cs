/*
 * Names the query-string keys placed in request URLs, as constants so each key is spelled in one
 * place. Each constant's value is the exact key text, which does not always match its member name
 * in case or spelling.
 */
namespace Trigger
{
    /// <summary>
    /// Collection of QueryString passed in Url of type string
    /// </summary>
    public static class QueryString
    {
        public const string CompanyId = "CompanyId";
        public const string ManagerId = "ManagerId";
        public const string DepartmentList = "DepartmentList";
        public const string PageSize = "PageSize";
        public const string PageNumber = "PageNumber";
        public const string DimensionId = "DimensionId";
        public const string DimensionElementId = "DimensionElementId";
        public const string SearchString = "SearchString";
        public const string TeamMemberStatus = "TeamMemberStatus";
        public const string ManagerAction = "ManagerAction";
        public const string ScoreSummary = "ScoreSummary";
        public const string Trending = "trending";
        public const string Empid = "Empid";
        public const string SpardById = "SpardById";
        public const string DashboardId = "DashboardId";
        public const string SparkListBy = "SparkListBy";
        /// <summary>
        /// The value is spelled differently from the member name; the value is what reaches the
        /// URL, so it must stay as written.
        /// </summary>
        public const string LastNotificationTime = "lastNoficationTime";
        public const string FromDate = "fromdate";
        public const string ToDate = "toDate";
        /// <summary>
        /// DateDashboardId and DashboardId hold the same word in different case, as do EmpId and
        /// Empid, and PageNumber1 and PageNumber; each pair yields two distinct key strings.
        /// </summary>
        public const string DateDashboardId = "dashboardId";
        public const string EmpId = "EmpId";
        public const string UserId = "UserId";
        public const string PageNumber1 = "pageNumber";
        public const string RowsOfPage = "rowsOfPage";
        public const string DimensionValues = "dimensionValues";
        public const string UserName = "userName";
    }
}
