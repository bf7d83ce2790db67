/*
 * String keys for values kept in the app's shared preferences, gathered in one place so every read
 * and write uses the same spelling. Entries are looked up by exact string, so changing a value
 * here leaves anything already saved under the old key unreachable through the new one.
 */
namespace Trigger.Droid
{
    public static class SharedPreferenceKey
    {
        public const string IsLoggedIn = "isLoggedIn";
        public const string DeviceId = "deviceId";
        public const string ProcessId = "processId";
        public const string NewProcessId = "newProcessId";
        public const string Admin = "admin";
        public const string Executive = "executive";
        public const string Manager = "manager";

       
        /// <summary>
        /// Authorization and refresh token values are stored under these two separate keys.
        /// </summary>
        public const string AuthorizationKey = "authorizationKey";
        public const string RefreshToken = "refreshToken";
        public const string PermissionData = "permissionData";
        public const string UserName = "username";
        public const string EmployeeId = "employeeId";
        public const string UserId = "userId";
        public const string CompanyId = "companyId";
        public const string Email = "email";
        public const string BadgeCount = "badgeCount";
        /// <summary>
        /// Selected and all department ids are stored under separate keys, so writing one never
        /// replaces the other.
        /// </summary>
        public const string SelectedDepartmentIds = "selectedDepartmentIds";
        public const string AllDepartmentIds = "allDepartmentIds";
        public const string DepartmentId = "departmentId";

        public const string NonManager = "nonManager";
        public const string MyDashboardEnabled = "myDashboardEnabled";

        public const string FirstName = "firstname";
        public const string LastName = "lastname";
        public const string CompanyLogoPath = "companylogopath";

        /// <summary>
        /// The stored key is "PdfPth", not the constant's name.
        /// </summary>
        public const string PDFPath = "PdfPth";
        public const string EmpImagePath = "empImagePath";
        public const string DarkMode = "DarkMode";

        public const string IsManagerAccess = "isManagerAccess";
        public const string IsThemeChanged = "isThemeChanged";

        public const string CompanyName = "companyName";
        public const string NotificationProcessId = "notificationProcessId";
        public const string AuthorityClientId = "AuthorityClientId";

    }
}
