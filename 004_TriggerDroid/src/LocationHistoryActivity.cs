/*
 * Loads one employee's work location history from the API into a list bound to a RecyclerView, and
 * opens a survey dialog when a row's survey icon is tapped. OnCreate reads the employee from the
 * intent, wires the views with the adapter built over _teamMemberHistoryList, then starts the
 * history call. Both service calls handle status the same way: success updates the screen,
 * unauthorized hands a call id to RefreshToken so it can rerun that call, and unauthorized access
 * signs the user out. The survey call reads the row index that OnViewSurveyClick leaves in
 * _surveyPosition.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.RecyclerView.Widget;
using Plugin.Connectivity;

namespace Trigger.Droid
{
    /// <summary>
    /// Work locations one employee reported, newest first, up to today; a day whose work status
    /// survey was answered opens the answers read-only.
    /// </summary>
    [Activity(Label = "LocationHistoryActivity", MainLauncher = false, Theme = "@style/MyTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class LocationHistoryActivity : AppCompatActivity, LocationHistoryAdapter.IAdapterItemClickListener
    {
        /// <summary>
        /// Zero when the intent carries no empId extra, and that zero is still sent to the API.
        /// </summary>
        int _empId;
        string _employeeFirstName, _employeeLastName;
        /// <summary>
        /// Handed to the adapter in UIReference and only refilled in place, never reassigned,
        /// before the adapter is notified.
        /// </summary>
        List<GetTeamMemberHistoryData> _teamMemberHistoryList = new List<GetTeamMemberHistoryData>();
        RecyclerView LocationHistoryRecyclerView;
        TextView NoDataTextView;
        int _surveyPosition;

        /// <summary>
        /// Ids for RefreshToken: _locationHistoryCall reruns the history call, and any other value
        /// reruns the survey call.
        /// </summary>
        const int _locationHistoryCall = 0;
        const int _surveyDetailCall = 1;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_location_history);
            // The manager dashboard's row passes who to show.
            _empId = Intent.GetIntExtra("empId", 0);
            _employeeFirstName = Intent.GetStringExtra("employeeFirstName");
            _employeeLastName = Intent.GetStringExtra("employeeLastName");
            UIReference();
            GetLocationHistoryServiceCall();
        }

        void UIReference()
        {
            // string.Join treats a null name as empty, so "Ann" and a null last name give "Ann "
            // with a trailing space.
            FindViewById<TextView>(Resource.Id.TitleTextView).Text = string.Join(" ", _employeeFirstName, _employeeLastName);
            FindViewById<ImageView>(Resource.Id.BackArrowImageView).Click += (sender, e) => OnBackPressed();
            NoDataTextView = FindViewById<TextView>(Resource.Id.noDataTextView);
            // Stays hidden until a history response decides whether there are rows to show.
            NoDataTextView.Visibility = ViewStates.Gone;
            LocationHistoryRecyclerView = FindViewById<RecyclerView>(Resource.Id.recyclerViewLocationHistory);
            LocationHistoryRecyclerView.SetLayoutManager(new LinearLayoutManager(this));
            LocationHistoryRecyclerView.SetAdapter(new LocationHistoryAdapter(_teamMemberHistoryList, this));
        }

        /// <summary>
        /// Retries the failed call only when the token refresh succeeds.
        /// </summary>
        async void RefreshToken(int serviceCall)
        {
            // A failed refresh reruns nothing and shows no message here.
            if (await App.RefreshAuthorityToken.RefreshToken(this))
            {
                if (serviceCall == _locationHistoryCall)
                {
                    GetLocationHistoryServiceCall();
                }
                else
                {
                    GetSurveyDetailServiceCall();
                }
            }
        }

        /// <summary>
        /// The date goes as MM-dd-yyyy, as for today's direct reports. No rows shows the no-data
        /// text. Async void, as the dashboards' service calls are.
        /// </summary>
        async void GetLocationHistoryServiceCall()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);
                    // The stored authorization key, the employee id and today's local date in
                    // MM-dd-yyyy form go to the API.
                    var response = await App.ApiCallHelper.GetTeamMemberWorkLocationHistory(SharedPreference.GetString(this, "authorizationKey"),
                        _empId, DateTime.Now.ToString("MM-dd-yyyy"));
                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        // Clear then AddRange keeps the list the adapter holds, and a null
                        // TeamMemberHistoryData is added as an empty list, so the count check
                        // below shows the no-data text.
                        _teamMemberHistoryList.Clear();
                        _teamMemberHistoryList.AddRange(response.TeamMemberHistoryData ?? new List<GetTeamMemberHistoryData>());
                        LocationHistoryRecyclerView.GetAdapter().NotifyDataSetChanged();
                        NoDataTextView.Visibility = _teamMemberHistoryList.Count == 0 ? ViewStates.Visible : ViewStates.Gone;
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        // RefreshToken reruns this method itself once the token is renewed.
                        RefreshToken(_locationHistoryCall);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode)
                    {
                        new SignOut(this).ShowAlert(response.Message);
                    }
                    else
                    {
                        // Other statuses show the no-data text but leave any rows from an earlier
                        // load in the list.
                        NoDataTextView.Visibility = ViewStates.Visible;
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(this, "Please check your network connection!");
                }
            }
            catch (Exception ex)
            {
                ToastWrapper.ShowToast(this, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                Console.WriteLine(ex.Message);
            }
            finally
            {
                // Runs after success, failure and exceptions alike.
                Progress.Dismiss();
            }
        }

        /// <summary>
        /// The survey icon of a row; the adapter enables it only when a survey was submitted.
        /// </summary>
        public void OnViewSurveyClick(int position)
        {
            // Kept in a field because GetSurveyDetailServiceCall takes no arguments, so a rerun
            // from RefreshToken reads the same row.
            _surveyPosition = position;
            GetSurveyDetailServiceCall();
        }

        async void GetSurveyDetailServiceCall()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);
                    // The row's survey id and submission id together pick the submission to fetch.
                    var history = _teamMemberHistoryList[_surveyPosition];
                    var response = await App.ApiCallHelper.GetSubmitedSurveyDetail(SharedPreference.GetString(this, "authorizationKey"), history.SurveyId, history.SurveySubmissionId);
                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        // A success without SurveyData shows nothing.
                        if (response.SurveyData != null)
                        {
                            // The dialog gets the survey's questions with the submitted answers,
                            // the survey name and its description, all from SurveyData.
                            var surveyFragmentDialog = new SurveyFragmentDialog(response.SurveyData.SurveyWiseQuestions, response.SurveyData.SubmittedSurveyAnswerDetails,
                                response.SurveyData.SurveyName, true, response.SurveyData.Description);
                            surveyFragmentDialog.Show(SupportFragmentManager, "dialogSurvey");
                        }
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        RefreshToken(_surveyDetailCall);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode)
                    {
                        new SignOut(this).ShowAlert(response.Message);
                    }
                    else
                    {
                        // Unlike the history call, other statuses here show the server's message
                        // as a toast.
                        ToastWrapper.ShowToast(this, response.Message);
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(this, "Please check your network connection!");
                }
            }
            catch (Exception ex)
            {
                ToastWrapper.ShowToast(this, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                Console.WriteLine(ex.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }
    }
}
