/*
 * Shows the stored teams in a list dialog for choosing one. SetAdapter loads the TeamData records,
 * sorts them by name and binds a TeamAdapter whose row clicks call OnItemClick. A click marks the
 * chosen row as the only selected team and saves each row to the database. It then closes the
 * dialog and has the parent TeamDashboardFragment show the team and reload its dashboard data.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using PCLStorage;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Trigger.Droid
{
    public class TeamSelectFragmentDialog : AndroidX.Fragment.App.DialogFragment, TeamAdapter.IAdapterItemClickListener
    {
        #region   ---------------- Declaration ----------------
        View RootView;
        RecyclerView TeamRecyclerView;

        List<TeamData> _teamDataList;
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
            RootView = inflater.Inflate(Resource.Layout.layout_team_recyler_list, container, false);
            UIReference();
            // SetAdapter is not awaited, so the view returns at once and the list fills in once
            // the records load.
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
            _teamDataList = await App.Database.GetAllRecord<TeamData>();
            // Sorted by Team name, ignoring case with the invariant culture, so "beta", "Alpha",
            // "gamma" become "Alpha", "beta", "gamma".
            _teamDataList = _teamDataList.OrderBy(o => o.Team, System.StringComparer.InvariantCultureIgnoreCase).ToList();
            TeamAdapter _teamAdapter = new TeamAdapter(_teamDataList, this);

            TeamRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            TeamRecyclerView.SetItemAnimator(new DefaultItemAnimator());
            TeamRecyclerView.SetAdapter(_teamAdapter);
        }

        #region  ---------------- Methods ---------------

        private void UIReference()
        {
            TeamRecyclerView = RootView.FindViewById<RecyclerView>(Resource.Id.recyclerview_dialog_team_list);
        }
        #endregion  ---------------- Methods ---------------

        #region  ---------------- Adapter Listener ----------------

        public async void OnItemClick(int position)
        {
            // The parent fragment must be a TeamDashboardFragment, or this cast throws. It is read
            // before the awaits and Dismiss below.
            var fragmentParent = (TeamDashboardFragment)ParentFragment;
            // Exactly one row, the clicked one, ends up with IsSelected true. Each row is written
            // back in turn, so five teams means five awaited updates.
            for (int i = 0; i < _teamDataList.Count; i++)
            {
                _teamDataList[i].IsSelected = (i == position) ? true : false;
                await App.Database.UpdateAsync(_teamDataList[i]);
            }
            // The awaits above leave time for the dialog to be closed another way, such as a touch
            // outside. Dismiss is called only while the fragment is still attached.
            if (IsAdded)
                Dismiss();
            // The parent gets the chosen team's id and name before its dashboard data call is
            // awaited.
            fragmentParent.SetTeamName(_teamDataList[position].TeamId, _teamDataList[position].Team);
            await fragmentParent.GetTeamDashboardDataServiceCall();
        }

        #endregion  ---------------- Adapter Listener ----------------
    }
}
