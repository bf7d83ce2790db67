/*
 * Returns a message for a missing username or password, or null when both are present. The
 * combined check comes first, so an empty form yields one message.
 */
namespace Trigger
{
    public static class ValidationLogin
    {
        public static string Validate(ModelLoginRequest modelLoginRequest)
        {
            string message = null;
            // A null UserName or Password throws on Length.
            if (modelLoginRequest.UserName.Length == 0 && modelLoginRequest.Password.Length == 0)
            {
                message = "Please enter all the details.";
            }
            else if (modelLoginRequest.UserName.Length == 0)
            {
                message = "Please enter Username.";
            }
            else if (modelLoginRequest.Password.Length == 0)
            {
                message = "Please enter Password.";
            }
            return message;
        }
    }
}
