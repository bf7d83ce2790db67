/*
 * Describes a spark awaiting approval as both a JSON object and a row in UnapprovedSparksDetail.
 * It holds two people, EmpId and SparkBy, each with a first and last name. It also holds the
 * approval status, the approver id, a rejection remark and created and updated ids.
 */
using Newtonsoft.Json;
using SQLite;

namespace Trigger
{
    [Table("UnapprovedSparksDetail")]
    public class UnapprovedSparkData
    {
        [Column("EmpId")]
        [JsonProperty("empId")]
        public int EmpId { get; set; }

        [Column("FirstName")]
        [JsonProperty("firstName")]
        public string FirstName { get; set; }

        [Column("LastName")]
        [JsonProperty("lastName")]
        public string LastName { get; set; }

        /// <summary>
        /// SparkId is the key, so storing the same spark again conflicts with its existing row
        /// instead of adding a new one.
        /// </summary>
        [PrimaryKey, Column("SparkId")]
        [JsonProperty("sparkId")]
        public int SparkId { get; set; }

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

        /// <summary>
        /// ApprovalStatus is a bare int, and its values are not defined in this class.
        /// </summary>
        [Column("ApprovalStatus")]
        [JsonProperty("approvalStatus")]
        public int ApprovalStatus { get; set; }

        [Column("ApprovalBy")]
        [JsonProperty("approvalBy")]
        public int ApprovalBy { get; set; }

        [Column("RejectionRemark")]
        [JsonProperty("rejectionRemark")]
        public string RejectionRemark { get; set; }

        [Column("CreatedBy")]
        [JsonProperty("createdBy")]
        public int CreatedBy { get; set; }

        [Column("UpdatedBy")]
        [JsonProperty("updatedBy")]
        public int UpdatedBy { get; set; }
    }
}
