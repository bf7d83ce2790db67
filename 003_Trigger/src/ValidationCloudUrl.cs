/*
 * Returns an error message for an empty or malformed cloud URL, or null when FieldValidation
 * accepts it.
 */
namespace Trigger
{
    public static class ValidationCloudUrl
    {
        public static string Validate(string cloudUrl)
        {
            string message = null;
            // A null cloudUrl throws here rather than being reported.
            if (cloudUrl.Length == 0)
            {
                message = "Please enter a Cloud URL.";
            }
            else if (!FieldValidation.IsUrlValid(cloudUrl))
            {
                message = "Please enter a valid Cloud URL.";
            }
            return message;
        }
    }
}
