/*
 * Holds one employee score card, both as returned in an assessment response and as a row of the
 * ScoreCardDetail table. The fields fall into three groups: some have only a JSON key, some have
 * both a JSON key and a column, and some have only a column. sqlite-net still stores the fields
 * that have only a JSON key, under their property names, because none of them is marked Ignore.
 */
using Newtonsoft.Json;
using SQLite;
using System;

namespace Trigger
{
    [Table("ScoreCardDetail")]
    public class ScoreCardData
    {
        /// <summary>
        /// The table declares no primary key, so nothing stops the same AssessmentId and EmpId pair
        /// from being stored twice.
        /// </summary>
        [Column("AssessmentId"), JsonProperty("assessmentId")]
        public int AssessmentId { get; set; }

        [Column("EmpId"), JsonProperty("empId")]
        public int EmpId { get; set; }

        [JsonProperty("companyId")]
        public int CompanyId { get; set; }

        [JsonProperty("empName")]
        public string EmpName { get; set; }

        [JsonProperty("empScore")]
        public int EmpScore { get; set; }

        [JsonProperty("empScoreRank"), Column("EmpScoreRank")]
        public string EmpScoreRank { get; set; }

        /// <summary>
        /// This is a non-nullable DateTime, so a JSON null or an unparseable value fails
        /// deserialization of the response.
        /// </summary>
        [JsonProperty("ratingDate")]
        public DateTime RatingDate { get; set; }

        [JsonProperty("assessmentPeriod")]
        public string AssessmentPeriod { get; set; }

        [JsonProperty("assessmentById")]
        public int AssessmentById { get; set; }

        [JsonProperty("assessmentBy")]
        public string AssessmentBy { get; set; }

        [JsonProperty("scoreRemarks"), Column("ScoreRemarks")]
        public string ScoreRemarks { get; set; }

        [JsonProperty("generalScoreRank"), Column("GeneralScoreRank")]
        public string GeneralScoreRank { get; set; }

        [JsonProperty("managerAction"), Column("ManagerAction")]
        public string ManagerAction { get; set; }

        [JsonProperty("scoreSummary"), Column("ScoreSummary")]
        public string ScoreSummary { get; set; }

        [JsonProperty("emailContent"), Column("EmailContent")]
        public string EmailContent { get; set; }

        [JsonProperty("employeeEmail"), Column("EmployeeEmail")]
        public string EmployeeEmail { get; set; }

        [JsonProperty("isSurveyActive"), Column("IsSurveyActive")]
        public Boolean IsSurveyActive { get; set; }

        [JsonProperty("isSurveyMandatory"), Column("IsSurveyMandatory")]
        public Boolean IsSurveyMandatory { get; set; }

        /// <summary>
        /// IsTriggerSent is an int, SendTrigger below is a Boolean, and
        /// ModelAssessmentRequest.SendTrigger is an int, so moving values between them needs an
        /// explicit conversion.
        /// </summary>
        [JsonProperty("isTriggerSent"), Column("IsTriggerSent")]
        public int IsTriggerSent { get; set; }

        [JsonProperty("sendTrigger")]
        public Boolean SendTrigger { get; set; }

        /// <summary>
        /// From here on only Column is set, so Json.NET reads and writes these fields under their
        /// property names and matches them case-insensitively when reading.
        /// </summary>
        [Column("FirstName")]
        public string FirstName { get; set; }

        [Column("LastName")]
        public string LastName { get; set; }

        [Column("AssessmentDate")]
        public string AssessmentDate { get; set; }

        [Column("EmpRelation")]
        public int EmpRelation { get; set; }

        [Column("DepartmentId")]
        public int DepartmentId { get; set; }

        [Column("TeamType")]
        public int TeamType { get; set; }

        [Column("SendSpark")]
        public Boolean SendSpark { get; set; }

        [Column("ProtectionLevel")]
        public int ProtectionLevel { get; set; }

        [Column("JoiningDate")]
        public string JoiningDate { get; set; }
    }
}
