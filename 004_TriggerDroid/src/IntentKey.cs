/*
 * Shared string constants naming the extras passed between screens, so the sender and the receiver
 * look up the same key. Every value here is distinct. Lookups match the exact, case-sensitive
 * string, so giving two constants one value would make their extras overwrite each other.
 */
namespace Trigger.Droid
{
    public static class IntentKey
    {
        /// <summary>
        /// The stored key is "isFromScore", not the constant's full name, so code that reads or
        /// writes this extra must use the constant or a literal matching that string exactly.
        /// </summary>
        public const string IsFromScoreOrEmpList = "isFromScore";
        public const string IsFromNotification = "isFromNotification";
        public const string IsFromDeepLinking = "isFromDeepLinking";
        public const string IsFromMyRequest = "isFromMyRequest";
        public const string IsFromMyDashboard = "isFromMyDashboard";
        public const string EmployeeFirstName = "employeeFirstName";
        public const string EmployeeLastName = "employeeLastName";
        public const string DepartmentId = "departmentId";
        public const string EmpRelation = "empRelation";
        public const string UnapprovedCount = "unapprovedCount";
        public const string TeamType = "teamType";
        public const string SendSpark = "sendSpark";
        public const string ProtectionLevel = "protectionLevel";
        public const string NotificationType = "notificationType";
        public const string EmpId = "empId";
        public const string RequestActionId = "requestRctionId";
        public const string RequestId = "requestId";
        public const string ManagerId = "managerId";
        /// <summary>
        /// From here on most values begin with a capital letter, unlike the camel-case keys above,
        /// so any hand-typed key must copy the exact case.
        /// </summary>
        public const string IsViewContextual = "IsViewContextual";
        public const string IsScoreReport = "IsScoreReport";
        public const string IsViewSummary = "IsViewSummary";
        public const string SparkToFname = "sparktofmane";
        public const string SparkToLname = "sparktolmane";
        public const string IsFromProfile = "IsFromProfile";
        public const string IsThemeChange = "IsThemeChange";
        public const string SparkId = "SparkId";
        public const string ParentCommentCount = "ParentCommentCount";
        public const string DashboardId = "DashboardId";
        public const string SurveyId = "SurveyId";
        public const string IsNotification = "IsNotification";
        public const string JoiningDate = "JoiningDate";
        public const string SignatureFilePath = "SignatureFilePath";
        public const string IsFromSurveyList = "IsFromSurveyList";
        /// <summary>
        /// Differs from SparkId only by the trailing s, so the two keys are easy to mix up.
        /// </summary>
        public const string SparkIds = "SparkIds";
        public const string Email = "Email";
        public const string IsDraft = "IsDraft";
        public const string FilterId = "FilterId";
    }
}
