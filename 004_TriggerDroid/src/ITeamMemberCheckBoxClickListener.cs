/*
 * Callback reporting a team member's position and its new checked state.
 */
namespace Trigger.Droid
{
    public interface ITeamMemberCheckBoxClickListener
    {
        void OnTeamMemberCheckBoxClick(int position, bool isChecked);
    }
}
