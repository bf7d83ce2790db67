/*
 * Returns the message of the first failing check, or null: city, state and zip must be non-empty,
 * the phone must pass FieldValidation, and then the zip needs at least 5 characters.
 */
namespace Trigger
{
    public static class ValidationProfile
    {
        public static string Validate(ProfileData profileData)
        {
            string message = null;
            if (profileData.workCity.Length == 0)
            {
                message = "Please enter City.";
            }
            else if (profileData.workState.Length == 0)
            {
                message = "Please enter State.";
            }
            else if (profileData.workZipcode.Length == 0)
            {
                message = "Please enter Zip Code.";
            }
            else if (!FieldValidation.IsPhoneNumberValid(profileData.phoneNumber))
            {
                message = "Phone Number must be atleast 7 digits.";
            }
            else if (profileData.workZipcode.Length < 5)
            {
                message = "Zip Code must be atleast 5 digits.";
            }
            return message;
        }
    }
}
