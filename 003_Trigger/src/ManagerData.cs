/*
 * Holds manager-related data shapes. ManagerData is both a JSON object and a row in the
 * ManagerDetail table, while SendActionRequestModel, ActionRequestDetail and DeepLinkingData are
 * JSON-only. JSON keys mix camelCase, lowercase and PascalCase, and each is written exactly as its
 * JsonProperty gives it. A change to a key therefore means editing that attribute, not the
 * property name.
 */
using Newtonsoft.Json;
using SQLite;

namespace Trigger
{
    /// <summary>
    /// No member is marked PrimaryKey, so sqlite-net has no key to update or replace rows by, and
    /// inserting the same EmpId twice yields two rows.
    /// </summary>
    [Table("ManagerDetail")]
    public class ManagerData
    {
        [Column("EmpId")]
        [JsonProperty("empId")]
        public int EmpId { get; set; }

        [Column("CompanyId")]
        [JsonProperty("companyid")]
        public int CompanyId { get; set; }

        [Column("FirstName")]
        [JsonProperty("firstName")]
        public string FirstName { get; set; }

        [Column("LastName")]
        [JsonProperty("lastName")]
        public string LastName { get; set; }

        [Column("DepartmentId")]
        [JsonProperty("departmentId")]
        public int DepartmentId { get; set; }

        [Column("ManagerId")]
        [JsonProperty("managerId")]
        public int ManagerId { get; set; }

        [Column("EmpStatus")]
        [JsonProperty("empStatus")]
        public bool EmpStatus { get; set; }

        [Column("RoleId")]
        [JsonProperty("roleId")]
        public int RoleId { get; set; }

        [Column("ActionId")]
        [JsonProperty("actionId")]
        public int ActionId { get; set; }

        /// <summary>
        /// This column has no JsonProperty, so with default settings it serializes as IsChecked,
        /// and incoming JSON without it leaves it false.
        /// </summary>
        [Column("IsChecked")]
        public bool IsChecked { get; set; }
    }

    public class SendActionRequestModel
    {
        [JsonProperty("EmpId")]
        public int EmpId { get; set; }

        /// <summary>
        /// A single string rather than a list of ids, so its separator format depends on the code
        /// that builds it.
        /// </summary>
        [JsonProperty("EmpIdList")]
        public string EmpIdList { get; set; }

        [JsonProperty("actionid")]
        public int ActionId { get; set; }

        [JsonProperty("Remarks")]
        public string Remarks { get; set; }

        [JsonProperty("createdby")]
        public int Createdby { get; set; }
    }

    public class ActionRequestDetail
    {
        [JsonProperty("empId")]
        public int EmpId { get; set; }

        /// <summary>
        /// A string kept separate from the int EmpId above; the two are distinct JSON keys.
        /// </summary>
        [JsonProperty("employeeId")]
        public string EmployeeId { get; set; }

        [JsonProperty("departmentId")]
        public int DepartmentId { get; set; }

        [JsonProperty("firstName")]
        public string FirstName { get; set; }

        [JsonProperty("lastName")]
        public string LastName { get; set; }

        [JsonProperty("sendSpark")]
        public bool SendSpark { get; set; }

        [JsonProperty("sendTrigger")]
        public bool SendTrigger { get; set; }

        [JsonProperty("managerId")]
        public int ManagerId { get; set; }

        [JsonProperty("empRelation")]
        public int EmpRelation { get; set; }

        [JsonProperty("teamType")]
        public int TeamType { get; set; }

        [JsonProperty("result")]
        public int Result { get; set; }

        [JsonProperty("protectionLevel")]
        public int ProtectionLevel { get; set; }
    }

    public class DeepLinkingData
    {
        /// <summary>
        /// Every id in this class is a string, unlike the int ids elsewhere, so callers must parse
        /// them before using them as numbers.
        /// </summary>
        [JsonProperty("empId")]
        public string EmpId { get; set; }

        [JsonProperty("managerId")]
        public string ManagerId { get; set; }

        [JsonProperty("actionId")]
        public string ActionId { get; set; }

        [JsonProperty("requestId")]
        public string RequestId { get; set; }
    }
}
