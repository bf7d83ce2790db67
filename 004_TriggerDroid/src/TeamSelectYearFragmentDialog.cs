/*
 * Shows the stored assessment years in a list dialog for choosing one. SetAdapter loads the
 * TeamAssessmentYear records and binds a TeamYearAdapter whose row clicks call OnItemClick. A
 * click flags the chosen year as the only selected one and saves every row. It then closes the
 * dialog, passes the year to the parent TeamDashboardFragment and awaits that fragment's team list
 * call.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using PCLStorage;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Trigger.Droid
{
    public class TeamSelectYearFragmentDialog : AndroidX.Fragment.App.DialogFragment, TeamYearAdapter.IAdapterItemClickListener
    {
        #region   ---------------- Declaration ----------------

        View RootView;
        RecyclerView YearRecyclerView;

        List<TeamAssessmentYear> _teamAssessmentYearList;
        #endregion Declaration

        #region  ---------------- Fragment Methods ----------------
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

        }
        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = base.OnCreateDialog(savedInstanceState);
            dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            dialog.SetCanceledOnTouchOutside(true);
            return dialog;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            RootView = inflater.Inflate(Resource.Layout.layout_team_year_recyler_list, container, false);
            UIReference();

            // SetAdapter is started without awaiting, so the view is returned immediately and the
            // rows appear once the database read finishes.
            Task task = SetAdapter();
            if (task == null)
            {
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@company.example");
            }
            return RootView;
        }

        #endregion  ---------------- Fragment Methods ----------------
        private async Task SetAdapter()
        {
            // No sorting is applied, so years appear in the order the database returns them.
            _teamAssessmentYearList = await App.Database.GetAllRecord<TeamAssessmentYear>();
            TeamYearAdapter _teamAdapter = new TeamYearAdapter(_teamAssessmentYearList, this);

            YearRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            YearRecyclerView.SetItemAnimator(new DefaultItemAnimator());
            YearRecyclerView.SetAdapter(_teamAdapter);
        }

        #region  ---------------- Methods ---------------

        private void UIReference()
        {
            YearRecyclerView = RootView.FindViewById<RecyclerView>(Resource.Id.recyclerview_dialog_team_year_list);
        }
        #endregion  ---------------- Methods ---------------

        #region  ---------------- Adapter Listener ----------------

        public async void OnItemClick(int position)
        {
            // Only the clicked position gets IsSelectedYear true. Each row is saved one by one, so
            // four years means four awaited updates.
            for (int i = 0; i < _teamAssessmentYearList.Count; i++)
            {
                _teamAssessmentYearList[i].IsSelectedYear = (i == position) ? true : false;
                await App.Database.UpdateAsync(_teamAssessmentYearList[i]);
            }
            Dismiss();
            // The parent fragment must be a TeamDashboardFragment, or this cast throws.
            var fragmentParent = (TeamDashboardFragment)ParentFragment;
            // The parent receives the chosen AssessedYear before its team list call is awaited.
            fragmentParent.SetYear(_teamAssessmentYearList[position].AssessedYear);
            await fragmentParent.GetTeamListServiceCall();
        }

        #endregion  ---------------- Adapter Listener ----------------
    }
}
