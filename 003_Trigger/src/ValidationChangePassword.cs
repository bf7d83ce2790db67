/*
 * Checks a password change form and returns the first problem message, or null when every check
 * passes. Empty fields are tested first, then the new password's length and character rules from
 * FieldValidation, then whether the confirmation matches. Because the checks run in this order,
 * only one message is ever produced.
 */
using System;

namespace Trigger
{
   public static class ValidationChangePassword
   {
        /// <summary>
        /// To validate change password properties
        /// </summary>
        public static string Validate(ModelChangePassword modelChangePassword, string confirmNewPassword)
        {
            string message = null;
            // Reads Length directly, so a null OldPassword, NewPassword or confirmNewPassword
            // throws instead of returning a message.
            if (modelChangePassword.OldPassword.Length == 0 && modelChangePassword.NewPassword.Length == 0 && confirmNewPassword.Length == 0)
            {
                message = "Please enter all the details.";
            }
            else if (modelChangePassword.OldPassword.Length == 0)
            {
                message = "Please enter current password";
            }
            else if (modelChangePassword.NewPassword.Length == 0)
            {
                message = "Please enter new password";
            }
            else if (confirmNewPassword.Length == 0)
            {
                message = "Please enter confirm new password";
            }
            else if (!FieldValidation.IsPasswordLengthValid(modelChangePassword.NewPassword))
            {
                message = "New Password must be atleast 10 characters";
            }
            else if (!FieldValidation.ISValidPassword(modelChangePassword.NewPassword))
            {
                message = "Password should contain one special character, one uppercase character and combination of alphanumeric";
            }
            else if (String.Compare(modelChangePassword.NewPassword, confirmNewPassword) != 0)
            {
                message = "New password and password confirmation do not match";
            }
            return message;
        }
    }
}
