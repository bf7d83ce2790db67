/*
 * Defines the login exchange: the credentials request, the response whose data list holds
 * LoginData, and the models nested inside it. Each LoginData brings an Employee, which is also the
 * row type of the EmployeeDetail table. It also brings a list of PermissionData, and each of those
 * lists ActionPermission entries. GetAzureADProviderResponseModel uses the same message, status
 * and data envelope, but its data is a single object rather than a list.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using SQLite;

namespace Trigger
{
    [Table("EmployeeDetail")]
    public class Employee 
    {
        /// <summary>
        /// The key comes from the server, not from SQLite, so inserting a second employee with the
        /// same EmpId conflicts with the primary key.
        /// </summary>
        [PrimaryKey]
        [Column("empId"), JsonProperty("empId")]
        public int EmpId { get; set; }
        [Column("firstName"), JsonProperty("firstName")]
        public string FirstName { get; set; }
        [Column("middleName"), JsonProperty("middleName")]
        public string MiddleName { get; set; }
        [Column("lastName"), JsonProperty("lastName")]
        public string LastName { get; set; }
        [Column("email"), JsonProperty("email")]
        public string Email { get; set; }
        [Column("jobTitle"), JsonProperty("jobTitle")]
        public string JobTitle { get; set; }
        [Column("department"), JsonProperty("department")]
        public string Department { get; set; }
        [Column("departmentId"), JsonProperty("departmentId")]
        public int DepartmentId { get; set; }
        [Column("jobCode"), JsonProperty("jobCode")]
        public string JobCode { get; set; }
        [Column("empImgPath"), JsonProperty("empImgPath")]
        public string EmpImgPath { get; set; }
        /// <summary>
        /// The column is named companylogoPath while the JSON key is companyLogoPath. The two
        /// spellings are independent, so changing one does not change the other.
        /// </summary>
        [Column("companylogoPath"), JsonProperty("companyLogoPath")]
        public string CompanyLogoPath { get; set; }
    }

    public class GetAzureADProviderResponseModel
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        /// <summary>
        /// This holds a single provider object, not a list, so an array sent under data would fail
        /// to deserialize into this property.
        /// </summary>
        [JsonProperty("data")]
        public AzureADProviderNameModel AzureADProviderNameModel { get; set; }
    }

    public class AzureADProviderNameModel
    {
        [JsonProperty("providerName")]
        public string ProviderName { get; set; }
    }

    public class LoginData
    {
        [JsonProperty("userId")]
        public int UserId { get; set; }

        [JsonProperty("empId")]
        public int EmpId { get; set; }

        [JsonProperty("roleId")]
        public int RoleId { get; set; }

        [JsonProperty("companyid")]
        public int Companyid { get; set; }

        [JsonProperty("userName")]
        public string UserName { get; set; }

        [JsonProperty("companyname")]
        public string Companyname { get; set; }

        [JsonProperty("role")]
        public string Role { get; set; }

        [JsonProperty("empEmailId")]
        public string EmpEmailId { get; set; }

        /// <summary>
        /// This is the nested employee profile; because Employee is a table row type, the same
        /// object can be stored without copying its fields.
        /// </summary>
        [JsonProperty("employee")]
        public Employee Employee { get; set; }

        [JsonProperty("permission")]
        public List<PermissionData> Permissions { get; set; }

        [JsonProperty("key")]
        public string Key { get; set; }

        [JsonProperty("myDashboardEnabled")]
        public Boolean MyDashboardEnabled { get; set; }

        [JsonProperty("mobileThemeMode")]
        public Int32 MobileThemeMode { get; set; }

        [JsonProperty("isManagerAccess")]
        public Boolean IsManagerAccess { get; set; }
    }

    public class ModelLoginRequest
    {
        [JsonProperty("username")]
        public string UserName { get; set; }

        /// <summary>
        /// The password is placed in the request body as plain JSON text under the key password.
        /// </summary>
        [JsonProperty("password")]
        public string Password { get; set; }

        [JsonProperty("deviceType")]
        public String DeviceType { get; set; }

        [JsonProperty("deviceID")]
        public String DeviceID { get; set; }
    }

    public class ModelLoginResponse
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        /// <summary>
        /// Data is a list of LoginData, so callers have to pick an element from it; an empty or
        /// null list leaves nothing to read.
        /// </summary>
        [JsonProperty("data")]
        public List<LoginData> LoginData { get; set; }
    }

    public class PermissionData
    {
        [JsonProperty("actionId")]
        public int ActionId { get; set; }

        [JsonProperty("actions")]
        public string Actions { get; set; }

        [JsonProperty("actionPermissions")]
        public List<ActionPermission> ActionPermissions { get; set; }
    }
}
