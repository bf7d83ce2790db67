/*
 * Reply shapes read back from the API. Every class except ModelCommonResponse and DashBoardData is
 * the same envelope of message, status and data. Only the type under "data" changes: a list, a
 * single object or, in one case, a plain int. MobileServiceClientHelper returns the body whatever
 * the HTTP status, so a failed call arrives as text like any other. After Newtonsoft reads it, any
 * key the reply lacks keeps its C# default, so data ends up null or 0 instead of raising an error.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Trigger
{
    /// <summary>
    /// Reply of the calls that carry no data; only status and message are read.
    /// </summary>
    public class ModelCommonResponse
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        /// <summary>
        /// Every envelope here reads status as an int. A reply without the key leaves 0, and a JSON
        /// null under it makes Newtonsoft throw, since int cannot hold null.
        /// </summary>
        [JsonProperty("status")]
        public int Status { get; set; }
    }

    public class ModelEvaluatioEmployeesResponse
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        /// <summary>
        /// Deserialization matches the "data" key, not the C# name EmployeeData. Renaming the
        /// property leaves the wire format unchanged, while changing the key string does not.
        /// </summary>
        [JsonProperty("data")]
        public List<EvaluationEmployeeData> EmployeeData { get; set; }
    }

    /// <summary>
    /// Callers use only the first entry of the list.
    /// </summary>
    public class ModelDashboardResponse
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        /// <summary>
        /// A reply without "data" leaves this list null rather than empty, and an empty array gives
        /// a list with no first entry at all.
        /// </summary>
        [JsonProperty("data")]
        public List<DashBoardData> DashboardData { get; set; }
    }

    /// <summary>
    /// One team member's dashboard. The same keys as MyDashBoardData, with several graph categories.
    /// </summary>
    public class DashBoardData
    {
        /// <summary>
        /// Ranks and the last assessed date stay as the strings the server sent, and nothing here
        /// parses them. The two rating counts are ints and read 0 when absent.
        /// </summary>
        [JsonProperty("lastScoreRank")]
        public string LastScoreRank { get; set; }

        [JsonProperty("lastAssessedDate")]
        public string LastAssessedDate { get; set; }

        [JsonProperty("noOfRatings")]
        public int NoOfRatings { get; set; }

        /// <summary>
        /// lyrNoOfRatings and lyrAvgScoreRank each sit beside a field of the same stem, noOfRatings
        /// and currentYrAvgScoreRank, and share its type.
        /// </summary>
        [JsonProperty("lyrNoOfRatings")]
        public int LyrNoOfRatings { get; set; }

        [JsonProperty("currentYrAvgScoreRank")]
        public string CurrentYrAvgScoreRank { get; set; }

        [JsonProperty("lyrAvgScoreRank")]
        public string LyrAvgScoreRank { get; set; }

        [JsonProperty("lastGeneralScoreRank")]
        public string LastGeneralScoreRank { get; set; }

        [JsonProperty("lastScoreSummary")]
        public string LastScoreSummary { get; set; }

        [JsonProperty("lastManagerAction")]
        public string LastManagerAction { get; set; }

        [JsonProperty("lastScoreRemarks")]
        public string LastScoreRemarks { get; set; }

        [JsonProperty("managerBOTSuggestion")]
        public string ManagerBOTSuggestion { get; set; }

        /// <summary>
        /// The three nested lists map straight onto Remark, GraphCategory and
        /// EvaluationStatusWidgetModel items; each stays null when its key is absent from the
        /// reply.
        /// </summary>
        [JsonProperty("remarks")]
        public List<Remark> Remarks { get; set; }

        [JsonProperty("graphCategories")]
        public List<GraphCategory> GraphCategories { get; set; }

        /// <summary>
        /// The C# name is singular while the value is a list; only the plural key
        /// "evaluationStatusWidgetModels" has to match the reply.
        /// </summary>
        [JsonProperty("evaluationStatusWidgetModels")]
        public List<EvaluationStatusWidgetModel> EvaluationStatusWidgetModel { get; set; }
    }

    public class ModelMyDashboardResponse
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        /// <summary>
        /// Here "data" is a single object even though its type name ends in List, so a JSON array
        /// under this key would make Newtonsoft throw instead of filling the property.
        /// </summary>
        [JsonProperty("data")]
        public MyDashboardDataList MyDashboardData { get; set; }
    }

    public class ModelWidgetResponse
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        /// <summary>
        /// This is the same widget item type that DashBoardData nests, returned as a bare list
        /// under "data".
        /// </summary>
        [JsonProperty("data")]
        public List<EvaluationStatusWidgetModel> WidgetData { get; set; }
    }

    public class ModelChangeProfilePictureResponse
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        [JsonProperty("data")]
        public ModelChangeProfilePictureData ChangeProfilePictureData { get; set; }
    }

    /// <summary>
    /// Reply of both reading and updating the profile; data is the profile as stored.
    /// </summary>
    public class ModelGetProfileResponse
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        [JsonProperty("data")]
        public ProfileData ProfileData { get; set; }
    }

    /// <summary>
    /// Reply of editing a comment and of removing its attachment; data is the remark as stored.
    /// </summary>
    public class ModelDeleteAttachmentResponse
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        /// <summary>
        /// Remark is the same item type DashBoardData lists under "remarks", so a remark from
        /// either reply has one shape.
        /// </summary>
        [JsonProperty("data")]
        public Remark Remark { get; set; }
    }

    /// <summary>
    /// Reply of adding, editing and removing the attachment of a spark; data is the spark as stored, with its email content.
    /// </summary>
    public class SparkDeleteAttachmentResponseModel
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        /// <summary>
        /// SparkData is also the SQLite row of table SparkDetail, so this value can be inserted as
        /// it is. Its receivers and replies lists carry [Ignore] and are not kept in that row.
        /// </summary>
        [JsonProperty("data")]
        public SparkData SparkData { get; set; }
    }

    /// <summary>
    /// This envelope and the list envelopes after it differ only in the item type under "data". An
    /// empty array gives an empty list, and a missing key gives null.
    /// </summary>
    public class SparkCategoryListResponseModel
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        [JsonProperty("data")]
        public List<SparkCategoryData> SparkCategoryDataList { get; set; }
    }

    public class SparkClassificationListResponseModel
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        [JsonProperty("data")]
        public List<SparkClassificationData> SparkClassificationDataList { get; set; }
    }

    public class UnapprovedSparkListResponseModel
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        /// <summary>
        /// Unapproved sparks use their own item type, UnapprovedSparkData, not SparkData, so they
        /// do not map onto table SparkDetail.
        /// </summary>
        [JsonProperty("data")]
        public List<UnapprovedSparkData> UnapprovedSparkDataList { get; set; }
    }

    public class ScoreListResponseModel
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        [JsonProperty("data")]
        public List<ScoreData> ScoreDataList { get; set; }
    }

    public class TeamAssessmentYearResponseModel
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        [JsonProperty("data")]
        public List<TeamAssessmentYear> TeamAssessmentYearList { get; set; }
    }

    public class TeamListResponseModel
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        [JsonProperty("data")]
        public List<TeamData> TeamDataList { get; set; }
    }

    public class TeamDashboardResponseModel
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        /// <summary>
        /// This is one object, unlike TeamListResponseModel above, whose data is a list of
        /// TeamData.
        /// </summary>
        [JsonProperty("data")]
        public TeamDashboardData TeamDashboardData { get; set; }
    }

    public class ManagerListResponseModel
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        [JsonProperty("data")]
        public List<ManagerData> ManagerDataList { get; set; }
    }

    public class ActionRequestDetailReponseModel
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        /// <summary>
        /// This is a single detail object, so a reply carrying an array here would not deserialize.
        /// </summary>
        [JsonProperty("data")]
        public ActionRequestDetail ActionRequestDetail { get; set; }
    }

    public class ModelAnnualReportDataResponse
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        [JsonProperty("data")]
        public AnnualReportData AnnualReportData { get; set; }
    }

    public class ModelAnnualReviewYearResponse
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        /// <summary>
        /// This is the same envelope as TeamAssessmentYearResponseModel but with YearData items, so
        /// the two year lists are not interchangeable.
        /// </summary>
        [JsonProperty("data")]
        public List<YearData> YearDataList { get; set; }
    }

    public class SendAnnualReportResponse
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        /// <summary>
        /// Data is EmailData, not AnnualReportData, so this reply does not carry the report itself.
        /// </summary>
        [JsonProperty("data")]
        public EmailData EmailData { get; set; }
    }

    public class ColumnConfigResponseModel
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        [JsonProperty("data")]
        public List<ConfigColumnData> ConfigColumnDataList { get; set; }
    }

    public class DimensionElementReponseModel
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        /// <summary>
        /// The C# name DimensionDatas is kept as it stands; only the "data" key is matched on
        /// reading.
        /// </summary>
        [JsonProperty("data")]
        public List<DimensionData> DimensionDatas { get; set; }
    }

    public class MyRequestResponseModel
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        [JsonProperty("data")]
        public List<MyRequestData> MyRequestDataList { get; set; }
    }

    public class CreatedRequestResponseModel
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        /// <summary>
        /// Created requests use CreateRequestData items while MyRequestResponseModel uses
        /// MyRequestData, so the two lists are read into different types.
        /// </summary>
        [JsonProperty("data")]
        public List<CreateRequestData> CreateRequestDataList { get; set; }
    }

    /// <summary>
    /// Data is null when there is no survey to show.
    /// </summary>
    public class SurveyResponseModel
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        [JsonProperty("data")]
        public SurveyData SurveyData { get; set; }
    }

    public class SurveyListResponseModel
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        [JsonProperty("data")]
        public List<SurveyListData> SurveyListData { get; set; }
    }

    public class OfflineSparkResponseModel
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        /// <summary>
        /// This is the same SparkData payload as SparkDeleteAttachmentResponseModel, so the spark
        /// this reply returns fits the SparkDetail table unchanged.
        /// </summary>
        [JsonProperty("data")]
        public SparkData SparkData { get; set; }
    }

    public class OfflineAssessmentResponse
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        /// <summary>
        /// This is a single OfflineAssessmentData object rather than a list, unlike most envelopes
        /// here.
        /// </summary>
        [JsonProperty("data")]
        public OfflineAssessmentData OfflineAssessmentData { get; set; }
    }

    public class AllReactResponseModel
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        [JsonProperty("data")]
        public List<LstReactModel> ReactModels { get; set; }
    }

    public class MyWallCommentResponseModel
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        /// <summary>
        /// Listing wall comments returns many MyWallcommentData items; MyWallAddCommentResponse
        /// below returns one of the same type.
        /// </summary>
        [JsonProperty("data")]
        public List<MyWallcommentData> MyWallcommentData { get; set; }
    }

    public class MyWallAddCommentResponse
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        [JsonProperty("data")]
        public MyWallcommentData AddCommentData { get; set; }
    }

    /// <summary>
    /// Data is the number of new wall notifications, not a list.
    /// </summary>
    public class MyWallNotificationResponseModel
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        /// <summary>
        /// This is read straight into an int, so a value of 3 gives 3. A missing key gives 0, which
        /// looks the same as no new notifications, and a JSON null makes Newtonsoft throw.
        /// </summary>
        [JsonProperty("data")]
        public int NotificationCount { get; set; }
    }

    public class SparkListResponseModel
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        /// <summary>
        /// Each item is the same SparkData that table SparkDetail stores. A listed spark therefore
        /// carries its receivers and replies here, but a stored row does not.
        /// </summary>
        [JsonProperty("data")]
        public List<SparkData> SparkDataList { get; set; }
    }

    public class AddSparkReplyResponseModel
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        /// <summary>
        /// This is a single reply item, not the full list of replies that SparkData.SparkReplys
        /// holds.
        /// </summary>
        [JsonProperty("data")]
        public SparkReplyData SparkReplyData { get; set; }
    }

    public class SparkReceiverResponseModel
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        /// <summary>
        /// Receivers come as SparkReceiver items, while SparkData's own receivers list uses
        /// EmployeeSparkDetail, so the two shapes differ.
        /// </summary>
        [JsonProperty("data")]
        public List<SparkReceiver> SparkReceiverList { get; set; }
    }

    public class DateWiseEvaluationScoreResponseModel
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        /// <summary>
        /// Scores come as a list of DateWiseEvaluationScore items in the order the server sends
        /// them; nothing here sorts them.
        /// </summary>
        [JsonProperty("data")]
        public List<DateWiseEvaluationScore> DateWiseEvaluationScoreData { get; set; }
    }

    public class AnnualReportsHistoryResponseModel
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        [JsonProperty("data")]
        public List<AnnualReportsHistory> AnnualReportsHistoryList { get; set; }
    }

    public class SparkTeamMemberResponseModel
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        /// <summary>
        /// Items are SparkTeamMember, a separate type from the TeamData that TeamListResponseModel
        /// uses.
        /// </summary>
        [JsonProperty("data")]
        public List<SparkTeamMember> SparkTeamMemberData { get; set; }
    }

    /// <summary>
    /// Each drafted evaluation has the shape it is published with.
    /// </summary>
    public class GetDraftedEvaluationResponseModel
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        /// <summary>
        /// Keys a draft lacks keep their C# defaults after reading, such as 0 or null.
        /// </summary>
        [JsonProperty("data")]
        public List<PublishAssessmentRequestModel> DraftedEvaluationList { get; set; }
    }

    public class TeamMemberFilterResponseModel
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        [JsonProperty("data")]
        public FilterData FilterData { get; set; }
    }

    public class GroupSparkFilterDataResponseModel
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        /// <summary>
        /// As with TeamMemberFilterResponseModel, "data" is a single object, here
        /// GroupSparkFilterDataResponse, despite that type's Response suffix.
        /// </summary>
        [JsonProperty("data")]
        public GroupSparkFilterDataResponse GroupSparkFilterDataResponse { get; set; }
    }
}
