/*
 * Declares the shapes of records that are both stored in a local SQLite database through
 * sqlite-net attributes and exchanged as JSON through Newtonsoft.Json attributes. A class marked
 * with Table becomes a local table, and its Column names fix the stored column names. The
 * JsonProperty names, set separately, fix the JSON keys, and the two do not always match. Classes
 * without Table are JSON only: request bodies, or envelopes that wrap a list under "data" next to
 * "message" and "status". Because SQLite's Ignore and Newtonsoft's attributes are independent, a
 * property can live in JSON only, in the table only, or in both.
 */
using Newtonsoft.Json;
using SQLite;
using System.Collections.Generic;

namespace Trigger
{
    /// <summary>
    /// One row of the CommentDetail table, which is also the JSON shape for one assessment. It
    /// carries employee and assessor details, four remark sections (performance, attitude,
    /// maintenance, general) each with an id, text, category, document name and cloud file path,
    /// and per-section int flags.
    /// </summary>
    [Table("CommentDetail")]
    public class Remark
    {
        /// <summary>
        /// sqlite-net fills Id from the AutoIncrement sequence when a row is inserted, so it stays
        /// 0 on a new object until the insert. No JsonProperty is set, so Newtonsoft uses the key
        /// "Id".
        /// </summary>
        [PrimaryKey, AutoIncrement, Column("Id")]
        public int Id { get; set; }

        /// <summary>
        /// The JSON key is the all-lowercase "empid", unlike EmployeeData's "empId". Newtonsoft
        /// still matches either spelling when reading, because its name matching is
        /// case-insensitive, but it writes "empid".
        /// </summary>
        [Column("EmpId")]
        [JsonProperty("empid")]
        public int EmpId { get; set; }

        [Column("Status")]
        [JsonProperty("status")]
        public int Status { get; set; }

        [Column("AssessmentDate")]
        [JsonProperty("assessmentDate")]
        public string AssessmentDate { get; set; }

        [Column("FirstName")]
        [JsonProperty("firstName")]
        public string FirstName { get; set; }

        [Column("LastName")]
        [JsonProperty("lastName")]
        public string LastName { get; set; }

        [Column("AssessmentByImgPath")]
        [JsonProperty("assessmentByImgPath")]
        public string AssessmentByImgPath { get; set; }

        [Column("AssessmentId")]
        [JsonProperty("assessmentId")]
        public int AssessmentId { get; set; }

        [Column("AssessmentById")]
        [JsonProperty("assessmentById")]
        public int AssessmentById { get; set; }

        /// <summary>
        /// Kept as an int rather than a bool, so both the column and the JSON carry a number. Any
        /// code that tests it must compare against an integer value.
        /// </summary>
        [Column("isTriggerSent")]
        [JsonProperty("isTriggerSent")]
        public int IsTriggerSent { get; set; }

        [Column("scoreSummary")]
        [JsonProperty("scoreSummary")]
        public string ScoreSummary { get; set; }

        [Column("PerformanceRemarkId")]
        [JsonProperty("performanceRemarkId")]
        public int PerformanceRemarkId { get; set; }

        [Column("Performance")]
        [JsonProperty("performance")]
        public string Performance { get; set; }

        [Column("AttitudeRemarkId")]
        [JsonProperty("attitudeRemarkId")]
        public int AttitudeRemarkId { get; set; }

        [Column("Attitude")]
        [JsonProperty("attitude")]
        public string Attitude { get; set; }

        [Column("MaintenanceRemarkId")]
        [JsonProperty("maintenanceRemarkId")]
        public int MaintenanceRemarkId { get; set; }

        [Column("Maintenance")]
        [JsonProperty("maintenance")]
        public string Maintenance { get; set; }

        [Column("GeneralRemarkId")]
        [JsonProperty("generalRemarkId")]
        public int GeneralRemarkId { get; set; }

        [Column("General")]
        [JsonProperty("general")]
        public string General { get; set; }


        [Column("PerformanceDocumentName")]
        [JsonProperty("performanceDocumentName")]
        public string PerformanceDocumentName { get; set; }

        [Column("AttitudeDocumentName")]
        [JsonProperty("attitudeDocumentName")]
        public string AttitudeDocumentName { get; set; }

        [Column("MaintenanceDocumentName")]
        [JsonProperty("maintenanceDocumentName")]
        public string MaintenanceDocumentName { get; set; }

        [Column("GeneralDocumentName")]
        [JsonProperty("generalDocumentName")]
        public string GeneralDocumentName { get; set; }

        [Column("PerformanceCategory")]
        [JsonProperty("performanceCategory")]
        public string PerformanceCategory { get; set; }

        [Column("AttitudeCategory")]
        [JsonProperty("attitudeCategory")]
        public string AttitudeCategory { get; set; }

        [Column("GeneralCategory")]
        [JsonProperty("generalCategory")]
        public string GeneralCategory { get; set; }
        
        [Column("MaintenanceCategory")]
        [JsonProperty("maintenanceCategory")]
        public string MaintenanceCategory { get; set; }

        [Column("PerformanceCloudFilePath")]
        [JsonProperty("performanceCloudFilePath")]
        public string PerformanceCloudFilePath { get; set; }

        [Column("AttitudeCloudFilePath")]
        [JsonProperty("attitudeCloudFilePath")]
        public string AttitudeCloudFilePath { get; set; }

        [Column("MaintenanceCloudFilePath")]
        [JsonProperty("maintenanceCloudFilePath")]
        public string MaintenanceCloudFilePath { get; set; }

        [Column("GeneralCloudFilePath")]
        [JsonProperty("generalCloudFilePath")]
        public string GeneralCloudFilePath { get; set; }

        [Column("EmpFirstName")]
        [JsonProperty("empFirstName")]
        public string EmpFirstName { get; set; }

        [Column("EmpLastName")]
        [JsonProperty("empLastName")]
        public string EmpLastName { get; set; }

        [Column("EmpImgPath")]
        [JsonProperty("empImgPath")]
        public string EmpImgPath { get; set; }

        [Column("EmpRelation")]
        [JsonProperty("empRelation")]
        public int EmpRelation { get; set; }

        [Column("DepartmentId")]
        [JsonProperty("departmentId")]
        public int DepartmentId { get; set; }

        [Column("TeamType")]
        [JsonProperty("teamType")]
        public int TeamType { get; set; }

        /// <summary>
        /// sqlite-net stores this bool as an integer column, while JSON carries a true or false
        /// value.
        /// </summary>
        [Column("SendSpark")]
        [JsonProperty("sendSpark")]
        public bool SendSpark { get; set; }

        [Column("ProtectionLevel")]
        [JsonProperty("protectionLevel")]
        public int ProtectionLevel { get; set; }


        [Column("JoiningDate")]
        [JsonProperty("joiningDate")]
        public string JoiningDate { get; set; }


        /// <summary>
        /// These four section switches are excluded from the table only. They have no JsonProperty,
        /// so Newtonsoft still writes them as "IsPerformance" and the like, and reads them back
        /// when present.
        /// </summary>
        [Ignore]
        public bool IsPerformance { get; set; }

        [Ignore]
        public bool IsAttitude { get; set; }

        [Ignore]
        public bool IsMaintenance { get; set; }

        [Ignore]
        public bool IsGeneral { get; set; }


        /// <summary>
        /// These per-section int flags sit next to the table-ignored booleans above and, unlike
        /// them, are both stored and sent as JSON.
        /// </summary>
        [Column("IsPerformanceCommentSend")]
        [JsonProperty("isPerformanceCommentSend")]
        public int IsPerformanceCommentSend { get; set; }

        [Column("IsAttitudeCommentSend")]
        [JsonProperty("isAttitudeCommentSend")]
        public int IsAttitudeCommentSend { get; set; }

        [Column("IsMaintenanceCommentSend")]
        [JsonProperty("isMaintenanceCommentSend")]
        public int IsMaintenanceCommentSend { get; set; }

        [Column("IsGeneralRemarkSend")]
        [JsonProperty("isGeneralRemarkSend")]
        public int IsGeneralRemarkSend { get; set; }

    }

    /// <summary>
    /// One row of the EmployeeListDetail table, which is also the element type of
    /// ModelEmployeesListResponse.EmployeeData. Most column names and JSON keys match here, with a
    /// few exceptions noted below.
    /// </summary>
    [Table("EmployeeListDetail")]
    public class EmployeeData
    {


        /// <summary>
        /// EmpId is a primary key without AutoIncrement, so the value must come from the data.
        /// Inserting a second row with the same EmpId fails unless an insert-or-replace call is
        /// used.
        /// </summary>
        [PrimaryKey, Column("empId"), JsonProperty("empId")]
        public int EmpId { get; set; }

        [Column("firstName"), JsonProperty("firstName")]
        public string FirstName { get; set; }

        [Column("middleName"), JsonProperty("middleName")]
        public string MiddleName { get; set; }

        [Column("lastName"), JsonProperty("lastName")]
        public string LastName { get; set; }

        [Column("jobTitle"), JsonProperty("jobTitle")]
        public string JobTitle { get; set; }

        [Column("empImgPath"), JsonProperty("empImgPath")]
        public string EmpImgPath { get; set; }

        /// <summary>
        /// Dates in this class are plain strings in both the table and the JSON, so sorting or
        /// comparing them is text-based unless they are parsed first.
        /// </summary>
        [Column("lastAssessedDate"), JsonProperty("lastAssessedDate")]
        public string LastAssessedDate { get; set; }

        [Column("ManagerLastAssessedDate"), JsonProperty("managerLastAssessedDate")]
        public string ManagerLastAssessedDate { get; set; }

        [Column("avgTriggerScore"), JsonProperty("avgTriggerScore")]
        public int AvgTriggerScore { get; set; }

        [Column("avgScoreRank"), JsonProperty("avgScoreRank")]
        public string AvgScoreRank { get; set; }

        [Column("lastScoreRank"), JsonProperty("lastScoreRank")]
        public string LastScoreRank { get; set; }

        [Column("ratingCompleted"), JsonProperty("ratingCompleted")]
        public string RatingCompleted { get; set; }

        [Column("departmentId"), JsonProperty("departmentId")]
        public int DepartmentId { get; set; }

        [Column("totalRowCount"), JsonProperty("totalRowCount")]
        public int TotalRowCount { get; set; }

        [Column("currentSalary"), JsonProperty("currentSalary")]
        public decimal CurrentSalary { get; set; }

        /// <summary>
        /// The JSON key "companyid" differs in case from the column "companyId". Newtonsoft reads
        /// either spelling, but writes "companyid".
        /// </summary>
        [Column("companyId"), JsonProperty("companyid")]
        public int CompanyId { get; set; }

        [Column("empStatus"), JsonProperty("empStatus")]
        public int EmpStatus { get; set; }

        [Column("roleId"), JsonProperty("roleId")]
        public int RoleId { get; set; }

        [Column("empRelation"), JsonProperty("empRelation")]
        public int EmpRelation { get; set; }

        [Column("TeamType"), JsonProperty("teamType")]
        public int TeamType { get; set; }

        [Column("SendSpark"), JsonProperty("sendSpark")]
        public bool SendSpark { get; set; }

        [Column("SendTrigger"), JsonProperty("sendTrigger")]
        public bool SendTrigger { get; set; }

        [Column("NoOfSpark"), JsonProperty("noOfSpark")]
        public int NoOfSpark { get; set; }

        [Column("LastSparkDate"), JsonProperty("lastSparkDate")]
        public string LastSparkDate { get; set; }

        [Column("ProtectionLevel"), JsonProperty("protectionLevel")]
        public int ProtectionLevel { get; set; }

        /// <summary>
        /// This property has a column but no JsonProperty, so it is stored locally and also appears
        /// in JSON under the key "PageNumber".
        /// </summary>
        [Column("PageNumber")]
        public int PageNumber { get; set; }

        [Column("JoiningDate"), JsonProperty("joiningDate")]
        public string JoiningDate { get; set; }

        [Column("Email"), JsonProperty("email")]
        public string Email { get; set; }

        /// <summary>
        /// Not stored in the table. Without JsonIgnore it still serializes as "IsExpand".
        /// </summary>
        [Ignore]
        public int IsExpand { get; set; }
        /// <summary>
        /// Excluded from the table because sqlite-net has no column mapping for a Dictionary. It
        /// still takes part in JSON under "Columns".
        /// </summary>
        [Ignore]
        public Dictionary<string, string> Columns { get; set; }

        /// <summary>
        /// These permission booleans are table-ignored and have no JsonProperty, so they use their
        /// C# names as JSON keys.
        /// </summary>
        [Ignore]
        public bool CanViewDashboard { get; set; }

        [Ignore]
        public bool CanSpark { get; set; }

        [Ignore]
        public bool CanEvaluate { get; set; }


        [Column("IsTriggerSent"), JsonProperty("isTriggerSent")]
        public int IsTriggerSent { get; set; }

        [Column("Trending"), JsonProperty("trending")]
        public int Trending { get; set; }

    }

    /// <summary>
    /// JSON envelope around a list of EmployeeData. When the "data" key is missing or null,
    /// EmployeeData is null rather than an empty list.
    /// </summary>
    public class ModelEmployeesListResponse
    {
        [JsonProperty("message")]
        public string Message { get; set; }
        [JsonProperty("status")]
        public int Status { get; set; }

        [JsonProperty("data")]
        public List<EmployeeData> EmployeeData { get; set; }
    }

    /// <summary>
    /// Table of assessment years keyed by the year string itself, so each distinct text value can
    /// appear in only one row.
    /// </summary>
    [Table("AssessmentYearDetail")]
    public class AssessmentYear
    {
        /// <summary>
        /// The JSON key uses the same capitalisation as the property, "AssessedYear".
        /// </summary>
        [PrimaryKey, Column("AssessedYear"), JsonProperty("AssessedYear")]
        public string AssessedYear { get; set; }

        /// <summary>
        /// Stored locally but has no JsonProperty, so it would serialize as "IsSelectedYear" in
        /// outgoing JSON.
        /// </summary>
        [Column("IsSelectedYear")]
        public bool IsSelectedYear { get; set; }

    }
    /// <summary>
    /// A department row that mixes three kinds of members: JSON-only fields (Ignore with
    /// JsonProperty), stored-and-JSON fields, and one stored-only field, isChecked. The members use
    /// lower-case names that match their JSON keys.
    /// </summary>
    [Table("DepartmentDetail")]
    public class Department
    {

        /// <summary>
        /// companyId, departmentId, createdBy and updatedBy are read from JSON but never written to
        /// the DepartmentDetail table.
        /// </summary>
        [JsonProperty("companyId")]
        [Ignore]
        public int companyId { get; set; }
        [JsonProperty("departmentId")]
        [Ignore]
        public int departmentId { get; set; }

        /// <summary>
        /// mstDepartmentId, not departmentId, is the table key, so rows are unique per
        /// mstDepartmentId.
        /// </summary>
        [JsonProperty("mstDepartmentId")]
        [PrimaryKey]
        [Column("mstDepartmentId")]
        public int mstDepartmentId { get; set; }

        /// <summary>
        /// isSelected is an int in both JSON and the table, separate from the stored bool isChecked
        /// below.
        /// </summary>
        [JsonProperty("isSelected")]
        [Column("isSelected")]
        public int isSelected { get; set; }

        [JsonProperty("department")]
        [Column("department")]
        public string  department { get; set; }

        /// <summary>
        /// isChecked has no JsonProperty, so it serializes under its own name "isChecked".
        /// </summary>
        [Column("isChecked")]
        public bool isChecked { get; set; }
        

        [JsonProperty("createdBy")]
        [Ignore]
        public int createdBy { get; set; }
        /// <summary>
        /// Typed as object, so Newtonsoft accepts whatever JSON value arrives here. It is
        /// table-ignored, so sqlite-net never needs to map a column for it.
        /// </summary>
        [JsonProperty("updatedBy")]
        [Ignore]
        public object updatedBy { get; set; }

    }

    /// <summary>
    /// The four LstGraph…Pct and …Rank classes are JSON-only rows of the dashboard series, one per
    /// month-year id. Each class uses its own key prefix ("direct", "directAvg", "org", "orgAvg"),
    /// so the classes cannot stand in for one another.
    /// </summary>
    public class LstGraphDirectRptPct
    {
        [JsonProperty("directMonYrId")]
        public int directMonYrId { get; set; }
        [JsonProperty("directMonYr")]
        public string directMonYr { get; set; }
        [JsonProperty("directRptEmpCnt")]
        public int directRptEmpCnt { get; set; }
        [JsonProperty("directScoreRank")]
        public string directScoreRank { get; set; }
        [JsonProperty("directRptEmpPct")]
        public int directRptEmpPct { get; set; }
    }

    public class LstGraphDirectRptRank
    {
        [JsonProperty("directAvgMonYrId")]
        public int directAvgMonYrId { get; set; }
        [JsonProperty("directAvgMonYr")]
        public string directAvgMonYr { get; set; }
        [JsonProperty("directRptAvgScore")]
        public int directRptAvgScore { get; set; }
        [JsonProperty("directAvgScoreRank")]
        public string directAvgScoreRank { get; set; }
    }


    public class LstGraphOrgRptPct
    {
        [JsonProperty("orgMonYrId")]
        public int orgMonYrId { get; set; }
        [JsonProperty("orgMonYr")]
        public string orgMonYr { get; set; }
        [JsonProperty("orgRptEmpCnt")]
        public int orgRptEmpCnt { get; set; }
        [JsonProperty("orgScoreRank")]
        public string orgScoreRank { get; set; }
        [JsonProperty("orgRptEmpPct")]
        public int orgRptEmpPct { get; set; }
    }


    public class LstGraphOrgRptRank
    {
        [JsonProperty("orgAvgMonYrId")]
        public int orgAvgMonYrId { get; set; }
        [JsonProperty("orgAvgMonYr")]
        public string orgAvgMonYr { get; set; }
        [JsonProperty("orgRptAvgScore")]
        public int orgRptAvgScore { get; set; }
        [JsonProperty("orgAvgScoreRank")]
        public string orgAvgScoreRank { get; set; }
    }

    /// <summary>
    /// Stored in DirectReportsDetail with no primary key attribute, so sqlite-net cannot update or
    /// delete a single row by key. Its JSON keys differ from its column names "count" and "rank".
    /// </summary>
    [Table("DirectReportsDetail")]
    public class LstGraphTodayDirectRpt
    {
        [JsonProperty("TodayDirectRptCnt"), Column("count")]
        public int TodayDirectRptCnt { get; set; }

        [JsonProperty("TodayDirectRptRank"), Column("rank")]
        public string TodayDirectRptRank { get; set; }
    }


    /// <summary>
    /// Same column layout as LstGraphTodayDirectRpt ("count", "rank"), but it is kept in its own
    /// OrganizationDetail table and read from differently named JSON keys.
    /// </summary>
    [Table("OrganizationDetail")]
    public class LstGraphTodayOrgRpt
    {
        [JsonProperty("TodayOrgRptCnt"), Column("count")]
        public int TodayOrgRptCnt { get; set; }

        [JsonProperty("TodayOrgRptRank"), Column("rank")]
        public string TodayOrgRptRank { get; set; }
    }
    /// <summary>
    /// JSON-only dashboard payload: direct-report and organisation counts and averages, the six
    /// graph series, and a few extra counts and a tips string. DirectRptCnt is the only one of the
    /// first six members with a capitalised property name, while its JSON key stays "directRptCnt".
    /// </summary>
    public class ManagerDashBoardData
    {
        
        [JsonProperty("directRptCnt")]
        public int DirectRptCnt { get; set; }

        [JsonProperty("directRptAvgScore")]
        public int directRptAvgScore { get; set; }

        [JsonProperty("directRptAvgScoreRank")]
        public string directRptAvgScoreRank { get; set; }

        [JsonProperty("orgRptCnt")]
        public int orgRptCnt { get; set; }

        [JsonProperty("orgRptAvgScore")]
        public int orgRptAvgScore { get; set; }

        [JsonProperty("orgRptAvgScoreRank")]
        public string orgRptAvgScoreRank { get; set; }

        /// <summary>
        /// Each series list is null rather than empty when its key is absent from the JSON.
        /// </summary>
        [JsonProperty("lstGraphDirectRptPct")]
        public List<LstGraphDirectRptPct> lstGraphDirectRptPct { get; set; }

        [JsonProperty("lstGraphDirectRptRank")]
        public List<LstGraphDirectRptRank> lstGraphDirectRptRank { get; set; }

        [JsonProperty("lstGraphOrgRptPct")]
        public List<LstGraphOrgRptPct> lstGraphOrgRptPct { get; set; }

        [JsonProperty("lstGraphOrgRptRank")]
        public List<LstGraphOrgRptRank> lstGraphOrgRptRank { get; set; }

        /// <summary>
        /// The two "today" lists reuse classes that are also table rows, so their elements can be
        /// stored directly in DirectReportsDetail and OrganizationDetail.
        /// </summary>
        [JsonProperty("lstGraphTodayDirectRpt")]
        public List<LstGraphTodayDirectRpt> lstGraphTodayDirectRpt { get; set; }

        [JsonProperty("lstGraphTodayOrgRpt")]
        public List<LstGraphTodayOrgRpt> lstGraphTodayOrgRpt { get; set; }

        [JsonProperty("unApprovedSparkCount")]
        public int UnApprovedSparkCount { get; set; }

        [JsonProperty("teamListCount")]
        public int TeamListCount { get; set; }

        [JsonProperty("mobileBelratixTips")]
        public string MobileBelratixTips { get; set; }


    }

    /// <summary>
    /// Envelope whose "data" array fills assessmentYearData. Since AssessmentYear.IsSelectedYear
    /// has no key of its own here, it would only be filled from a JSON key that matches
    /// "IsSelectedYear".
    /// </summary>
    public class ModelAssessmentYearResponse
    {
        [JsonProperty("message")]
        public string message { get; set; }

        [JsonProperty("status")]
        public int status { get; set; }

        [JsonProperty("data")]
        public List<AssessmentYear> assessmentYearData { get; set; }

    }
    /// <summary>
    /// Request body for dashboard data. Its JSON keys are capitalised exactly like the properties,
    /// unlike the camel-case keys used elsewhere.
    /// </summary>
    public class ModelDashboard
    {
        [JsonProperty("CompanyId")]
        public int CompanyId { get; set; }

        [JsonProperty("ManagerId")]
        public int ManagerId { get; set; }

        [JsonProperty("YearId")]
        public int YearId { get; set; }

        /// <summary>
        /// Departments are passed as one string rather than a list, so the caller must build that
        /// string in the format the receiver expects.
        /// </summary>
        [JsonProperty("DepartmentList")]
        public string DepartmentList { get; set; }
    }
    /// <summary>
    /// Envelope whose "data" array fills departmentData with Department objects, including their
    /// JSON-only members.
    /// </summary>
    public class ModelDepartmentResponse
    {
        [JsonProperty("message")]
        public string message { get; set; }

        [JsonProperty("status")]
        public int status { get; set; }

        [JsonProperty("data")]
        public List<Department> departmentData { get; set; }

    }

    /// <summary>
    /// The dashboard payload arrives as a list under "data", even though it is one dashboard, so
    /// readers must take an element from the list.
    /// </summary>
    public class ModelManagerDashboardResponse
    {
        [JsonProperty("message")]
        public string Message { get; set; }
        [JsonProperty("status")]
        public int Status { get; set; }

        [JsonProperty("data")]
        public List<ManagerDashBoardData> DashboardData { get; set; }
    }

    /// <summary>
    /// JSON-only work-location option. Unlike Department, updatedBy here is a plain int.
    /// </summary>
    public class WorkLocationModel
    {
        [JsonProperty("workLocationId")]
        public int WorkLocationId { get; set; }

        [JsonProperty("workLocation")]
        public string WorkLocation { get; set; }

        [JsonProperty("createdBy")]
        public int CreatedBy { get; set; }

        [JsonProperty("updatedBy")]
        public int UpdatedBy { get; set; }

        /// <summary>
        /// IsSelected has no JsonProperty, so it serializes as "IsSelected" and is read back from
        /// that key when present.
        /// </summary>
        public bool IsSelected { get; set; }
    }

    /// <summary>
    /// Envelope around the list of work locations. Message and status follow the same pattern as
    /// the other response classes.
    /// </summary>
    public class GetWorkLocationResponse
    {
        [JsonProperty("message")]
        public string Message { get; set; }
        [JsonProperty("status")]
        public int Status { get; set; }
        [JsonProperty("data")]
        public List<WorkLocationModel> WorkLocationData { get; set; }
    }

    /// <summary>
    /// JSON body for recording an employee's work location on a date. bActive is sent as a boolean
    /// alongside the creator's id.
    /// </summary>
    public class SubmitWorkLocation
    {
        [JsonProperty("empId")]
        public int EmpId { get; set; }

        [JsonProperty("workLocationId")]
        public int WorkLocationId { get; set; }

        /// <summary>
        /// The date is sent as a string, so the caller must format it as the receiver expects.
        /// </summary>
        [JsonProperty("workDate")]
        public string WorkDate { get; set; }

        [JsonProperty("bActive")]
        public bool BActive { get; set; }

        [JsonProperty("createdBy")]
        public int CreatedBy { get; set; }
    }

    /// <summary>
    /// One direct report's location entry. The JSON keys "empid" and "workLocationid" use their own
    /// capitalisation, and Empid and WorkLocationid mirror it.
    /// </summary>
    public class TodaysDirectReporteeData
    {
        [JsonProperty("empid")]
        public int Empid { get; set; }

        [JsonProperty("workLocation")]
        public string WorkLocation { get; set; }

        [JsonProperty("workLocationid")]
        public int WorkLocationid { get; set; }

        [JsonProperty("firstName")]
        public string FirstName { get; set; }


        [JsonProperty("lastName")]
        public string LastName { get; set; }

        /// <summary>
        /// Unlike the string dates elsewhere, this is a DateTime, so Newtonsoft must parse the
        /// incoming date text. Deserialization fails if the value cannot be read as a date.
        /// </summary>
        [JsonProperty("workDate")]
        public System.DateTime WorkDate { get; set; }

        /// <summary>
        /// The property name EmpImagePath differs from the key "empImgPath", so the JsonProperty
        /// attribute is what binds them.
        /// </summary>
        [JsonProperty("empImgPath")]
        public string EmpImagePath { get; set; }

    }

    /// <summary>
    /// Envelope for the direct-report location list, which sits under "data" like the other
    /// responses.
    /// </summary>
    public class GetTodaysDirectReporteeResponseModel
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        [JsonProperty("data")]
        public List<TodaysDirectReporteeData> TodaysDirectReportees { get; set; }
    }

    /// <summary>
    /// JSON-only history entry. Here workDate is a string, whereas TodaysDirectReporteeData parses
    /// it as a DateTime, and survey ids are carried alongside the location.
    /// </summary>
    public class GetTeamMemberHistoryData
    {
        [JsonProperty("workLocation")]
        public string WorkLocation { get; set; }

        [JsonProperty("workLocationid")]
        public int WorkLocationid { get; set; }

        [JsonProperty("workDate")]
        public string WorkDate { get; set; }

        [JsonProperty("surveySubmissionId")]
        public int SurveySubmissionId { get; set; }

        [JsonProperty("surveyId")]
        public int SurveyId { get; set; }
    }
}
