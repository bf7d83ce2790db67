/*
 * Declares the data shapes the app exchanges with a server as JSON, and keeps some of them in a
 * local SQLite database through sqlite-net attributes. Classes marked [Table] map to local tables.
 * On each property, [Column] sets the stored column name and [JsonProperty] sets the JSON key, so
 * one object can be read from a response and written straight to a table. Properties with a
 * [Column] but no [JsonProperty] still go through Json.NET under their own property names. Every
 * member is an auto-property with no logic, and FilterData is the only class that nests the
 * others.
 */
using System;
using System.Collections.Generic;
using SQLite;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Trigger
{
    /// <summary>
    /// One row per employee in the evaluation list, stored in the EvaluationEmployeeListDetail
    /// table. Dates are kept as strings, so neither Json.NET nor SQLite converts them, and any
    /// comparison or arithmetic on them has to parse the text first.
    /// </summary>
    [Table("EvaluationEmployeeListDetail")]
    public class EvaluationEmployeeData
    {
        /// <summary>
        /// EmpId is the table's primary key, so SQLite rejects a plain insert of a second row with
        /// the same EmpId. Refreshing an employee already stored needs an update or an
        /// insert-or-replace.
        /// </summary>
        [PrimaryKey, Column("EmpId"), JsonProperty(PropertyName = "empId")]
        public int EmpId { get; set; }
        [Column("FirstName"), JsonProperty(PropertyName = "firstName")]
        public string FirstName { get; set; }
        [Column("MiddleName"), JsonProperty(PropertyName = "middleName")]
        public string MiddleName { get; set; }
        [Column("LastName"), JsonProperty(PropertyName = "lastName")]
        public string LastName { get; set; }
        [Column("JobTitle"), JsonProperty(PropertyName = "jobTitle")]
        public string JobTitle { get; set; }                
        [Column("ImagePath"), JsonProperty(PropertyName = "empImgPath")]
        public string EmpImgPath { get; set; }                
        [Column("LastAssessedDate"), JsonProperty(PropertyName = "lastAssessedDate")]
        public string LastAssessedDate { get; set; }                
        [Column("ManagerLastAssessedDate"), JsonProperty(PropertyName = "managerLastAssessedDate")]
        public string ManagerLastAssessedDate { get; set; }        
        [Column("AvgTriggerScore"), JsonProperty(PropertyName = "avgTriggerScore")]
        public int AvgTriggerScore { get; set; }
        [Column("AvgScoreRank"), JsonProperty(PropertyName = "avgScoreRank")]
        public string AvgScoreRank { get; set; }
        [Column("LastScoreRank"), JsonProperty(PropertyName = "lastScoreRank")]
        public string LastScoreRank { get; set; }
        [Column("RatingCompleted"), JsonProperty(PropertyName = "ratingCompleted")]
        public string RatingCompleted { get; set; }
        
        [Column("DepartmentId"), JsonProperty(PropertyName = "departmentId")]
        public int DepartmentId { get; set; }

        [Column("TotalRowCount"), JsonProperty(PropertyName = "totalRowCount")]
        public int TotalRowCount { get; set; }

        [Column("CurrentSalary"), JsonProperty(PropertyName = "currentSalary")]
        public decimal CurrentSalary { get; set; }

        /// <summary>
        /// The JSON key is all lower case ("companyid") while the column is "CompanyId". Json.NET
        /// writes the exact key given here when serializing, so the casing seen by the server
        /// follows this attribute. SparkTeamMember uses the same key.
        /// </summary>
        [Column("CompanyId"), JsonProperty(PropertyName = "companyid")]
        public int CompanyId { get; set; }

        [Column("EmpStatus"), JsonProperty(PropertyName = "empStatus")]
        public bool EmpStatus { get; set; }

        [Column("RoleId"), JsonProperty(PropertyName = "roleId")]
        public int RoleId { get; set; }

        [Column("EmployeeRelation"), JsonProperty(PropertyName = "empRelation")]
        public int EmpRelation { get; set; }

        [Column("TeamType"), JsonProperty(PropertyName = "teamType")]
        public int TeamType { get; set; }

        [Column("SendSpark"), JsonProperty(PropertyName = "sendSpark")]
        public bool SendSpark { get; set; }

        [Column("SendTrigger"), JsonProperty(PropertyName = "sendTrigger")]
        public bool SendTrigger { get; set; }

        [Column("NoOfSpark"), JsonProperty(PropertyName = "noOfSpark")]
        public int NoOfSpark { get; set; }

        [Column("LastSparkDate"), JsonProperty(PropertyName = "lastSparkDate")]
        public string LastSparkDate { get; set; }

        [Column("ProtectionLevel"), JsonProperty(PropertyName = "protectionLevel")]
        public int ProtectionLevel { get; set; }
        /// <summary>
        /// PageNumber has a column but no JSON mapping of its own, so Json.NET falls back to the
        /// property name "PageNumber" when reading or writing it.
        /// </summary>
        [Column("PageNumber")]
        public int PageNumber { get; set; }

        /// <summary>
        /// IsTriggerSent is an int flag, not a bool, just like the field of the same name in
        /// PublishAssessmentRequestModel. SendSpark and SendTrigger above are real bools, so the
        /// two kinds of flag must not be mixed when copying values across.
        /// </summary>
        [Column("IsTriggerSent"), JsonProperty(PropertyName = "isTriggerSent")]
        public int IsTriggerSent { get; set; }

        [Column("JoiningDate"), JsonProperty(PropertyName = "joiningDate")]
        public string JoiningDate { get; set; }
    }

    /// <summary>
    /// An assessment record exchanged as JSON only. With no [Table] attribute it has no table
    /// mapping of its own. IsOfflineSync, IsError and ErrorMsg are carried on each record next to
    /// the assessment fields.
    /// </summary>
    public class OfflineAssessmentData
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("empId")]
        public int EmpId { get; set; }

        /// <summary>
        /// Json.NET must parse the incoming value as a date for this DateTime property. When the
        /// key is missing, the property stays at DateTime.MinValue, the default for the type.
        /// </summary>
        [JsonProperty("assessmentDate")]
        public DateTime AssessmentDate { get; set; }

        [JsonProperty("assessmentBy")]
        public int AssessmentBy { get; set; }

        /// <summary>
        /// Typed as object, so Json.NET fills it with whatever the JSON holds: a string, number or
        /// bool as a primitive, an object or array as a JToken, or null. Code reading it must check
        /// the runtime type before use.
        /// </summary>
        [JsonProperty("remarks")]
        public object Remarks { get; set; }

        [JsonProperty("generalStatus")]
        public int GeneralStatus { get; set; }

        [JsonProperty("remarksType")]
        public int RemarksType { get; set; }

        [JsonProperty("bactive")]
        public bool Bactive { get; set; }

        [JsonProperty("createdBy")]
        public int CreatedBy { get; set; }

        [JsonProperty("assessmentId")]
        public int AssessmentId { get; set; }

        [JsonProperty("result")]
        public int Result { get; set; }

        [JsonProperty("requestId")]
        public int RequestId { get; set; }

        [JsonProperty("deviceType")]
        public string DeviceType { get; set; }

        [JsonProperty("isOfflineSync")]
        public bool IsOfflineSync { get; set; }

        [JsonProperty("isError")]
        public bool IsError { get; set; }

        [JsonProperty("errorMsg")]
        public string ErrorMsg { get; set; }
    }

    public class UpdateThemeModel
    {
        [JsonProperty("mobileThemeMode")]
        public int MobileThemeMode { get; set; }
    }


    /// <summary>
    /// Both AnswerId and the free-text Answer are sent for each QuestionId. An unset int serializes
    /// as 0 and an unset string as null, since Json.NET includes nulls by default.
    /// </summary>
    public class SubmittedSurveyAnswerDetail
    {
        [JsonProperty("questionId")]
        public int QuestionId { get; set;}

        [JsonProperty("answerId")]
        public int AnswerId { get; set; }

        [JsonProperty("answer")]
        public string Answer { get; set; }
    }

    /// <summary>
    /// A score for one employee on one assessment date. That date arrives as text in
    /// AssessmentDate.
    /// </summary>
    public class DateWiseEvaluationScore
    {
        [JsonProperty("empId")]
        public int EmpId { get; set; }

        [JsonProperty("assessmentDate")]
        public string AssessmentDate { get; set; }

        [JsonProperty("dayScore")]
        public int DayScore { get; set; }

        [JsonProperty("dayScoreRank")]
        public string DayScoreRank { get; set; }

        [JsonProperty("managerName")]
        public string ManagerName { get; set; }

        /// <summary>
        /// AssessmentDateTime and ScoreSummary have no [JsonProperty]. Json.NET binds them only if
        /// keys with these names appear; otherwise they keep their defaults, DateTime.MinValue and
        /// null, until code sets them.
        /// </summary>
        public DateTime AssessmentDateTime { get; set; }
        public string ScoreSummary { get; set; }
    }

    public class AnnualReportsHistory
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("reportTitle")]
        public string ReportTitle { get; set; }

        [JsonProperty("employeeName")]
        public string EmployeeName { get; set; }

        [JsonProperty("documentName")]
        public string DocumentName { get; set; }

        [JsonProperty("documentFullPath")]
        public string DocumentFullPath { get; set; }

        /// <summary>
        /// Unlike the string dates elsewhere in this file, CreatedDateTime is a DateTime, so
        /// Json.NET parses it on read.
        /// </summary>
        [JsonProperty("createdDateTime")]
        public DateTime CreatedDateTime { get; set; }

        [JsonProperty("remark")]
        public string Remark { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }
    }

    /// <summary>
    /// Sparked People Class
    /// </summary>
    [Table("SparkTeamMemberDetail")]
    public class SparkTeamMember
    {
        /// <summary>
        /// EmpId is the int primary key of SparkTeamMemberDetail. EmployeeId below is a separate
        /// string field, so lookups of stored rows by key must use EmpId.
        /// </summary>
        [PrimaryKey, Column("EmpId"), JsonProperty(PropertyName = "empId")]
        public int EmpId { get; set; }
        [Column("EmployeeId"), JsonProperty(PropertyName = "employeeId")]
        public string EmployeeId { get; set; }
        [Column("CompanyId"), JsonProperty(PropertyName = "companyid")]
        public int CompanyId { get; set; }
        [Column("FirstName"), JsonProperty(PropertyName = "firstName")]
        public string FirstName { get; set; }
        [Column("LastName"), JsonProperty(PropertyName = "lastName")]
        public string LastName { get; set; }
        [Column("Email"), JsonProperty(PropertyName = "email")]
        public string Email { get; set; }       

        /// <summary>
        /// IsChecked is saved in the table with the other fields but has no [JsonProperty], so
        /// Json.NET reads and writes it under the name "IsChecked".
        /// </summary>
        [Column("IsChecked")]
        public bool IsChecked { get; set; }
    }

    /// <summary>
    /// No [Table] is declared, so the [Column] on IsChecked matters only if sqlite-net is asked to
    /// map this class, in which case the table takes the class name. The JSON key "Name" starts
    /// with a capital, unlike most keys in this file.
    /// </summary>
    public class SelectDimensionElement
    {
        [JsonProperty("Name")]
        public string Name { get; set; }

        [Column("IsChecked")]
        public bool IsChecked { get; set; }
    }


    public class SurveyListData
    {
        [JsonProperty("surveyName")]
        public string SurveyName { get; set; }

        [JsonProperty("fromDate")]
        public DateTime FromDate { get; set; }

        [JsonProperty("toDate")]
        public DateTime ToDate { get; set; }

        [JsonProperty("createdBy")]
        public int CreatedBy { get; set; }

        [JsonProperty("surveyType")]
        public int SurveyType { get; set; }

        [JsonProperty("createdByName")]
        public string CreatedByName { get; set; }

        [JsonProperty("surveyId")]
        public int SurveyId { get; set; }

        [JsonProperty("isSubmitted")]
        public bool IsSubmitted { get; set; }
    }

    /// <summary>
    /// Request body for publishing an assessment. Remarks come in four parallel groups:
    /// performance, attitude, maintenance and general. Each group has a remark id, text, document
    /// name, document contents, cloud file path and an int send flag. AssessmentDetail holds the
    /// same document fields per question row.
    /// </summary>
    public class PublishAssessmentRequestModel
    {
        [JsonProperty("empId")]
        public int EmpId { get; set; }

        /// <summary>
        /// Key casing is mixed: "AssessmentId", "IsTriggerSent" and "RequestId" start with a
        /// capital while the rest are camelCase. Json.NET writes exactly these names, so renaming a
        /// key changes the request the server receives.
        /// </summary>
        [JsonProperty("AssessmentId")]
        public int AssessmentId { get; set; }

        [JsonProperty("assessmentDate")]
        public string AssessmentDate { get; set; }

        [JsonProperty("assessmentBy")]
        public int AssessmentBy { get; set; }

        [JsonProperty("IsTriggerSent")]
        public int IsTriggerSent { get; set; }

        [JsonProperty("createdBy")]
        public int CreatedBy { get; set; }

        [JsonProperty("RequestId")]
        public int RequestId { get; set; }

        [JsonProperty("performanceRemarkId")]
        public int PerformanceRemarkId { get; set; }

        [JsonProperty("performance")]
        public string Performance { get; set; }

        [JsonProperty("performanceDocumentName")]
        public string PerformanceDocumentName { get; set; }

        [JsonProperty("performanceDocumentContents")]
        public string PerformanceDocumentContents { get; set; }

        [JsonProperty("performanceCloudFilePath")]
        public string PerformanceCloudFilePath { get; set; }

        [JsonProperty("attitudeRemarkId")]
        public int AttitudeRemarkId { get; set; }

        [JsonProperty("attitude")]
        public string Attitude { get; set; }

        [JsonProperty("attitudeDocumentName")]
        public string AttitudeDocumentName { get; set; }

        [JsonProperty("attitudeDocumentContents")]
        public string AttitudeDocumentContents { get; set; }

        [JsonProperty("attitudeCloudFilePath")]
        public string AttitudeCloudFilePath { get; set; }

        [JsonProperty("maintenanceRemarkId")]
        public int MaintenanceRemarkId { get; set; }

        [JsonProperty("maintenance")]
        public string Maintenance { get; set; }

        [JsonProperty("maintenanceDocumentName")]
        public string MaintenanceDocumentName { get; set; }

        [JsonProperty("maintenanceDocumentContents")]
        public string MaintenanceDocumentContents { get; set; }

        [JsonProperty("maintenanceCloudFilePath")]
        public string MaintenanceCloudFilePath { get; set; }

        [JsonProperty("generalRemarkId")]
        public int GeneralRemarkId { get; set; }

        [JsonProperty("general")]
        public string General { get; set; }

        [JsonProperty("generalDocumentName")]
        public string GeneralDocumentName { get; set; }

        [JsonProperty("generalDocumentContents")]
        public string GeneralDocumentContents { get; set; }

        [JsonProperty("generalCloudFilePath")]
        public string GeneralCloudFilePath { get; set; }

        [JsonProperty("commentUpdDateTime")]
        public string CommentUpdDateTime { get; set; }

        [JsonProperty("isPerformanceCommentSend")]
        public int IsPerformanceCommentSend { get; set; }

        [JsonProperty("isAttitudeCommentSend")]
        public int IsAttitudeCommentSend { get; set; }

        [JsonProperty("isMaintenanceCommentSend")]
        public int IsMaintenanceCommentSend { get; set; }

        [JsonProperty("isGeneralRemarkSend")]
        public int IsGeneralRemarkSend { get; set; }
    }

   
    /// <summary>
    /// Holds the filter option lists that arrive together in one JSON object. Each list is null
    /// when its key is absent, because Json.NET leaves unmatched properties at their defaults.
    /// </summary>
    public class FilterData
    {
        [JsonProperty("managerAction")]
        public List<ManagerAction> ManagerAction { get; set; }

        [JsonProperty("scoreSummary")]
        public List<ScoreSummary> ScoreSummary { get; set; }

        /// <summary>
        /// Two property names differ from their JSON keys: "teamMemberStatus" fills MemberStatus,
        /// and "dimensionElementsModels" fills DimensionDatas. DimensionDatas is a list of
        /// DimensionData, not of DimensionElementsModel.
        /// </summary>
        [JsonProperty("teamMemberStatus")]
        public List<TeamMemberStatusFilter> MemberStatus { get; set; }

        [JsonProperty("dimensionElementsModels")]
        public List<DimensionData> DimensionDatas { get; set; }

        [JsonProperty("trending")]
        public List<TrendingFilter> TrendingFilter { get; set; }
    }

    /// <summary>
    /// ManagerAction, ScoreSummary, TrendingFilter and TeamMemberStatusFilter each map to a table,
    /// but none marks a [PrimaryKey]. SQLite therefore enforces no uniqueness on Id, and inserting
    /// the same list twice stores every row twice.
    /// </summary>
    [Table("ManagerActionDetail")]
    public class ManagerAction
    {        
        [Column("Id"), JsonProperty(PropertyName = "id")]
        public int Id { get; set; }
        [Column("ManagerActionName"), JsonProperty(PropertyName = "managerAction")]
        public string ManagerActionName { get; set; }
    }
    [Table("ScoreSummaryDetail")]
    public class ScoreSummary
    {
        [Column("Id"), JsonProperty(PropertyName = "id")]
        public int Id { get; set; }
        [Column("ScoreSummaryName"), JsonProperty(PropertyName = "scoreSummary")]
        public string ScoreSummaryName { get; set; }
    }
    [Table("TrendingFilterDetail")]
    public class TrendingFilter
    {
        [Column("Id"), JsonProperty(PropertyName = "id")]
        public int Id { get; set; }
        [Column("Status"), JsonProperty(PropertyName = "status")]
        public string Status { get; set; }
    }
    [Table("TeamMemberStatusDetail")]
    public class TeamMemberStatusFilter
    {
        [Column("Id"), JsonProperty(PropertyName = "id")]
        public int Id { get; set; }
        [Column("MemberStatus"), JsonProperty(PropertyName = "memberStatus")]
        public string MemberStatus { get; set; }
    }

    /// <summary>
    /// DimensionId and DimensionName carry no [Column], yet sqlite-net still maps public properties
    /// by their own names, so both are stored as well.
    /// </summary>
    [Table("DimensionElementsModel")]
    public class DimensionElementsModel
    {
        [JsonProperty("dimensionId")]
        public int DimensionId { get; set; }

        [JsonProperty("dimensionName")]
        public string DimensionName { get; set; }

        /// <summary>
        /// [Ignore] keeps the nested list out of the table, since sqlite-net does not store a List
        /// as a column. Objects read back from SQLite therefore have DimensionElements null until
        /// it is filled separately.
        /// </summary>
        [Ignore, JsonProperty("dimensionElements")]
        public List<DimensionElement> DimensionElements { get; set; }

        /// <summary>
        /// SelectedDimensionId and SelectedElementId are stored in the table but have no
        /// [JsonProperty], so Json.NET uses the property names as their keys.
        /// </summary>
        [Column("SelectedDimensionId")]
        public int SelectedDimensionId { get; set; }

        [Column("SelectedElementId")]
        public int SelectedElementId { get; set; }
    }

    /// <summary>
    /// Request body naming one remark of one assessment for one employee. Every field is an int id,
    /// so an unset one is sent as 0.
    /// </summary>
    public class SendEvaluationCommentRequestModel
    {
        [JsonProperty("assessmentId")]
        public int AssessmentId { get; set; }

        [JsonProperty("employeeId")]
        public int EmployeeId { get; set; }

        [JsonProperty("remarkId")]
        public int RemarkId { get; set; }

        [JsonProperty("updatedBy")]
        public int UpdatedBy { get; set; }
    }

    // SQL Table for group spark team member
    [Table("GroupSparkTeamMemberDetail")]
    public class GroupSparkTeamMember
    {
        /// <summary>
        /// Uses the same key scheme as SparkTeamMember but a separate table,
        /// GroupSparkTeamMemberDetail, that holds only names. EmpId is its primary key, so the
        /// table keeps at most one row per employee.
        /// </summary>
        [PrimaryKey, Column("EmpId"), JsonProperty(PropertyName = "empId")]
        public int EmpId { get; set; }
        [Column("FirstName"), JsonProperty(PropertyName = "firstName")]
        public string FirstName { get; set; }
        [Column("LastName"), JsonProperty(PropertyName = "lastName")]
        public string LastName { get; set; }
    }

    /// <summary>
    /// All three JSON keys are entirely lower case: "userid", "oldpassword" and "newpassword".
    /// </summary>
    public class ModelChangePassword
    {
        [JsonProperty(PropertyName = "userid")]
        public int UserId { get; set; }

        [JsonProperty(PropertyName = "oldpassword")]
        public string OldPassword { get; set; }

        [JsonProperty(PropertyName = "newpassword")]
        public string NewPassword { get; set; }
    }

    /// <summary>
    /// Answer options stored in AnswerDetail, with lower-case column names equal to their JSON
    /// keys. The id column is the primary key, so a repeated id conflicts on a plain insert.
    /// </summary>
    [Table("AnswerDetail")]
    public class Answer
    {
        [PrimaryKey, Column("id"), JsonProperty(PropertyName = "id")]
        public int Id { get; set; }

        [Column("questionId"), JsonProperty(PropertyName = "questionId")]
        public int QuestionId { get; set; }

        [Column("answers"), JsonProperty(PropertyName = "answers")]
        public string Answers { get; set; }

        /// <summary>
        /// Weightage is a double, so fractional weights keep their value in both JSON and SQLite.
        /// </summary>
        [Column("weightage"), JsonProperty(PropertyName = "weightage")]
        public double Weightage { get; set; }

        [Column("isActive"), JsonProperty(PropertyName = "isActive")]
        public bool IsActive { get; set; }

        [Column("createdby"), JsonProperty(PropertyName = "createdby")]
        public int CreatedBy { get; set; }

        [Column("updatedby"), JsonProperty(PropertyName = "updatedby")]
        public int UpdatedBy { get; set; }

        #region Custom Local variables

        /// <summary>
        /// AnswerNo and IsSelected have columns but no [JsonProperty]. Without [JsonIgnore],
        /// Json.NET still includes them as "AnswerNo" and "IsSelected" whenever an Answer is
        /// serialized.
        /// </summary>
        [Column("answerNo")]
        public string AnswerNo { get; set; }

        [Column("isSelected")]
        public bool IsSelected { get; set; }

        #endregion

    }

    /// <summary>
    /// One answered question of an assessment, kept in AssessmentDetail. The table has no primary
    /// key, so several rows may share an AssessmentId and QuestionId.
    /// </summary>
    [Table("AssessmentDetail")]
    public class AssessmentDetail
    {
        /// <summary>
        /// AssessmentId has no [JsonProperty], so its JSON key is "AssessmentId". The other keys
        /// mix lower case ("questionid", "answerid", "createdby") with Pascal case ("DocumentName",
        /// "DocumentContents", "CloudFilePath", "IsCommentSend").
        /// </summary>
        [Column("AssessmentId")]
        public int AssessmentId { get; set; }

        [Column("QuestionId"), JsonProperty(PropertyName = "questionid")]
        public int QuestionId { get; set; }

        [Column("AnswerId"), JsonProperty(PropertyName = "answerid")]
        public int AnswerId { get; set; }

        [Column("Remarks"), JsonProperty(PropertyName = "remarks")]
        public string Remarks { get; set; }

        [Column("DocumentName"), JsonProperty(PropertyName = "DocumentName")]
        public string DocumentName { get; set; }

        [Column("DocumentContents"), JsonProperty(PropertyName = "DocumentContents")]
        public string DocumentContents { get; set; }

        [Column("CreatedBy"), JsonProperty(PropertyName = "createdby")]
        public int CreatedBy { get; set; }

        [Column("CloudFilePath"), JsonProperty(PropertyName = "CloudFilePath")]
        public string CloudFilePath { get; set; }

        [Column("IsCommentSend"), JsonProperty(PropertyName = "IsCommentSend")]
        public int IsCommentSend { get; set; }
    }

    /// <summary>
    /// A question category read from JSON, with no table mapping.
    /// </summary>
    public class CategoryData
    {

        [JsonProperty("categoryid")]
        public int Categoryid { get; set; }

        [JsonProperty("category")]
        public string Category { get; set; }

        [JsonProperty("isActive")]
        public bool IsActive { get; set; }

        /// <summary>
        /// Createdby and Updatedby are typed as object, so Json.NET may hand back a primitive, a
        /// JToken or null. Readers must check the runtime type before treating either as an id.
        /// </summary>
        [JsonProperty("createdby")]
        public object Createdby { get; set; }

        [JsonProperty("updatedby")]
        public object Updatedby { get; set; }

        /// <summary>
        /// The key "lstQuestionneries" fills QuestionneriesList. A missing key leaves it null
        /// rather than an empty list.
        /// </summary>
        [JsonProperty("lstQuestionneries")]
        public List<Questionnery> QuestionneriesList { get; set; }
    }
}
