/*
 * Drives a team dashboard through three chained service calls. GetTeamAssessmentYearServiceCall
 * fetches and caches assessment years, selects the first after a descending sort and calls
 * GetTeamListServiceCall. That call fetches and caches the year's teams, selects the first by name
 * and calls GetTeamDashboardDataServiceCall to fill the score widgets. The selection lives in
 * _selectedYear and _teamId, written by SetYear and SetTeamName and read by the later calls. An
 * unauthorized status refreshes the token and replays the failed step through _serviceCallList.
 * The loading indicator stays up along the chain until the final call's finally block dismisses
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Plugin.Connectivity;

namespace Trigger.Droid
{
    public class TeamDashboardFragment : Fragment
    {
        View RootView;
        RelativeLayout SelectYearRelativeLayout, SelectTeamRelativeLayout;
        LinearLayout WidgetLinearLayout;
        TextView NoDataTextView, AverageScoreTextView, AverageScoreLabelTextView, AverageScoreByDayTextView , YearTextView, TeamNameTextView;
        LinearLayout AverageScoreLinearLayout, AverageScoreByDayLinearLayout;

        string _selectedYear;
        int _teamId;
        /// <summary>
        /// Keys into _serviceCallList, naming which step to replay after a token refresh.
        /// </summary>
        const int _teamAssessmentYearCall = 0;
        const int _teamListCall = 1;
        const int _teamDashboardDataCall = 2;
        Dictionary<int, ServiceCall> _serviceCallList;
        /// <summary>
        /// Signature shared by the three service calls so they can be stored and replayed.
        /// </summary>
        public delegate Task ServiceCall();

        /// <summary>
        /// First step; each response status maps to one path. Success with data continues the
        /// chain, and success with an empty list stops and dismisses the indicator. An unauthorized
        /// status retries via RefreshToken, an unauthorized-access status shows the sign-out alert,
        /// and any other status shows the server message. When offline, a toast is shown and the
        /// indicator is never opened.
        /// </summary>
        async Task GetTeamAssessmentYearServiceCall()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(Activity, null);

                    TeamAssessmentYearResponseModel response = await App.ApiCallHelper.GetTeamAssessmentYearApiCall(SharedPreference.GetString(Activity, "authorizationKey"), SharedPreference.GetInt(Activity, "companyId"));
                    // The cached year table is emptied before the status is checked, so any
                    // non-success response also leaves it empty.
                    await App.Database.ClearTable("TeamAssessmentYearDetail");

                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        if (response.TeamAssessmentYearList != null && response.TeamAssessmentYearList.Count > 0)
                        {
                            // Sorted descending so the largest AssessedYear value sits at index 0
                            // and becomes the selected year; the flag marks it in the cached rows.
                            response.TeamAssessmentYearList = response.TeamAssessmentYearList.OrderByDescending(o => o.AssessedYear).ToList();
                            response.TeamAssessmentYearList[0].IsSelectedYear = true;
                            SetYear(response.TeamAssessmentYearList[0].AssessedYear);

                            foreach (var item in response.TeamAssessmentYearList)
                            {
                                await App.Database.InsertAsync(item);
                            }

                            // Progress is not dismissed here; the chain ends in
                            // GetTeamDashboardDataServiceCall, whose finally block dismisses it.
                            await GetTeamListServiceCall();
                        }
                        else
                        {
                            Progress.Dismiss();
                        }
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        await RefreshToken(_teamAssessmentYearCall);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode)
                    {
                        new SignOut(Activity).ShowAlert(response.Message);
                    }
                    else
                    {
                        Progress.Dismiss();
                        ToastWrapper.ShowToast(Activity, response.Message);
                    }
                } else {
                    ToastWrapper.ShowToast(Activity, "Please check your network connection!");
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the fetch, the database or SetYear end the chain with a generic
                // toast; the message is only written to the console.
                Progress.Dismiss();
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                System.Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Replays the step keyed by serviceCall only when the refresh succeeds; on failure nothing
        /// further happens. RefreshTokenServiceCallList must have built the dictionary first.
        /// </summary>
        async Task RefreshToken(int serviceCall) {
            var isAutorityTokenRefreshed = await App.RefreshAuthorityToken.RefreshToken(Activity);
            if (isAutorityTokenRefreshed)
            {
                var call = _serviceCallList[serviceCall];
                await call();
            }
        }

        /// <summary>
        /// Final step, using the _selectedYear and _teamId set by the earlier steps. Success with
        /// null data leaves the widgets unchanged. The finally block dismisses the indicator on
        /// every path, including after a retry, the sign-out alert or the offline toast.
        /// </summary>
        public async Task GetTeamDashboardDataServiceCall()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(Activity, null);
                    TeamDashboardResponseModel response = await App.ApiCallHelper.GetTeamDashboardApiCall(SharedPreference.GetString(Activity, "authorizationKey"), SharedPreference.GetInt(Activity, "companyId"), _selectedYear, _teamId);

                    if(response.Status == AppConstant.SuccessStatusCode) {
                        if (response.TeamDashboardData != null)
                        {
                            WidgetLinearLayout.Visibility = ViewStates.Visible;
                            NoDataTextView.Visibility = ViewStates.Gone;
                            SetTeamDashboardData(response.TeamDashboardData);
                        }
                    } 
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        await RefreshToken(_teamDashboardDataCall);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode)
                    {
                        new SignOut(Activity).ShowAlert(response.Message);
                    } 
                    else {
                        // Any status other than success and the two auth statuses swaps the widget
                        // area for the no-data message.
                        WidgetLinearLayout.Visibility = ViewStates.Gone;
                        NoDataTextView.Visibility = ViewStates.Visible;
                        ToastWrapper.ShowToast(Activity, response.Message);
                    }
                } else {
                    ToastWrapper.ShowToast(Activity, "Please check your network connection!");
                }

            } catch(System.Exception ex) {
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                System.Console.WriteLine(ex.Message);
            } finally {
                Progress.Dismiss();
            }
        }

        /// <summary>
        /// Middle step, with the same status paths as the year call; it reads _selectedYear and
        /// clears and refills the cached team table.
        /// </summary>
        public async Task GetTeamListServiceCall()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(Activity, null);

                    TeamListResponseModel response = await App.ApiCallHelper.GetTeamListApiCall(SharedPreference.GetString(Activity, "authorizationKey"), SharedPreference.GetInt(Activity, "companyId"), _selectedYear);
                    await App.Database.ClearTable("TeamDetail");

                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        if (response.TeamDataList != null && response.TeamDataList.Count > 0)
                        {
                            // Teams are ordered by name ignoring case; for example, "beta",
                            // "Alpha", "core" becomes "Alpha", "beta", "core", and "Alpha" is
                            // selected for the dashboard call.
                            response.TeamDataList = response.TeamDataList.OrderBy(o => o.Team, StringComparer.InvariantCultureIgnoreCase).ToList();
                            response.TeamDataList[0].IsSelected = true;
                            SetTeamName(response.TeamDataList[0].TeamId, response.TeamDataList[0].Team);

                            foreach (var item in response.TeamDataList)
                            {
                                await App.Database.InsertAsync(item);
                            }

                            await GetTeamDashboardDataServiceCall();
                        }
                        else
                        {
                            Progress.Dismiss();
                        }
                    } else if (response.Status == AppConstant.UnAuthorizedStatusCode) {
                        await RefreshToken(_teamListCall);
                    } else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode) {
                        new SignOut(Activity).ShowAlert(response.Message);
                    } else {
                        Progress.Dismiss();
                        ToastWrapper.ShowToast(Activity, response.Message);
                    }
                } else {
                    ToastWrapper.ShowToast(Activity, "Please check your network connection!");
                }
            }
            catch (Exception ex)
            {
                Progress.Dismiss();
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                System.Console.WriteLine(ex.Message);
            }
        }

        public override void OnCreate(Bundle savedInstanceState) {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            RootView = inflater.Inflate(Resource.Layout.fragment_team_dashboard, container, false);

            // Views are bound first because the service calls write to them through SetYear,
            // SetTeamName and SetTeamDashboardData.
            UIReference();
            // Builds the replay table before the first call starts, so a token refresh during the
            // chain finds its delegate.
            RefreshTokenServiceCallList();
            // The chain starts without being awaited, so the view is returned while the requests
            // continue.
            if(GetTeamAssessmentYearServiceCall() == null)
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
            return RootView;
        }

        void UIReference() {
            SelectYearRelativeLayout = RootView.FindViewById<RelativeLayout>(Resource.Id.selectYearRelativeLayout);
            SelectYearRelativeLayout.Click += ActionSelectYearRelativeLayoutClick;
            SelectTeamRelativeLayout = RootView.FindViewById<RelativeLayout>(Resource.Id.selectTeamRelativeLayout);
            SelectTeamRelativeLayout.Click += ActionSelectTeamRelativeLayoutClick;

            WidgetLinearLayout = RootView.FindViewById<LinearLayout>(Resource.Id.widgetLinearLayout);
            NoDataTextView = RootView.FindViewById<TextView>(Resource.Id.noDataTextView);

            AverageScoreLinearLayout = RootView.FindViewById<LinearLayout>(Resource.Id.averageScoreLinearLayout);
            AverageScoreTextView = RootView.FindViewById<TextView>(Resource.Id.averageScoreTextView);
            AverageScoreLabelTextView = RootView.FindViewById<TextView>(Resource.Id.averageScoreLabelTextView);

            AverageScoreByDayLinearLayout = RootView.FindViewById<LinearLayout>(Resource.Id.averageScoreByDayLinearLayout);
            AverageScoreByDayTextView = RootView.FindViewById<TextView>(Resource.Id.averageScoreByDayTextView);

            YearTextView = RootView.FindViewById<TextView>(Resource.Id.yearTextView);
            TeamNameTextView = RootView.FindViewById<TextView>(Resource.Id.teamName);
        }

        /// <summary>
        /// Opens the team picker as a dialog owned by ChildFragmentManager.
        /// </summary>
        void ActionSelectTeamRelativeLayoutClick(object sender, EventArgs e)
        {
            TeamSelectFragmentDialog dialog = new TeamSelectFragmentDialog();
            dialog.Show(ChildFragmentManager, "dialogTeamSelect");
        }

        void ActionSelectYearRelativeLayoutClick(object sender, EventArgs e)
        {
            TeamSelectYearFragmentDialog dialog = new TeamSelectYearFragmentDialog();
            dialog.Show(ChildFragmentManager, "dialogTeamSelectYear");
        }

        /// <summary>
        /// Stores the year that GetTeamListServiceCall and GetTeamDashboardDataServiceCall send,
        /// and updates the year label and the average-score caption.
        /// </summary>
        public void SetYear(string selectedYear)
        {
            _selectedYear = selectedYear;
            YearTextView.Text = selectedYear;
            AverageScoreLabelTextView.Text = "Team Average Score In "+selectedYear;
        }

        /// <summary>
        /// Stores the team id that GetTeamDashboardDataServiceCall sends, and shows the team name.
        /// </summary>
        public void SetTeamName(int teamId, string team)
        {
            _teamId = teamId;
            TeamNameTextView.Text = team;
        }

        /// <summary>
        /// Only the first entry of each score list is shown; an empty list or empty rank leaves the
        /// previous text, colour and background in place. ScoreUtility picks the text colour and
        /// background from the rank string. Exceptions are logged and otherwise ignored.
        /// </summary>
        void SetTeamDashboardData(TeamDashboardData teamDashboardData)
        {
            try
            {
                if (teamDashboardData.TeamAvgScore != null && teamDashboardData.TeamAvgScore.Count > 0)
                {
                    var score = teamDashboardData.TeamAvgScore[0].TeamAvgscoreRank;
                    if (!string.IsNullOrEmpty(score))
                    {
                        AverageScoreTextView.Text = score;
                        AverageScoreTextView.SetTextColor(ScoreUtility.SetGradeColor(score));
                        AverageScoreLinearLayout.Background = ScoreUtility.SetGradeColorDrawable(score);
                    }
                }

                if (teamDashboardData.TeamAvgeScoreByDay != null && teamDashboardData.TeamAvgeScoreByDay.Count > 0)
                {
                    var scoreByDay = teamDashboardData.TeamAvgeScoreByDay[0].AvgScoreByDayRank;
                    if (!string.IsNullOrEmpty(scoreByDay))
                    {
                        AverageScoreByDayTextView.Text = scoreByDay;
                        AverageScoreByDayTextView.SetTextColor(ScoreUtility.SetGradeColor(scoreByDay));
                        AverageScoreByDayLinearLayout.Background = ScoreUtility.SetGradeColorDrawable(scoreByDay);
                    }
                }
            }
            catch(Exception ex) {
                System.Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Maps each step constant to its method so RefreshToken can replay the step that got an
        /// unauthorized status.
        /// </summary>
        void RefreshTokenServiceCallList() {
            _serviceCallList = new Dictionary<int, ServiceCall>
            {
                [_teamAssessmentYearCall] = new ServiceCall(GetTeamAssessmentYearServiceCall),
                [_teamListCall] = new ServiceCall(GetTeamListServiceCall),
                [_teamDashboardDataCall] = new ServiceCall(GetTeamDashboardDataServiceCall),
            };
        }
    }
}
