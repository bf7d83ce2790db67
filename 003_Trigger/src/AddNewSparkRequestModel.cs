/*
 * Describes one spark request both as a row in the local SQLite table TableAddSparkRequestDetails
 * and as a JSON body through Newtonsoft attributes. Most properties carry a column name and a JSON
 * key. Several are mapped only by column: the name fields, image path, category and classification
 * text, and the error fields. Having no JsonProperty, these would still serialize under their C#
 * names with default settings. Recipients appear twice: EmpIds is a list used only in JSON, and
 * EmpIdList is a string stored in the column named EmpIds.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using SQLite;

namespace Trigger
{
    [Table("TableAddSparkRequestDetails")]
    public class AddNewSparkRequestModel
    {
        /// <summary>
        /// AutoIncrement lets SQLite assign the key on insert, so a new object can leave Id at 0.
        /// This key has no JsonProperty, so with default settings it would still be serialized as
        /// Id.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        [Column("Id")]
        public int Id { get; set; }

        [Column("EmpId")]
        [JsonProperty("EmpId")]
        public int EmpId { get; set; }

        [Column("SparkId")]
        public int SparkId { get; set; }

        [Column("SparkDate")]
        [JsonProperty("SparkDate")]
        public string SparkDate { get; set; }

        [Column("CategoryId")]
        [JsonProperty("CategoryId")]
        public int CategoryId { get; set; }

        [Column("ClassificationId")]
        [JsonProperty("ClassificationId")]
        public int ClassificationId { get; set; }

        [Column("SparkBy")]
        [JsonProperty("SparkBy")]
        public int SparkBy { get; set; }

        [Column("SparkByFirstName")]
        public string SparkByFirstName { get; set; }

        [Column("SparkByLastName")]
        public string SparkByLastName { get; set; }

        [Column("SparkToFirstName")]
        public string SparkToFirstName { get; set; }

        [Column("SparkToLastName")]
        public string SparkToLastName { get; set; }

        [Column("SparkByImagePath")]
        public string SparkByImagePath { get; set; }

        /// <summary>
        /// The column is UpdateBy but the JSON key is updatedBy, so renaming one side changes only
        /// that side's mapping.
        /// </summary>
        [Column("UpdateBy")]
        [JsonProperty("updatedBy")]
        public int UpdateBy { get; set; }

        [Column("CreatedBy")]
        [JsonProperty("CreatedBy")]
        public int CreatedBy { get; set; }

        [Column("Remarks")]
        [JsonProperty("Remarks")]
        public string Remarks { get; set; }

        [Column("SendSpark")]
        [JsonProperty("SendSpark")]
        public int SendSpark { get; set; }

        [Column("DocumentName")]
        [JsonProperty("DocumentName")]
        public string DocumentName { get; set; }

        [Column("DocumentContents")]
        [JsonProperty("DocumentContents")]
        public string DocumentContents { get; set; }

        [Column("CloudFilePath")]
        [JsonProperty("CloudFilePath")]
        public string CloudFilePath { get; set; }

        [Column("RequestId")]
        [JsonProperty("RequestId")]
        public int RequestId { get; set; }

        /// <summary>
        /// The property name, column name and JSON key all differ here: it is stored as
        /// OfflineStatus and serialized as OfflineOperation.
        /// </summary>
        [Column("OfflineStatus")]
        public int OfflineOperation { get; set; }

        [Column("Category")]
        public string Category { get; set; }

        [Column("Classification")]
        public string Classification { get; set; }

        [Column("IsOfflineSync")]
        [JsonProperty("IsOfflineSync")]
        public int IsOfflineSync { get; set; }

        [Column("DeviceType")]
        [JsonProperty("DeviceType")]
        public string DeviceType { get; set; }

        [Column("IsDeleted")]
        [JsonProperty("IsDeleted")]
        public bool IsDeleted { get; set; }

        [Column("IsDisplayEmailConfirmation")]
        [JsonProperty("isDisplayEmailConfirmation")]
        public bool IsDisplayEmailConfirmation { get; set; }

        [Column("SparkPrivacy")]
        [JsonProperty("sparkPrivacy")]
        public int SparkPrivacy { get; set; }

        [Column("IsError")]
        public bool IsError { get; set; }

        [Column("Error")]
        public string Error { get; set; }

        /// <summary>
        /// Ignore keeps sqlite-net from trying to map a List to a column. The list travels only in
        /// JSON and is null after an object is read back from the table.
        /// </summary>
        [JsonProperty("empIds")]
        [Ignore]
        public List<int> EmpIds { get; set; }

        /// <summary>
        /// This property shares no attribute with EmpIds above, so nothing in this class keeps the
        /// two in step.
        /// </summary>
        [Column("EmpIds")]
        public string EmpIdList { get; set; }

        [Column("SparkReceiverNames")]
        public string SparkReceiverNames { get; set; }
    }
}
