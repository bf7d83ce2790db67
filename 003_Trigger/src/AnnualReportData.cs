/*
 * Defines the JSON shapes for an employee's annual report. AnnualReportData is read with its
 * evaluation, comment and spark lists, and SendAnnualReportRequest carries much the same fields
 * back out along with ids, a remark, a signature and a mail flag. EmailData picks the document
 * name out of a reply, YearData lists review years, and SendActionWiseEmailRequest with
 * EmployeeSparkDetail describes one email action and the sparks it covers. No list property has an
 * initializer, so each stays null when its key is missing from the JSON. Properties without
 * [JsonProperty] are written under their C# names, and on read Json.NET matches keys to them
 * ignoring case.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Trigger
{
    // Model for comments
    public class CommentDetail
    {
        /// <summary>
        /// Has no [JsonProperty], but a key such as "commentId" still binds on read because
        /// Json.NET matches names ignoring case.
        /// </summary>
        public int CommentId { get; set; }

        [JsonProperty("commentDate")]
        public string CommentDate { get; set; }

        [JsonProperty("commentBy")]
        public string CommentBy { get; set; }

        [JsonProperty("generalRemarks")]
        public string GeneralRemarks { get; set; }

        /// <summary>
        /// This sent state, like the four Is...Send fields below, is an int rather than a bool, so
        /// callers test it as a number.
        /// </summary>
        [JsonProperty("isTriggerSent")]
        public int IsTriggerSent { get; set; }

        /// <summary>
        /// Without an attribute it is written as "IsSelected". On read it is set only if the JSON
        /// has a key of that name in any case; otherwise it stays false.
        /// </summary>
        public bool IsSelected { get; set; }

        [JsonProperty("scoreSummary")]
        public string ScoreSummary { get; set; }

        [JsonProperty("performance")]
        public string Performance { get; set; }

        [JsonProperty("attitude")]
        public string Attitude { get; set; }

        [JsonProperty("maintenance")]
        public string Maintenance { get; set; }

        /// <summary>
        /// Performance, attitude, maintenance and general remarks each have their own Category
        /// string and Is...Send int, held as separate properties rather than a list.
        /// </summary>
        [JsonProperty("performanceCategory")]
        public string PerformanceCategory { get; set; }

        [JsonProperty("attitudeCategory")]
        public string AttitudeCategory { get; set; }

        [JsonProperty("maintenanceCategory")]
        public string MaintenanceCategory { get; set; }

        [JsonProperty("generalCategory")]
        public string GeneralCategory { get; set; }

        [JsonProperty("isPerformanceCommentSend")]
        public int IsPerformanceCommentSend { get; set; }

        [JsonProperty("isAttitudeCommentSend")]
        public int IsAttitudeCommentSend { get; set; }

        [JsonProperty("isMaintenanceCommentSend")]
        public int IsMaintenanceCommentSend { get; set; }

        [JsonProperty("isGeneralRemarkSend")]
        public int IsGeneralRemarkSend { get; set; }
    }

    // Model for sparks
    public class SparkDetail
    {
        public int SparkId { get; set; }

        [JsonProperty("sparkDate")]
        public string SparkDate { get; set; }

        [JsonProperty("sparkBy")]
        public string SparkBy { get; set; }

        [JsonProperty("category")]
        public string Category { get; set; }

        [JsonProperty("classification")]
        public string Classification { get; set; }

        [JsonProperty("sparkRemarks")]
        public string SparkRemarks { get; set; }

        [JsonProperty("isSparkSent")]
        public int IsSparkSent { get; set; }

        public bool IsSelected { get; set; }
    }

    // Main model for Annual Report
    public class AnnualReportData
    {
        [JsonProperty("employeeID")]
        public string EmployeeID { get; set; }

        [JsonProperty("employeeFirstName")]
        public string EmployeeFirstName { get; set; }

        [JsonProperty("employeeLastName")]
        public string EmployeeLastName { get; set; }

        [JsonProperty("employeePosition")]
        public string EmployeePosition { get; set; }

        [JsonProperty("managerFirstName")]
        public string ManagerFirstName { get; set; }

        [JsonProperty("managerLastName")]
        public string ManagerLastName { get; set; }

        [JsonProperty("department")]
        public string Department { get; set; }

        /// <summary>
        /// Rank and summary are strings, so any number formatting comes from the JSON as received.
        /// </summary>
        [JsonProperty("yearlyScoreRank")]
        public string YearlyScoreRank { get; set; }

        [JsonProperty("scoreSummary")]
        public string ScoreSummary { get; set; }

        [JsonProperty("employeeRemarks")]
        public string EmployeeRemarks { get; set; }

        // Evaluation data
        [JsonProperty("evaluationDetails")]
        public List<EvaluationDetail> EvaluationDetails { get; set; }

        // Comments data
        [JsonProperty("commentDetails")]
        public List<CommentDetail> CommentDetails { get; set; }

        // Sparks data
        [JsonProperty("sparkDetails")]
        public List<SparkDetail> SparkDetails { get; set; }

        /// <summary>
        /// This property and the two below have no [JsonProperty], so on output their keys use the
        /// C# names as written.
        /// </summary>
        public string LeaveComment { get; set; }

        // Selected year
        public string SelectedYear { get; set; }

        // Signature as Base64
        public string SignatureBase64 { get; set; }
    }

    // Model for available years
    public class YearData
    {
        /// <summary>
        /// Kept as a string, so sorting years as text matches numeric order only while they have
        /// the same number of digits.
        /// </summary>
        [JsonProperty("reviewYear")]
        public string ReviewYear { get; set; }

        public bool IsSelected { get; set; }
    }

    /// <summary>
    /// Json.NET writes these key names exactly as given, so the mixed case matters: "YearId",
    /// "EmpId", "UserId", "Remark", "DocumentName" and "CompanyLogo" start uppercase, and the rest
    /// start lowercase. EmpId is an int while AnnualReportData.EmployeeID is a string, so filling
    /// it from a report needs a parse, which fails on non-numeric text.
    /// </summary>
    public class SendAnnualReportRequest
    {
        [JsonProperty("YearId")]
        public string YearId { get; set; }

        [JsonProperty("EmpId")]
        public int EmpId { get; set; }

        [JsonProperty("employeeFirstName")]
        public string EmployeeFirstName { get; set; }

        [JsonProperty("employeeLastName")]
        public string EmployeeLastName { get; set; }

        [JsonProperty("UserId")]
        public int UserId { get; set; }

        [JsonProperty("managerFirstName")]
        public string ManagerFirstName { get; set; }

        [JsonProperty("managerLastName")]
        public string ManagerLastName { get; set; }

        [JsonProperty("department")]
        public string Department { get; set; }

        [JsonProperty("Remark")]
        public string Remark { get; set; }

        [JsonProperty("DocumentName")]
        public string DocumentName { get; set; }

        [JsonProperty("employeePosition")]
        public string EmployeePosition { get; set; }

        [JsonProperty("scoreSummary")]
        public string ScoreSummary { get; set; }

        [JsonProperty("employeeRemarks")]
        public string EmployeeRemarks { get; set; }

        /// <summary>
        /// A bool, unlike the int flags on the detail models.
        /// </summary>
        [JsonProperty("sendMail")]
        public bool SendMail { get; set; }

        [JsonProperty("evaluationDate")]
        public string EvaluationDate { get; set; }

        /// <summary>
        /// The logo and Signature are plain strings, so a Base64 value from
        /// AnnualReportData.SignatureBase64 can be assigned here without conversion.
        /// </summary>
        [JsonProperty("CompanyLogo")]
        public string CompanyLogo { get; set; }

        [JsonProperty("evaluationDetails")]
        public List<EvaluationDetail> EvaluationDetails { get; set; }

        [JsonProperty("commentDetails")]
        public List<CommentDetail> CommentDetails { get; set; }

        [JsonProperty("sparkDetails")]
        public List<SparkDetail> SparkDetails { get; set; }

        [JsonProperty("signature")]
        public string Signature { get; set; }

        [JsonProperty("reportDuration")]
        public string ReportDuration { get; set; }
    }

    // Model for email response
    public class EmailData
    {
        /// <summary>
        /// Reads "documentName" with a lowercase first letter, while SendAnnualReportRequest writes
        /// "DocumentName". On read both spellings bind, because matching ignores case.
        /// </summary>
        [JsonProperty("documentName")]
        public string DocumentName { get; set; }
    }
    /// <summary>
    /// SendSpark and SendTrigger are ints like the other sent flags. EmployeeSparkDetails pairs
    /// employee and spark ids, each with its own address.
    /// </summary>
    public class SendActionWiseEmailRequest
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("actionId")]
        public int ActionId { get; set; }

        [JsonProperty("employeeEmail")]
        public string EmployeeEmail { get; set; }

        [JsonProperty("sendSpark")]
        public int SendSpark { get; set; }

        [JsonProperty("sendTrigger")]
        public int SendTrigger { get; set; }

        [JsonProperty("emailContent")]
        public string EmailContent { get; set; }

        [JsonProperty("employeeSparkDetails")]
        public List<EmployeeSparkDetail> EmployeeSparkDetails { get; set; }
    }

    /// <summary>
    /// Each entry carries its own EmployeeEmail next to the top-level one, so one request can hold
    /// a different address per employee and spark.
    /// </summary>
    public class EmployeeSparkDetail
    {
        [JsonProperty("empId")]
        public int EmpId { get; set; }

        [JsonProperty("sparkId")]
        public int SparkId { get; set; }

        [JsonProperty("employeeEmail")]
        public string EmployeeEmail { get; set; }
    }
}
