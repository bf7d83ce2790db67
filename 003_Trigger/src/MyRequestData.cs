/*
 * Maps one request both to the MyRequestDetail table through sqlite-net and to JSON, with action,
 * status, name, creation date and remark fields. No property is marked [PrimaryKey], so the class
 * declares no key of its own.
 */
using System;
using Newtonsoft.Json;
using SQLite;

namespace Trigger
{
    [Table("MyRequestDetail")]
    public class MyRequestData
    {
        [Column("Id")]
        [JsonProperty("id")]
        public int Id { get; set; }

        [Column("EmpId")]
        [JsonProperty("empId")]
        public int EmpId { get; set; }

        [Column("ActionId")]
        [JsonProperty("actionId")]
        public int ActionId { get; set; }

        [Column("Action")]
        [JsonProperty("action")]
        public string Action { get; set; }

        [Column("RequestStatus")]
        [JsonProperty("requestStatus")]
        public int RequestStatus { get; set; }

        [Column("RequestStatusName")]
        [JsonProperty("requestStatusName")]
        public string RequestStatusName { get; set; }

        [Column("FirstName")]
        [JsonProperty("firstName")]
        public string FirstName { get; set; }

        [Column("LastName")]
        [JsonProperty("lastName")]
        public string LastName { get; set; }

        [Column("CreatedDate")]
        [JsonProperty("createdDate")]
        public DateTime CreatedDate { get; set; }

        /// <summary>
        /// The column is named "Remark" but the JSON key is "remarks", so renaming one side does
        /// not change the other.
        /// </summary>
        [Column("Remark")]
        [JsonProperty("remarks")]
        public string Remarks { get; set; }
    }
}
