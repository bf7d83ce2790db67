/*
 * Fetches the annual reports already sent for one employee and shows them in an expandable list,
 * where each report's Export downloads its document. OnCreate sets up the views and awaits
 * ServiceCallGetReportsHistory. On a success status that call keeps the returned list and
 * SetAdapter builds the groups from it; OnExportClick later indexes the same list. Downloads run
 * through DownloadFileFromServer, which calls back DownloadProcessFinished, and that callback
 * closes the progress dialog the export opened.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;

namespace Trigger.Droid
{
    /// <summary>
    /// Annual reports already sent for one employee, one group per report with the employee it
    /// went to; Export downloads the report's document.
    /// </summary>
    [Activity(Label = nameof(ReportsHistoryActivity), MainLauncher = (false), Theme = "@style/MyTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ReportsHistoryActivity : BaseActivity, IOnExportClickListener, DownloadFileFromServer.IDownloadResponse
    {
        private ExpandableListView _reportsHistoryExpandableListView;
        private TextView _noReportTextView;
        /// <summary>
        /// Stays null until a success response arrives. OnExportClick can only be reached through
        /// groups built from it, so an export never finds it unset.
        /// </summary>
        private List<AnnualReportsHistory> _reportsHistoryList;
        private int _empId;

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_reports_history);
            // The employee id must be in the intent extras under "empId". It goes into the
            // request's query parameters.
            _empId = Intent.Extras.GetInt("empId");

            SetSupportActionBar(FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.mToolbar));
            FindViewById<ImageView>(Resource.Id.mImageViewToolbarLeftSide).Click += (s, e) => OnBackPressed();
            _reportsHistoryExpandableListView = FindViewById<ExpandableListView>(Resource.Id.reportsHistoryExpandableListView);
            _noReportTextView = FindViewById<TextView>(Resource.Id.textViewNoReport);

            await ServiceCallGetReportsHistory();
        }

        /// <summary>
        /// Makes one group for each history entry, with exactly one child holding the employee,
        /// remark and status. The groups keep the list's order, so group position n is entry n, the
        /// index OnExportClick relies on.
        /// </summary>
        private void SetAdapter()
        {
            var groupList = new List<AnnualReportsHistoryGroup>();
            var childList = new Dictionary<AnnualReportsHistoryGroup, List<AnnualReportsHistoryChild>>();
            foreach (var history in _reportsHistoryList)
            {
                var group = new AnnualReportsHistoryGroup { ReportTitle = history.ReportTitle, CreatedDateTime = history.CreatedDateTime };
                groupList.Add(group);
                childList[group] = new List<AnnualReportsHistoryChild>
                {
                    new AnnualReportsHistoryChild { EmployeeName = history.EmployeeName, Remark = history.Remark, Status = history.Status }
                };
            }
            _reportsHistoryExpandableListView.SetAdapter(new ReportsHistoryAdapter(this, groupList, childList, this));
        }

        /// <summary>
        /// Position is the report's group.
        /// </summary>
        public void OnExportClick(int position)
        {
            Progress.Show(this);
            new DownloadFileFromServer(this, this).Execute(_reportsHistoryList[position].DocumentFullPath);
        }

        /// <summary>
        /// Called by the download task when it finishes, because this activity was passed to it as
        /// the response listener. It closes the progress dialog and toasts either success or a
        /// retry message.
        /// </summary>
        public void DownloadProcessFinished(bool isDownloaded)
        {
            Progress.Dismiss();
            ToastWrapper.ShowToast(this, isDownloaded ? "The report has been downloaded to the Downloads folder." : Messages.PleaseTryAgain);
        }

        /// <summary>
        /// Only the success status fills the list. No-record shows the empty-state text, and the
        /// two sign-out statuses open the sign-out alert. If the token refresh for an unauthorized
        /// status returns false, nothing is shown beyond the dismissed dialog.
        /// </summary>
        private async Task ServiceCallGetReportsHistory()
        {
            try
            {
                // With no connection, no request is made and only the network toast appears.
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);
                    var parameters = new Dictionary<string, string> { { QueryString.EmpId, _empId.ToString() } };
                    var response = await App.ApiCallHelper.GetAnnualReportsHistory(SharedPreference.GetString(this, "authorizationKey"), parameters);
                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        _reportsHistoryList = response.AnnualReportsHistoryList;
                        SetAdapter();
                    }
                    else if (response.Status == AppConstant.NoRecordStatusCode)
                    {
                        _noReportTextView.Visibility = ViewStates.Visible;
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        if (await App.RefreshAuthorityToken.RefreshToken(this))
                        {
                            // Retries the whole call once the token has been refreshed. The retry
                            // shows its own progress dialog and goes through the same status
                            // branches.
                            await ServiceCallGetReportsHistory();
                        }
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode || response.Status == AppConstant.PermissionChangedStatusCode)
                    {
                        new SignOut(this).ShowAlert(response.Message);
                    }
                    else
                    {
                        ToastWrapper.ShowToast(this, response.Message);
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(this, "Please check your network connection!");
                }
            }
            catch (Exception e)
            {
                ToastWrapper.ShowToast(this, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                System.Console.WriteLine(e.Message);
            }
            finally
            {
                // Runs on every path, including errors and the offline branch.
                Progress.Dismiss();
            }
        }
    }
}
