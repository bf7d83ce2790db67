/*
 * Pins the exact messages the shared validators return for login, password reset, password change,
 * profile, cloud URL, contact support and salary input, and checks that each validator returns
 * null for a passing input. Each fact feeds one validator at least one failing input and one
 * passing input. The salary wording is pinned in two places, because EmployeeListTests compares
 * the app's toast with ValidationSalary.Validate for the same text.
 */
using Trigger;
using Xunit;

namespace Tests.Trigger
{
    public class ValidationTests
    {
        [Fact]
        public void Login()
        {
            // When both fields are empty, the result is the general message rather than the
            // password message. The password message appears only once a user name is given.
            Assert.Equal("Please enter all the details.", ValidationLogin.Validate(new ModelLoginRequest { UserName = "", Password = "" }));
            Assert.Equal("Please enter Password.", ValidationLogin.Validate(new ModelLoginRequest { UserName = "ann", Password = "" }));
            Assert.Null(ValidationLogin.Validate(new ModelLoginRequest { UserName = "ann", Password = "secret" }));
        }

        [Fact]
        public void ResetPassword()
        {
            // A null email is refused, not only an empty one.
            Assert.Equal("Enter email address", ValidationResetPassword.Validate(new ModelResetPasswordRequest { Email = null }));
            Assert.Null(ValidationResetPassword.Validate(new ModelResetPasswordRequest { Email = "ann@example.com" }));
        }

        [Fact]
        public void ChangePassword()
        {
            // The old password stays fixed, so each case varies only the new password and the
            // confirmation, which is passed as a separate argument.
            string Check(string newPassword, string confirm) =>
                ValidationChangePassword.Validate(new ModelChangePassword { OldPassword = "Old#Pass1234", NewPassword = newPassword }, confirm);

            // Ab1# has a capital, a lower-case letter, a digit and a symbol, so only its
            // four-character length can make it fail.
            Assert.Equal("New Password must be atleast 10 characters", Check("Ab1#", "Ab1#"));
            // Eleven characters pass the length rule, but there is no capital and no symbol. Only
            // the start of the message is pinned.
            Assert.StartsWith("Password should contain", Check("abcdefghij1", "abcdefghij1"));
            // The new password passes the earlier rules, and the confirmation differs only in its
            // last character, so the mismatch alone is reported.
            Assert.Equal("New password and password confirmation do not match", Check("Abcdefgh1#", "Abcdefgh1$"));
            Assert.Null(Check("Abcdefgh1#", "Abcdefgh1#"));
        }

        [Fact]
        public void Profile()
        {
            // The fields change one at a time so each assertion isolates one rule: first a 3-digit
            // phone, then a 4-digit zip with a 10-digit phone, then all fields valid.
            var profile = new ProfileData { workCity = "Pune", workState = "MH", workZipcode = "411001", phoneNumber = "123" };
            Assert.Equal("Phone Number must be atleast 7 digits.", ValidationProfile.Validate(profile));
            profile.phoneNumber = "9876543210";
            profile.workZipcode = "4110";
            Assert.Equal("Zip Code must be atleast 5 digits.", ValidationProfile.Validate(profile));
            profile.workZipcode = "411001";
            Assert.Null(ValidationProfile.Validate(profile));
        }

        [Fact]
        public void CloudUrl()
        {
            Assert.Equal("Please enter a Cloud URL.", ValidationCloudUrl.Validate(""));
            // A path with no scheme is refused as not valid.
            Assert.Equal("Please enter a valid Cloud URL.", ValidationCloudUrl.Validate("drive/file.pdf"));
            Assert.Null(ValidationCloudUrl.Validate("https://drive.example.com/file.pdf"));
        }

        [Fact]
        public void ContactSupport()
        {
            // Every other field is filled, so the blank subject is the only failure.
            var request = new ModelContactSupportRequest { FullName = "Ann Lee", Email = "ann@example.com", Subject = "", Comments = "Help" };
            Assert.Equal("Please enter Subject.", ValidationContactSupport.Validate(request));
            request.Subject = "Login";
            Assert.Null(ValidationContactSupport.Validate(request));
        }

        [Fact]
        public void Salary()
        {
            Assert.Equal("Please enter salary", ValidationSalary.Validate(""));
            // 1000.50 is refused while 50000 passes, so a decimal part makes a salary invalid.
            Assert.Equal("Please enter valid salary", ValidationSalary.Validate("1000.50"));
            Assert.Null(ValidationSalary.Validate("50000"));
        }
    }
}
