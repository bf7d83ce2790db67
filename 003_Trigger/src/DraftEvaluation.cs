/*
 * Labels for the three evaluation submit choices; each string matches the EvaluationOption member
 * of the same name, numbered 1 to 3.
 */
namespace Trigger
{
    public static class DraftEvaluation
    {
        public const string CancelSaveAsDraft = "Cancel, Save As Draft";
        public const string SubmitSendEmailNotification = "Submit, Send Email Notification";
        public const string SubmitDontSendEmailNotification = "Submit, Don't Send Email Notification";
    }
}
