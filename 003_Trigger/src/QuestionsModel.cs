/*
 * Maps the question list response, whose data is a list of CategoryData, and the question row kept
 * in the QuestionDetail table. Answers travel only in JSON, while the fields from QuestionNo
 * onward are table columns with no explicit JSON names.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using SQLite;

namespace Trigger
{
    public class ModelQuestionListResponse
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        [JsonProperty("data")]
        public List<CategoryData> CategoryDataList { get; set; }
    }

    [Table("QuestionDetail")]
    public class Questionnery
    {
        /// <summary>
        /// Id is the server's question id and also the primary key, so a repeated question with the
        /// same Id conflicts on insert.
        /// </summary>
        [PrimaryKey]
        [Column("id"), JsonProperty("id")]
        public int Id { get; set; }

        [Column("categoryid"), JsonProperty("categoryid")]
        public int CategoryId { get; set; }

        [Column("category"), JsonProperty("category")]
        public string Category { get; set; }

        [Column("questions"), JsonProperty("questions")]
        public string Questions { get; set; }

        [Column("isActive"), JsonProperty("isActive")]
        public Boolean IsActive { get; set; }

        [Column("createdby"), JsonProperty("createdby")]
        public int CreatedBy { get; set; }

        [Column("updatedby"), JsonProperty("updatedby")]
        public int UpdatedBy { get; set; }

        /// <summary>
        /// SQLite ignores this property, so a question read back from the table has a null
        /// AnswerList.
        /// </summary>
        [JsonProperty("answers")]
        [Ignore]
        public List<Answer> AnswerList { get; set; }

        /// <summary>
        /// These fields have no JsonProperty, so Json.NET uses the property names and matches them
        /// case-insensitively when reading.
        /// </summary>
        [Column("questionNo")]
        public int QuestionNo { get; set; }

        [Column("totalQuestion")]
        public int TotalQuestion { get; set; }

        [Column("DocumentName")]
        public String DocumentName { get; set; }

        [Column("DocumentContents")]
        public String DocumentContents { get; set; }

        [Column("Remarks")]
        public string Remarks { get; set; }

        [Column("IsCategory")]
        public bool IsCategory { get; set; }

        [Column("IsCommentSend")]
        public bool IsCommentSend { get; set; }

        [Column("CloudFilePath")]
        public string CloudFilePath { get; set; }

    }
}
