/*
 * Returns a prompt when the email is null or empty, otherwise null; no format check is done here.
 */
namespace Trigger
{
    public static class ValidationResetPassword
    {
        public static string Validate(ModelResetPasswordRequest modelResetPasswordRequest)
        {
            string message = null;
            if (string.IsNullOrEmpty(modelResetPasswordRequest.Email))
            {
                message = "Enter email address";
            }
            return message;
        }
    }
}
