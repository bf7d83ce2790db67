using System.Collections.Generic;

namespace Trigger
{
    /// <summary>
    /// Screen and event names for analytics. The values are lower snake case.
    /// </summary>
    public static class EventName
    {
        /// <summary>
        /// Login Screen
        /// </summary>
        public const string Login = "login";
        /// <summary>
        /// Dashboard Screen
        /// </summary>
        public const string Dashboard = "dashboard";
        /// <summary>
        /// Employee List Screen
        /// </summary>
        public const string EmployeeList = "employee_list";
        /// <summary>
        /// Trigger Employee Screen
        /// </summary>
        public const string TriggerEmployee = "trigger_employee";
        /// <summary>
        /// Change Profile Picture screen
        /// </summary>
        public const string ChangeProfilePicture = "change_profile_picture";
        /// <summary>
        /// Change password
        /// </summary>
        public const string ChangePassword = "change_password";
    }
}
