/*
 * Submit choices numbered 1 to 3, matching the DraftEvaluation labels by name; 0 has no member.
 */
namespace Trigger
{
    public enum EvaluationOption
    {
        CancelSaveAsDraft = 1,
        SubmitSendEmailNotification = 2,
        SubmitDontSendEmailNotification = 3
    }
}
