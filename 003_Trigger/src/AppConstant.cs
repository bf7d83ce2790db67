/*
 * Shared constants: response status codes, category ids, page sizes, a remark length limit, and
 * the labels used for search and date ranges.
 */
namespace Trigger
{
   public static class AppConstant
    {
        public const int SuccessStatusCode = 200;
        public const int UnAuthorizedStatusCode = 401;
        /// <summary>
        /// Codes 402 to 404 carry the app's own meanings here, not their usual HTTP names.
        /// </summary>
        public const int UnAuthorizedAccessStatusCode = 402;
        public const int PermissionChangedStatusCode = 403;
        public const int NotPerformActionStatusCode = 404;
        public const int NoRecordStatusCode = 204;
        public const int PerformanceCategory= 1;
        public const int AttitudeCategory = 2;
        public const int MaintenanceCategory =3;
        /// <summary>
        /// Lists load 20 items per page, while comments load 3.
        /// </summary>
        public const int PageSize = 20;
        public const int CommentPageSize = 3;
        public const string DefaultSearchText = "all records";
        public const string LastTwelveMonths = "Last 12 Months";
        public const int RemarkMaxLength = 150;
        public const string AllHistory = "All History";
        public const string SelectSpecificDates = "Specific Dates";
    }
}
