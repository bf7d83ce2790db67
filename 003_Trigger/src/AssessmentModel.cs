/*
 * Holds the assessment that is sent to the server and kept locally in the Assessment table, plus
 * the reply, whose data is a list of ScoreCardData rows. A request is one row here, but its
 * AssessmentDetailList travels only in JSON. IsOfflineSync, IsError and ErrorMessage are columns
 * stored beside the payload fields.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using SQLite;

namespace Trigger
{
    [Table("Assessment")]
    public class ModelAssessmentRequest
    {
        /// <summary>
        /// SQLite assigns this local key on insert. It has no JsonProperty, so it is also written
        /// to JSON under the name Id.
        /// </summary>
        [PrimaryKey, AutoIncrement, Column("Id")]
        public int Id { get; set; }
        [Column("AssessmentId")]
        public int AssessmentId { get; set; }
        [Column("EmpId"), JsonProperty("empid")]
        public int EmpId { get; set; }

        /// <summary>
        /// The name columns have no JsonProperty, so Json.NET writes them as EmpFirstName and
        /// EmpLastName rather than under their column names.
        /// </summary>
        [Column("FirstName")]
        public String EmpFirstName { get; set; }
        [Column("Lastname")]
        public String EmpLastName { get; set; }

        [Column("AssessmentDate"), JsonProperty("assessmentDate")]
        public String AssessmentDate { get; set; }

        [Column("AssessmentBy"), JsonProperty("assessmentBy")]
        public int AssessmentBy { get; set; }

        [Column("AssessmentPeriod"), JsonProperty("assessmentPeriod")]
        public String AssessmentPeriod { get; set; }

        [Column("Remarks"), JsonProperty("remarks")]
        public String Remarks { get; set; }

        [Column("DocumentName"), JsonProperty("documentName")]
        public String DocumentName { get; set; }

        [Column("DocumentContents"), JsonProperty("documentContents")]
        public String DocumentContents { get; set; }

        [Column("CreatedBy"), JsonProperty("createdby")]
        public int CreatedBy { get; set; }

        /// <summary>
        /// Unlike its neighbours, this JSON key keeps the PascalCase form CloudFilePath.
        /// </summary>
        [Column("CloudFilePath"), JsonProperty("CloudFilePath")]
        public String CloudFilePath { get; set; }

        [Column("SendTrigger"), JsonProperty("sendTrigger")]
        public int SendTrigger { get; set; }

        [Column("IsGeneralRemarkSend"), JsonProperty("isGeneralRemarkSend")]
        public int IsGeneralRemarkSend { get; set; }

        [Column("RequestId"), JsonProperty("requestId")]
        public int RequestId { get; set; }

        [Column("IsOfflineSync"), JsonProperty("isOfflineSync")]
        public int IsOfflineSync { get; set; }

        [Column("DeviceType"), JsonProperty("deviceType")]
        public String DeviceType { get; set; }

        [Column("IsError"), JsonProperty("isError")]
        public Boolean IsError { get; set; }

        [Column("ErrorMessage"), JsonProperty("errorMsg")]
        public String ErrorMessage { get; set; }

        /// <summary>
        /// SQLite ignores this property, so a request read back from the table has a null detail
        /// list.
        /// </summary>
        [Ignore]
        [JsonProperty("empassessmentdet")]
        public List<AssessmentDetail> AssessmentDetailList { get; set; }
    }


    public class ModelAssessmentResponse
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        [JsonProperty("data")]
        public List<ScoreCardData> ScoreCardDataList { get; set; }
    }
}
