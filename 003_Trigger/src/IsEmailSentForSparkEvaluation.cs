/*
 * Email state for spark evaluations: NotSent is 0 and so the default, and SaveDraft is 2.
 */
namespace Trigger
{
    public enum IsEmailSentForSparkEvaluation
    {
        NotSent = 0,
        Sent = 1,
        SaveDraft = 2
    }
}
