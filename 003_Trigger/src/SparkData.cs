using System.Collections.Generic;
using Newtonsoft.Json;
using SQLite;

namespace Trigger
{
    /// <summary>
    /// One spark received or sent, as listed on the dashboard and stored in table "SparkDetail".
    /// Keyed by SparkId, so storing the same spark twice conflicts rather than adding a row.
    /// </summary>
    [Table("SparkDetail")]
    public class SparkData
    {
        [Column("EmpId")]
        [JsonProperty("empId")]
        public int EmpId { get; set; }

        [PrimaryKey, Column("SparkId")]
        [JsonProperty("sparkId")]
        public int SparkId { get; set; }

        [Column("CategoryId")]
        [JsonProperty("categoryId")]
        public int CategoryId { get; set; }

        [Column("Category")]
        [JsonProperty("category")]
        public string Category { get; set; }

        /// <summary>
        /// UTC date text in the form "yyyy-MM-dd'T'HH:mm:ss".
        /// </summary>
        [Column("SparkDate")]
        [JsonProperty("sparkDate")]
        public string SparkDate { get; set; }

        [Column("SparkBy")]
        [JsonProperty("sparkBy")]
        public int SparkBy { get; set; }

        [Column("SparkByFirstName")]
        [JsonProperty("sparkByFirstName")]
        public string SparkByFirstName { get; set; }

        [Column("SparkByLastName")]
        [JsonProperty("sparkByLastName")]
        public string SparkByLastName { get; set; }

        [Column("Remarks")]
        [JsonProperty("remarks")]
        public string Remarks { get; set; }

        [Column("ViaSms")]
        [JsonProperty("viaSms")]
        public bool ViaSms { get; set; }

        [Column("Active")]
        [JsonProperty("active")]
        public bool Active { get; set; }

        [Column("CreatedBy")]
        [JsonProperty("createdBy")]
        public int CreatedBy { get; set; }

        [Column("UpdatedBy")]
        [JsonProperty("updatedBy")]
        public int UpdatedBy { get; set; }

        [Column("Result")]
        [JsonProperty("result")]
        public int Result { get; set; }

        [Column("SparkByImgPath")]
        [JsonProperty("sparkByImgPath")]
        public string SparkByImgPath { get; set; }

        [Column("ClassificationId")]
        [JsonProperty("classificationId")]
        public int ClassificationId { get; set; }

        [Column("Classification")]
        [JsonProperty("classification")]
        public string Classification { get; set; }

        [Column("DocumentName")]
        [JsonProperty("documentName")]
        public string DocumentName { get; set; }

        [Column("DocumentContents")]
        [JsonProperty("documentContents")]
        public string DocumentContents { get; set; }

        [Column("CloudFilePath")]
        [JsonProperty("cloudFilePath")]
        public string CloudFilePath { get; set; }

        [Column("CompanyId")]
        [JsonProperty("companyId")]
        public int CompanyId { get; set; }

        [Column("EmployeeEmail")]
        [JsonProperty("employeeEmail")]
        public string EmployeeEmail { get; set; }

        /// <summary>
        /// The email text the server prepared for this spark; sent back with SendActionWiseEmail.
        /// </summary>
        [Column("EmailContent")]
        [JsonProperty("emailContent")]
        public string EmailContent { get; set; }

        [Column("ApprovalStatus")]
        [JsonProperty("approvalStatus")]
        public int ApprovalStatus { get; set; }

        [Column("ApprovalBy")]
        [JsonProperty("approvalBy")]
        public int ApprovalBy { get; set; }

        [Column("ApprovalDate")]
        [JsonProperty("approvalDate")]
        public string ApprovalDate { get; set; }

        [Column("RejectionRemark")]
        [JsonProperty("rejectionRemark")]
        public string RejectionRemark { get; set; }

        /// <summary>
        /// 1 when the spark has been sent by email, otherwise 0.
        /// </summary>
        [Column("IsSparkSent")]
        [JsonProperty("isSparkSent")]
        public int IsSparkSent { get; set; }

        [Column("DeviceType")]
        [JsonProperty("deviceType")]
        public string DeviceType { get; set; }

        [Column("IsOfflineSync")]
        [JsonProperty("isOfflineSync")]
        public int IsOfflineSync { get; set; }

        [Column("IsError")]
        [JsonProperty("isError")]
        public bool IsError { get; set; }

        [Column("ErrorMsg")]
        [JsonProperty("errorMsg")]
        public string ErrorMsg { get; set; }

        [Column("IsDeleted")]
        [JsonProperty("isDeleted")]
        public bool IsDeleted { get; set; }

        /// <summary>
        /// 1 marks a private spark.
        /// </summary>
        [Column("SparkPrivacy")]
        [JsonProperty("sparkPrivacy")]
        public int SparkPrivacy { get; set; }

        /// <summary>
        /// Ignored by SQLite because a List cannot be stored; the receivers of the spark.
        /// </summary>
        [Ignore]
        [JsonProperty("employeeSparkDetails")]
        public List<EmployeeSparkDetail> EmployeeSparkDetails { get; set; }

        /// <summary>
        /// Ignored by SQLite; replies are stored apart in table "SparkReplyDetail".
        /// </summary>
        [Ignore]
        [JsonProperty("sparkReplys")]
        public List<SparkReplyData> SparkReplys { get; set; }
    }
}
