/*
 * Holds one request with its action, status, remark and creation date as read from JSON. It has
 * the same id, action and status fields as MyRequestData, but carries manager names instead of
 * first and last names and has no SQLite table attributes.
 */
using System;
using Newtonsoft.Json;

namespace Trigger
{
    public class CreateRequestData
    {
        [JsonProperty("id")]
        public int Id { get; set; }
        [JsonProperty("managerId")]
        public int ManagerId { get; set; }
        [JsonProperty("actionId")]
        public int ActionId { get; set; }
        [JsonProperty("action")]
        public string Action { get; set; }
        [JsonProperty("requestStatus")]
        public int RequestStatus { get; set; }
        [JsonProperty("requestStatusName")]
        public string RequestStatusName { get; set; }
        [JsonProperty("managerFirstName")]
        public string ManagerFirstName { get; set; }
        [JsonProperty("managerLastName")]
        public string ManagerLastName { get; set; }
        [JsonProperty("remarks")]
        public string Remarks { get; set; }
        [JsonProperty("createdDate")]
        public DateTime CreatedDate { get; set; }
    }
}
