/*
 * Request bodies for the API. MobileServiceClientHelper serializes each object with JsonConvert,
 * so the server sees the JsonProperty names as keys, not the C# property names. Newtonsoft writes
 * every property, so an unset string goes as null and an unset int as 0 rather than being left
 * out.
 */
using Newtonsoft.Json;

namespace Trigger
{
    /// <summary>
    /// All four fields are strings and the class carries no id, so nothing in the body ties the
    /// message to an employee or a company.
    /// </summary>
    public class ModelContactSupportRequest
    {
        [JsonProperty("fullName")]
        public string FullName { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("subject")]
        public string Subject { get; set; }

        [JsonProperty("comments")]
        public string Comments { get; set; }
    }

    /// <summary>
    /// Same remark fields and keys as PublishAssessmentRequestModel; the attachment bytes of each
    /// area are in the ...Contents members, sent under the ...DocumentContents keys.
    /// </summary>
    public class ModelEditCommentRequest
    {
        /// <summary>
        /// These two keys are PascalCase while the rest of the class is camelCase; serialization
        /// copies them verbatim, so they must stay exactly as written.
        /// </summary>
        [JsonProperty("AssessmentId")]
        public int AssessmentId { get; set; }

        [JsonProperty("updatedBy")]
        public int UpdatedBy { get; set; }

        /// <summary>
        /// This is an int flag, so it goes as a JSON number, not as true or false.
        /// </summary>
        [JsonProperty("IsTriggerSent")]
        public int IsTriggerSent { get; set; }

        /// <summary>
        /// Local time as "MM-dd-yyyy HH:mm:ss".
        /// </summary>
        [JsonProperty("commentUpdDateTime")]
        public string CommentUpdDateTime { get; set; }

        /// <summary>
        /// Each of the four areas (performance, attitude, maintenance, general) repeats the same
        /// six fields: remark id, text, document name, document contents, cloud file path and a
        /// send flag.
        /// </summary>
        [JsonProperty("performanceRemarkId")]
        public int PerformanceRemarkId { get; set; }

        [JsonProperty("performance")]
        public string Performance { get; set; }

        [JsonProperty("performanceDocumentName")]
        public string PerformanceDocumentName { get; set; }

        [JsonProperty("performanceDocumentContents")]
        public string PerformanceContents { get; set; }

        [JsonProperty("performanceCloudFilePath")]
        public string PerformanceCloudFilePath { get; set; }

        [JsonProperty("isPerformanceCommentSend")]
        public int IsPerformanceCommentSend { get; set; }

        [JsonProperty("attitudeRemarkId")]
        public int AttitudeRemarkId { get; set; }

        [JsonProperty("attitude")]
        public string Attitude { get; set; }

        [JsonProperty("attitudeDocumentName")]
        public string AttitudeDocumentName { get; set; }

        [JsonProperty("attitudeDocumentContents")]
        public string AttitudeContents { get; set; }

        [JsonProperty("attitudeCloudFilePath")]
        public string AttitudeCloudFilePath { get; set; }

        [JsonProperty("isAttitudeCommentSend")]
        public int IsAttitudeCommentSend { get; set; }

        [JsonProperty("maintenanceRemarkId")]
        public int MaintenanceRemarkId { get; set; }

        [JsonProperty("maintenance")]
        public string Maintenance { get; set; }

        [JsonProperty("maintenanceDocumentName")]
        public string MaintenanceDocumentName { get; set; }

        [JsonProperty("maintenanceDocumentContents")]
        public string MaintenanceContents { get; set; }

        [JsonProperty("maintenanceCloudFilePath")]
        public string MaintenanceCloudFilePath { get; set; }

        [JsonProperty("isMaintenanceCommentSend")]
        public int IsMaintenanceCommentSend { get; set; }

        [JsonProperty("generalRemarkId")]
        public int GeneralRemarkId { get; set; }

        [JsonProperty("general")]
        public string General { get; set; }

        [JsonProperty("generalDocumentName")]
        public string GeneralDocumentName { get; set; }

        [JsonProperty("generalDocumentContents")]
        public string GeneralContents { get; set; }

        [JsonProperty("generalCloudFilePath")]
        public string GeneralCloudFilePath { get; set; }

        /// <summary>
        /// The general area's flag key ends in "RemarkSend" where the other three end in
        /// "CommentSend"; keep it as written when copying the pattern.
        /// </summary>
        [JsonProperty("isGeneralRemarkSend")]
        public int IsGeneralRemarkSend { get; set; }
    }

    /// <summary>
    /// The remark to remove is named by the body, not by the path.
    /// </summary>
    public class ModelDeleteCommentRequest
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

    public class ModelDeleteAttachmentRequest
    {
        /// <summary>
        /// Unlike ModelDeleteCommentRequest there is no employeeId; the body names only the
        /// assessment, the remark and the updater.
        /// </summary>
        [JsonProperty("assessmentId")]
        public int AssessmentId { get; set; }

        [JsonProperty("remarkId")]
        public int RemarkId { get; set; }

        [JsonProperty("updatedBy")]
        public int UpdatedBy { get; set; }
    }

    /// <summary>
    /// PascalCase keys, like EditSparkRequestModel.
    /// </summary>
    public class ModelSparkDeleteAttachmentRequest
    {
        [JsonProperty("EmpId")]
        public int EmpId { get; set; }

        [JsonProperty("SparkId")]
        public int SparkId { get; set; }

        [JsonProperty("UpdatedBy")]
        public int UpdatedBy { get; set; }
    }

    public class ModelChangeSalaryRequest
    {
        [JsonProperty("empId")]
        public int EmpId { get; set; }

        /// <summary>
        /// Being a decimal, the salary is written as a JSON number without passing through double
        /// on the way out.
        /// </summary>
        [JsonProperty("currentSalary")]
        public decimal CurrentSalary { get; set; }
    }

    public class ModelSmsNotificationRequest
    {
        [JsonProperty("empId")]
        public int EmpId { get; set; }

        /// <summary>
        /// This is a bool, so unlike the int flags elsewhere in these models it goes as true or
        /// false.
        /// </summary>
        [JsonProperty("optForSms")]
        public bool OptForSms { get; set; }
    }

    /// <summary>
    /// POST asks for a code for the phone number; PUT sends the code back to verify it.
    /// </summary>
    public class ModelGetSmsVerificationRequest
    {
        [JsonProperty("empId")]
        public int EmpId { get; set; }

        [JsonProperty("phoneNumber")]
        public string PhoneNumber { get; set; }

        /// <summary>
        /// Left unset, this goes as "code": null, because Newtonsoft writes null values by default.
        /// </summary>
        [JsonProperty("code")]
        public string Code { get; set; }
    }
}
