/*
 * Shows a spinner of dashboard choices and swaps the matching child fragment into a container
 * below it. Spinner setup greys out entries based on permission flags stored in shared
 * preferences, then preselects position 1 or 3, which raises the selection handler. On the first
 * selection in each app process, the handler fetches one page of notifications and refreshes the
 * badge count, then shows the chosen dashboard. Later selections switch dashboards directly. An
 * unauthorized response refreshes the token and retries the fetch.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;
using System.Linq;
using AndroidX.Fragment.App;
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using Plugin.Connectivity;
using FragmentTransaction = AndroidX.Fragment.App.FragmentTransaction;

namespace Trigger.Droid
{
    public class DashboardFragment : Fragment
    {
        private View RootView;
        private Spinner SpinnerDashboard;
        private DashboardCustomSpinnerAdapter AdapterDashboardList;
        private List<string> DashboardList = new List<string>();

        /// <summary>
        /// Holds the latest spinner position. The fetch reads it only after it completes, so it
        /// shows whatever entry is selected at that moment.
        /// </summary>
        private int _selectedPosition;

        /// <summary>
        /// Every branch except unauthorized, sign-out and exception calls SetDashboard. In those
        /// three cases the container keeps its previous content.
        /// </summary>
        private async Task GetNotificationListServiceCall()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(Activity, null);

                    Dictionary<string, string> queryParams = new Dictionary<string, string>();
                    queryParams.Add("pageNumber", "1");
                    queryParams.Add("rowsOfPage", 20.ToString());

                    var response = await App.ApiCallHelper.GetNotificationDataApiCall(SharedPreference.GetString(Activity, "authorizationKey"), SharedPreference.GetInt(Activity, "employeeId"), queryParams);
                    if (response.status == AppConstant.SuccessStatusCode)
                    {
                        if (response.notificationData != null && response.notificationData.Count > 0)
                        {
                            // The badge is reset before adding, so it ends up equal to the number
                            // of unread items in this page. For example, 20 items with 5 where
                            // MarkAs is false gives a badge of 5. An empty list leaves the old
                            // badge untouched.
                            SharedPreference.SetInt(Activity, "badgeCount", 0);

                            int unMarkCount = response.notificationData.Count(x => x.MarkAs == false);
                            int badgeCounts = SharedPreference.GetInt(Activity, "badgeCount");
                            SharedPreference.SetInt(Activity, "badgeCount", (badgeCounts + unMarkCount));
                            ((MainActivity)Activity).UpdateBadgeCount();
                        }

                        SetDashboard(_selectedPosition);
                    }
                    else if (response.status == AppConstant.UnAuthorizedStatusCode)
                    {
                        // The retry re-enters this method, so another unauthorized response
                        // triggers another refresh.
                        RefreshToken();
                    }
                    else if (response.status == AppConstant.UnAuthorizedAccessStatusCode)
                    {
                        new SignOut(Activity).ShowAlert(response.message);
                    }
                    else
                    {
                        SetDashboard(_selectedPosition);
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(Activity, "Please check your network connection!");
                    SetDashboard(_selectedPosition);
                }
            }
            catch (System.Exception e)
            {
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                System.Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Declared async void, so callers continue without waiting. The fetch is retried only when
        /// the refresh reports success.
        /// </summary>
        private async void RefreshToken()
        {
            var isRefreshed = await App.RefreshAuthorityToken.RefreshToken(Activity);
            if (isRefreshed)
            {
                await GetNotificationListServiceCall();
            }
        }


        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the fragment manager attaches the returned view
            // itself.
            RootView = inflater.Inflate(Resource.Layout.DashboardFragmentLayout, container, false);
            // Must run before the connectivity check below, because that check uses the adapter
            // created here.
            UIReference();

            if (!CrossConnectivity.Current.IsConnected)
            {
                // Index 2 is the team entry once the placeholder is inserted at index 0.
                AdapterDashboardList.DisabedTeamDashboard(2);
            }

            SetUpSpinner();
            return RootView;
        }

        private void UIReference()
        {
            SpinnerDashboard = RootView.FindViewById<Spinner>(Resource.Id.spinnerDashboard);

            // The handler is attached before the adapter is set, so the SetSelection calls in
            // SetUpSpinner trigger it.
            SpinnerDashboard.ItemSelected += SpinnerDashboard_ItemSelected;

            DashboardList.Add("Belratix Dashboard");
            DashboardList.Add("Team Dashboard");
            DashboardList.Add("My Dashboard");
            DashboardList.Add("Recognition Wall");
            // The insert shifts the entries to index 0 placeholder, 1 first dashboard, 2 team, 3
            // my dashboard and 4 recognition wall. SetDashboard's switch relies on these
            // positions.
            DashboardList.Insert(0, "Select Dashboard");

            AdapterDashboardList = new DashboardCustomSpinnerAdapter(Activity, Resource.Layout.CustomSpinnerSingleTextView, DashboardList);
        }

        private void SetUpSpinner()
        {
            AdapterDashboardList.SetDropDownViewResource(Resource.Layout.CustomSpinnerDropDownItem);
            SpinnerDashboard.Adapter = AdapterDashboardList;

            if (!SharedPreference.GetBoolean(Activity, "myDashboardEnabled"))
            {
                AdapterDashboardList.DisabedMyDashboard(3);
            }

            // Only manager access without the nonManager flag opens on position 1. Everyone else
            // has positions 1 and 2 disabled and starts on position 3.
            if (SharedPreference.GetBoolean(Activity, "isManagerAccess") && !SharedPreference.GetBoolean(Activity, "nonManager"))
            {
                SpinnerDashboard.SetSelection(1);

            }
            else
            {
                AdapterDashboardList.DisabedManagerDashboard(1);
                AdapterDashboardList.DisabedTeamDashboard(2);
                SpinnerDashboard.SetSelection(3);
            }
        }

        private void SpinnerDashboard_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            _selectedPosition = e.Position;

            if (DashboardList != null && DashboardList.Count > 0)
            {
                (e.Parent.GetChildAt(0) as TextView).SetTextColor(Colors.GetColor(Activity, Resource.Color.colorBlackTextPrimary));

                // The process id is stored in preferences, so the notification fetch runs only for
                // the first selection after each process start.
                int processId = Android.OS.Process.MyPid();
                if (SharedPreference.GetInt(Activity, "notificationProcessId") != processId)
                {
                    SharedPreference.SetInt(Activity, "notificationProcessId", processId);
                    // The task is discarded because the fetch catches its own exceptions.
                    _ = GetNotificationListServiceCall();
                }
                else
                {
                    SetDashboard(_selectedPosition);
                }
            }
        }

        private void SetDashboard(int selectedPosition)
        {
            switch (selectedPosition)
            {
                // Position 0, the placeholder, and any unknown position leave the container
                // unchanged.
                default:
                    break;
                case 1:
                    ReplaceFragment(new ManagerDashboardFragment(), GetString(Resource.String.manager_dashboard_tag));
                    break;
                case 2:
                    ReplaceFragment(new TeamDashboardFragment(), GetString(Resource.String.team_dashboard_tag));
                    break;
                case 3:
                    ReplaceFragment(new MyDashboardFragment(), GetString(Resource.String.my_dashboard_tag));
                    break;
                // The recognition wall does not load a child fragment. It selects the main
                // activity's tab at index 1.
                case 4:
                    ((MainActivity)Activity).MainTabLayout.GetTabAt(1).Select();
                    break;
            }
        }

        private void ReplaceFragment(Fragment fragment, string fragmentTag)
        {
            // Uses the child manager so the dashboards nest inside this fragment's container and
            // share its lifecycle.
            AndroidX.Fragment.App.FragmentManager fragmentManager = this.ChildFragmentManager;
            FragmentTransaction fragmentTransaction = fragmentManager.BeginTransaction();
            // Replace removes whatever fragment currently occupies the container before adding the
            // new one.
            fragmentTransaction.Replace(Resource.Id.containerLinearLayoutDashboard, fragment, fragmentTag).Commit();
        }

        /// <summary>
        /// Only disables the team entry when the count is zero or less. A positive count does not
        /// re-enable it.
        /// </summary>
        public void HandleTeamDashboardButton(int count)
        {
            if (count <= 0)
            {
                AdapterDashboardList.DisabedTeamDashboard(2);
            }
        }
    }
}
