/*
 * Comment toggle states; ToggleOff is 0, so a default value reads as off.
 */
namespace Trigger
{
    public enum EvaluationCommentToggle
    {
        ToggleOff = 0,
        ToggleOn = 1,
        EmailSend = 2
    }
}
