/*
 * Returns a message naming the missing subject or message text, or null when both are filled in;
 * if both are empty, one combined message is returned.
 */
namespace Trigger
{
    public static class ValidationContactSupport
    {
        public static string Validate(ModelContactSupportRequest modelContactSupportRequest)
        {
            string message = null;
            // Both fields are read through Length, so a null Subject or Comments throws.
            if (modelContactSupportRequest.Subject.Length == 0 && modelContactSupportRequest.Comments.Length == 0)
            {
                message = "Please enter all the details.";
            }
            else if (modelContactSupportRequest.Subject.Length == 0)
            {
                message = "Please enter Subject.";
            }
            else if (modelContactSupportRequest.Comments.Length == 0)
            {
                message = "Please enter Message.";
            }
            return message;
        }
    }
}
