/*
 * Collects the endpoint strings used for server calls, covering login, assessments, sparks,
 * dashboards, surveys, the wall and work locations. Most entries are relative paths beginning with
 * /api. They carry no host, so a host has to be put in front of them before use. A few are
 * complete URLs of outside sites or help pages and carry their own host. All are compile-time
 * constants, so their values are copied into any code that reads them when that code is compiled.
 */
namespace Trigger
{
    public static class ApiConstant
    {
        public const string Login = "/api/login";
        public const string ResetPassword = "/api/resetpassword";
        public const string AssessmentEmployeeList = "/api/employee/triggeremplist";
        public const string EmployeeList = "/api/employees";
        public const string QuestionList = "/api/questionnaries";
        public const string Assessment = "/api/assessment";
        public const string ChangePassword = "/api/changepassword";
        public const string ChangeProfilePicture = "/api/changeprofile";
        public const string Dashboard = "/api/dashboard";
        public const string Logout = "/api/logout";
        public const string Notification = "/api/notification";
        public const string Department = "/api/department";
        public const string Widget = "/api/widget";
        public const string AssessmentYear = "/api/assessmentyear";
        public const string DashboardEmployeeList = "/api/dashboardemployees";
        public const string ChangeSalary = "/api/changeempsalary";
        public const string EditProfile = "/api/employee/editProfile";
        /// <summary>
        /// Unlike the /api paths, this is a full URL to a public country-data service, so it does
        /// not change with the environment.
        /// </summary>
        public const string CountryCode = "https://restcountries.com/v3.1/all";
        public const string SmsNotification = "/api/employee/allowSms";
        public const string GetSmsVerification = "/api/SmsService";
        public const string ContactSupport = "/api/ContactUs";
        /// <summary>
        /// The help and resource pages here are full URLs, not paths under the /api prefix.
        /// </summary>
        public const string KnowledgeCenterUrl = "https://knowledge-center.example/";
        public const string ResourcesInSpanishUrl = "https://knowledge.example/spanish-resources";
        public const string NewFeaturesUrl = "https://knowledge-center.example/new-features";
        public const string CheckPermission = "/api/actionPermission/checkpermission";
        /// <summary>
        /// Comment and AttachmentDelete share the /api/Assessment prefix with ScoreFeedback and the
        /// publish paths.
        /// </summary>
        public const string Comment = "/api/Assessment/Comment";
        public const string AttachmentDelete = "/api/Assessment/Attachment";
        public const string Spark = "/api/EmployeeSpark";
        public const string SparkDeleteAttachment = "/api/EmployeeSpark/Attachment";
        public const string SparkCategoryList = "/api/Questionnaries/category";
        public const string SparkClassificationList = "/api/Classification";
        public const string UnapprovedSparkList = "/api/UnApprovedSpark";
        public const string SparkApproval = "/api/SmsSparkApproval";
        public const string GetScoreList = "/api/questionnaries/ScoreRank";
        public const string ScoreFeedback = "/api/Assessment/ScoreFeedback";
        /// <summary>
        /// TeamAssessmentYear and TeamDashboard share the /api/TeamDashboard prefix, so changing
        /// that prefix means changing both.
        /// </summary>
        public const string TeamAssessmentYear = "/api/TeamDashboard/assessmentYear";
        public const string TeamDashboard = "/api/TeamDashboard";
        public const string ManagerList = "/api/Nonmanager/dashboard/managerlist";
        public const string SendActionRequest = "/api/Nonmanager/dashboard/sendactionrequest";
        public const string ActionRequestDetail = "/api/ActionRequest";
        public const string GetMyActionRequest = "/api/MyDashboard/MyRequestList";
        public const string GetCreatedActionRequest = "/api/mydashboard/CreatedRequestList";
        public const string CheckActionRequest = "/api/MyDashboard/ActionRequest";
        public const string MyDashboard = "/api/mydashboard";
        public const string AnnualReviewReport = "/api/AnnualReviewReport";
        public const string AnnualReportYear = "/api/AnnualReviewReport/ReviewYear";
        public const string SendAnnualReport = "/api/AnnualReviewReport/Email";
        public const string SendActionWiseEmail = "/api/SendActionWiseEmail";
        /// <summary>
        /// Ends with a slash, so if a caller appends a value it lands in its own path segment;
        /// dropping the slash would merge it into the last segment. GetDimensionElement and
        /// GetMyWallReact follow the same pattern.
        /// </summary>
        public const string ColumnConfigEmployeeWise = "/api/CustomColumnConfig/";
        public const string GetDimensionElement = "/api/DimensionElements/permissionwise/";
        /// <summary>
        /// GetActiveSurvey and SubmiSurvey hold the same path, so they differ only in how callers
        /// use them; editing one leaves the other unchanged.
        /// </summary>
        public const string GetActiveSurvey = "/api/Survey";
        public const string SubmiSurvey = "/api/Survey";
        /// <summary>
        /// A full lookup URL that already carries its query string, unlike the bare paths around
        /// it.
        /// </summary>
        public const string GetAppVersion = "http://itunes.apple.com/lookup?bundleId=com.trigger.transformation";
        public const string AppleStoreLink = "https://apps.apple.com/us/app/belratix/id1401786101";
        public const string OfflineSpark = "/api/OfflineSync/Spark";
        public const string OfflineAssessment = "/api/OfflineSync/Assessment";
        public const string UpdateTheme = "/api/employee/editProfile/Theme";
        public const string GetMyWallSpark = "/api/MyWall";
        public const string GetMyWallReact = "/api/MyWall/ReactType/";
        public const string MyWallComment = "/api/MyWall/Comment";
        public const string AddReact = "/api/MyWall/React";
        public const string SparkReply = "/api/EmployeeSpark/Reply";
        public const string GlobalAssessment = "/api/Survey/GlobalAssessment";
        public const string GetWorkLocation = "/api/WorkLocation";
        public const string SubmitWorkLocation = "/api/WorkLocation/TeamMemberWorkLocation";
        public const string GetTodaysTeamMember = "/api/WorkLocation/TeamMemberWorkLocation/Today";
        public const string GetTeamMemberLocationHistory = "/api/WorkLocation/TeamMemberWorkLocation/History";
        public const string GetSubmitedSurveyDetail = "/api/Survey/SubmittedSurveyAnswerDetails";
        public const string GetWorkStatusSurvey = "/api/Survey/WorkStatus";
        /// <summary>
        /// These two start with /connect rather than /api, and GetAzureADProvider starts with
        /// /External.
        /// </summary>
        public const string LogoutAuthority = "/connect/endsession";
        public const string UserInfo = "/connect/userinfo";
        public const string TipsUrl = "https://knowledge.example/app-tips";
        public const string GetMyWallNotification = "/api/MyWall/Notification";
        public const string GetDateWiseEvaluationScore = "/api/EmployeeDatewiseEvaluation"; 
        public const string GetAnnualReportsHistory = "/api/AnnualReviewReport/history";
        public const string GetSparkTeamMember = "/api/employees/reportToUser";
        public const string GetSurveyList = "/api/Survey/ActiveSurvey";
        public const string GetEmailPreview = "/api/Assessment/publish/EmailPreview";
        /// <summary>
        /// GetEmailPreview is this same path with /EmailPreview appended.
        /// </summary>
        public const string PublishAssessment = "/api/Assessment/publish";
        public const string GetDraftedEvaluation = "/api/EvaluationDraftMode";
        public const string TeamMemberFilter = "/api/TeamMemberFilter";

        public const string SendEvaluationComment = "/api/SendRemarkMail";

        public const string GetGroupSparkFilter = "/api/EmployeeSpark/SparkFilters";
        public const string GetAzureADProvider = "/External/GetProvider";

    }
}
