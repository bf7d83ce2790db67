namespace Trigger.Droid
{
    /// <summary>
    /// The Employees tab: employees for a year, optionally one manager's reports, one month and
    /// one grade (MainActivity.SetEmployeeListFragment), filtered through
    /// EmployeeFilterFragmentDialog; a salary is edited through EditSalaryFragmentDialog.
    /// </summary>
    public class EmployeeListFragment : AndroidX.Fragment.App.Fragment, EmployeeFilterFragmentDialog.IDialogButtonApplyClickListener, EditSalaryFragmentDialog.IDialogButtonUpdateClickListener
    {
        public void OnButtonApplyClickListener(int departmentId, int teamMemberStatusId, int managerActionId, int scoreSummaryId, int trendingId)
        {
        }

        public void OnButtonUpdateClickListener(string salary)
        {
        }
    }
}
