/*
 * Gathers the user-facing texts the application shows for validation failures, confirmations,
 * refusals and offline notices, as public string constants grouped only by naming. Because they
 * are const, C# copies each value into every compiled caller, so a changed text takes effect only
 * where callers are rebuilt. No logic lives here; each constant is a fixed literal, and a few
 * carry a \n escape to break the dialog text onto two lines.
 */
namespace Trigger
{
    /// <summary>
    /// Collection of Messages used in Application
    /// </summary>
    public static class Messages
    {
        /// <summary>
        /// Asks for every field at once, while the two texts that follow each name a single field.
        /// </summary>
        public const string EnterAllDetails = "Please enter all the details.";
        public const string EmptyUsername = "Please enter Username.";
        public const string EmptyPassword = "Please enter Password.";
        /// <summary>
        /// Embeds a contact mailbox in the text itself, so this is the one message to update if
        /// that contact changes.
        /// </summary>
        public const string PleaseTryAgain = "Sorry, please try again. If the issue continues please contact support@helpdesk.example";
        public const string NoInternet = "Please check your network connection!";
        /// <summary>
        /// Despite the User Name wording, the text demands an email address, matching
        /// EnterValidEmailAddress below in substance.
        /// </summary>
        public const string EnterValidUsername = "User Name must be a valid email address";
        /// <summary>
        /// The minimum of 10 is written into the text; the same figure recurs in
        /// EnterValidOldPassword and EnterValidNewPassword, so all three must change together if
        /// the length rule changes.
        /// </summary>
        public const string EnterValidPassword = "Password must be atleast 10 characters";
        public const string EnterValidEmailAddress = "Please enter valid email address";
        public const string EnterEmailAddress = "Enter email address";
        public const string EnterUsernamePassword = "Enter Valid username and password";
        public const string EnterCurrentPassword = "Please enter current password";
        public const string EnterNewPassword = "Please enter new password";
        public const string EnterConfirmNewPassword = "Please enter confirm new password";
        public const string MatchPassword = "New password and password confirmation do not match";
        public const string EnterValidOldPassword = "Current Password must be atleast 10 characters";
        public const string EnterValidNewPassword = "New Password must be atleast 10 characters";
        /// <summary>
        /// Lists the character classes a password needs: one special character, one uppercase
        /// letter, and a mix of letters and digits.
        /// </summary>
        public const string InvalidPassword = "Password should contain one special character, one uppercase character and combination of alphanumeric";
        public const string NoAssessment = "Assessment is not initiated for this team member.";
        public const string SelectDepartment = "Please select at least one department";
        public const string PasswordChanged = "Password has been changed.";
        public const string AssessmentMessage = "Whoops! It looks like you have already evaluated this teammate today, come back tomorrow.";
        public const string InvalidUsernamePassword = "Invalid username or password.";
        public const string NoMatchingTeammate = "No matching teammate.";
        public const string EnterSalary = "Please enter salary";
        public const string EnterValidSalary = "Please enter valid salary.";
        /// <summary>
        /// The \n escape splits the alert into a heading line and an instruction line in whatever
        /// dialog displays it.
        /// </summary>
        public const string SecurityAlert = "Security Alert !!\nPlease relogin again.";
        public const string EnterCity = "Please enter City.";
        public const string EnterState = "Please enter State.";
        public const string EnterZipCode = "Please enter Zip Code.";
        /// <summary>
        /// Minimum lengths exist here only as text: 7 digits for phone numbers and 5 for zip codes
        /// on the next line.
        /// </summary>
        public const string EnterValidPhoneNumber = "Phone Number must be atleast 7 digits.";
        public const string EnterValidZipCode = "Zip Code must be atleast 5 digits.";
        /// <summary>
        /// Pair of texts for SMS verification: this one for too many requests, the next for an
        /// expired code that must be resent.
        /// </summary>
        public const string SmsVerficationAttempt = "You've exceeded the maximum number of requests.";
        public const string SmsResend = "Your verification code has been expired. Please resend again.";
        public const string EnterSubject = "Please enter Subject.";
        public const string EnterMessage = "Please enter Message.";
        public const string InvalidFileSize = "File size should be less than 3 MB.";
        public const string InvalidFileFormat = "Invalid File Format.";
        /// <summary>
        /// The Delete...Confirmation texts are phrased as yes/no questions, so they fit a confirm
        /// dialog rather than a plain notice.
        /// </summary>
        public const string DeleteAttachmentConfirmation = "Are you sure you want to delete this Attachment?";
        public const string DeleteCommentConfirmation = "Are you sure you want to delete this Comment?";
        /// <summary>
        /// Generic refusal; NotAuthorizedTrigger, NotAuthorizedSpark and NotAutorizedMyDashboard
        /// below each name the area being refused.
        /// </summary>
        public const string NotAuthorizeComment = "You are not authorized to perform this action.";
        public const string NoDocumentAvailable = "No document available.";
        public const string DeleteSparkConfirmation = "Are you sure you want to delete this Spark?";
        public const string SelectCategoryAndClassification = "Please select Category and Classification.";
        public const string EnterRemark = "Please enter remark.";
        public const string EnterCloudUrl = "Please enter a Cloud URL.";
        public const string ValidCloudUrl = "Please enter a valid Cloud URL.";
        public const string SelectScore = "Please select a score.";
        public const string SelectManager = "Please select at least one manager.";
        public const string SelectEmployee = "Please select employee.";
        public const string NotAuthorizedTrigger = "You are not authorized to access request for this team member.";
        public const string NotAuthorizedSpark = "You are not authorized to access request for Spark.";
        public const string NotAutorizedMyDashboard = "You are not authorized to access My Dashboard.";
        public const string NotPerformAction = "No action initiated for this team member.";
        /// <summary>
        /// Four offline texts share one pattern: a first line stating offline mode, a \n break,
        /// then which change was stored and will be synchronized later.
        /// </summary>
        public const string OfflineAddedSpark = "You are in offline mode.\nYour spark is added successfully and will be synchronized once you back to online mode.";
        public const string OfflineEditedSpark = "You are in offline mode.\nYour spark is edited successfully and will be synchronized once you back to online mode.";
        public const string OfflineDeletedSpark = "You are in offline mode.\nYour spark is deleted successfully and will be synchronized once you back to online mode.";
        public const string OfflineEvaluation = "You are in offline mode.\nYour Evaluation is added successfully and will be synchronized once you back to online mode.";
        public const string SelectOneAnswerFromSurvey = "Please select atleast one answer to submit survey.";
        public const string SelectOneAnswerFromMandatory = "Please select one answer from mandatory questions.";
        public const string SurveyConfirmation = "Do you want to participate in a brief survey?";
        public const string CancelGoogleAuthentication = "You didn't completed the authentication process.";
        public const string NotificationExpired = "Your notification has been expired.";
        /// <summary>
        /// SelectFromDate and SelectToDate each name one end of a date range that must be chosen
        /// first.
        /// </summary>
        public const string SelectFromDate = "Please select from date first.";
        public const string SelectToDate = "Please select to date first.";
        public const string SignForm = "Please sign the form.";
        public const string SelectTeamMember = "Please select at least one team member.";
        public const string EnterGeneralComment = "Please enter general comment.";
        /// <summary>
        /// Concerns an evaluation still in draft, the same state NotificationType.EvaluationInDraft
        /// names.
        /// </summary>
        public const string EvaluationDraftValidation = "Whoops! It looks like evaluation is still in draft for this teammate, Please complete it first.";
        public const string SelectEvaluationOption = "Please select one option.";
        public const string SelectFilter = "Please select at least one filter option.";
        /// <summary>
        /// Like SelectFilter above, this requires at least one chosen item, here a dimension
        /// element.
        /// </summary>
        public const string SelectDimensionElement = "Please select at least one element.";
    }
}
