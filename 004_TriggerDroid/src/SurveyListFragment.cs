/*
 * Shows the employee's open surveys in an expandable list and opens the survey screen when one is
 * chosen. Each time the fragment resumes, GetSurveyListServiceCall fetches surveys with the stored
 * authorization key and employee id. It drops submitted surveys, then either rebuilds the list or
 * shows the no-data text. An unauthorized response refreshes the token and re-runs the call stored
 * under its key in _serviceCallList, which OnCreateView fills, so the views and that map must
 * exist before the first load. The stored _surveyList links a tapped group back to its survey id.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Java.Lang;
using Plugin.Connectivity;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Trigger.Droid
{
    public class SurveyListFragment : Fragment, IOnParticipateClickListener
    {
        private View view;
        private ExpandableListView SurveyExpandableListView;
        private TextView NoDataTextView;

        private List<SurveyListData> _surveyList;
        private SurveyListAdapter _surveyListAdapter;

        /// <summary>
        /// Maps a call key to the method that made it, so a token refresh can repeat the exact
        /// request that was rejected; _surveyListCall is the only key.
        /// </summary>
        private Dictionary<int, ServiceCall> _serviceCallList;
        private const int _surveyListCall = 0;

        public delegate Task ServiceCall();

        private async Task GetSurveyListServiceCall()
        {
            try
            {
                // Offline, no request is made and only a toast appears; the finally block still
                // runs.
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(Activity, null);

                    var surveyListResponse =
                        await App.ApiCallHelper.GetSurveyList(SharedPreference.GetString(Activity, "authorizationKey")
                            , SharedPreference.GetInt(Activity, "employeeId"));
                    // Any status not matched by one of the branches below falls through to a toast
                    // of the server's message.
                    if (surveyListResponse.Status == AppConstant.SuccessStatusCode)
                    {
                        // A survey the employee has already submitted is not offered again.
                        surveyListResponse.SurveyListData?.RemoveAll(s => s.IsSubmitted);
                        if (surveyListResponse.SurveyListData != null &&
                            surveyListResponse.SurveyListData.Count > 0)
                        {
                            SetSurveyAdapter(surveyListResponse.SurveyListData);
                        }
                        else
                        {
                            SurveyExpandableListView.Visibility = ViewStates.Gone;
                            NoDataTextView.Visibility = ViewStates.Visible;
                        }
                    }
                    else if (surveyListResponse.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        // The retry runs inside this try block, so its own progress dialog, errors
                        // and finally complete before this call's finally runs.
                        await RefreshToken(_surveyListCall);
                    }
                    else if (surveyListResponse.Status == AppConstant.UnAuthorizedAccessStatusCode)
                    {
                        new SignOut(Activity).ShowAlert(surveyListResponse.Message);
                    }
                    else if (surveyListResponse.Status == AppConstant.NoRecordStatusCode)
                    {
                        SurveyExpandableListView.Visibility = ViewStates.Gone;
                        NoDataTextView.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        ToastWrapper.ShowToast(Activity, surveyListResponse.Message);
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(Activity, string.Format("Please check your network connection!"));
                }
            }
            catch (System.Exception e)
            {
                ToastWrapper.ShowToast(Activity, string.Format("Sorry, please try again. If the issue continues please contact support@helpdesk.example"));
                // Any exception, including one from the retry, ends in the general toast; the
                // exception text goes only to the console.
                System.Console.WriteLine(e.Message);
            }
            finally
            {
                // Runs on every path, including the offline one where no progress was shown.
                Progress.Dismiss();
            }
        }

        private async Task RefreshToken(int serviceCall)
        {
            var updateToken = await App.RefreshAuthorityToken.RefreshToken(Activity);

            // When the refresh fails, nothing further happens here and the screen keeps whatever
            // it showed before.
            if (updateToken)
            {
                var serviceCallItem = _serviceCallList[serviceCall];
                await serviceCallItem();
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.fragment_survey_list, container, false);

            UIReference();
            RefreshTokenServiceCallList();

            return view;
        }

        /// <summary>
        /// The list is loaded each time the tab shows, so a survey answered meanwhile drops out.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            // Not awaited; the list fills in when the response arrives.
            GetSurveyListServiceCall();
        }

        private void RefreshTokenServiceCallList()
        {
            _serviceCallList = new Dictionary<int, ServiceCall>
            {
                {_surveyListCall,  GetSurveyListServiceCall}
            };
        }

        private void UIReference()
        {
            SurveyExpandableListView = view.FindViewById<ExpandableListView>(Resource.Id.surveyExpandableListView);
            NoDataTextView = view.FindViewById<TextView>(Resource.Id.noDataTextView);
        }

        private void SetSurveyAdapter(List<SurveyListData> surveyList)
        {
            var groupList = new List<GroupSurveyList>();
            var childDataList = new Dictionary<GroupSurveyList, List<ChildSurveyList>>();

            // Each survey becomes one group with exactly one child, in the response's order, so
            // group position n is survey n; the dictionary is keyed by the group object just
            // built, and the adapter looks children up through those same instances.
            foreach (var item in surveyList)
            {
                var group = new GroupSurveyList
                {
                    SurveyName = item.SurveyName,
                    CreatedByName = item.CreatedByName
                };

                groupList.Add(group);

                var child = new ChildSurveyList
                {
                    FromDate = item.FromDate,
                    ToDate = item.ToDate,
                    SurveyType = item.SurveyType
                };

                var childTempList = new List<ChildSurveyList>{ child };

                childDataList.Add(group, childTempList);
            }

            // Participation indexes this list by group position, so it is kept on every load.
            _surveyList = surveyList;
            SurveyExpandableListView.Visibility = ViewStates.Visible;
            NoDataTextView.Visibility = ViewStates.Gone;
            // The adapter is created on the first load only; later loads hand it new data, so the
            // list keeps one adapter across resumes.
            if (_surveyListAdapter == null)
            {
                _surveyListAdapter = new SurveyListAdapter(Activity, groupList, childDataList, this);
                SurveyExpandableListView.SetAdapter(_surveyListAdapter);
            }
            else
            {
                _surveyListAdapter.UpdateList(groupList, childDataList);
            }
        }

        public void OnParticipateClick(int position)
        {
            var notificationHandlerIntent = new Intent(Activity, typeof(NotificationHandlerActivity));
            // The extras carry a global-assessment notification type, the employee id, the survey
            // id and a flag marking that the request came from this list.
            notificationHandlerIntent.PutExtra("notificationType", (int)NotificationType.GlobalAssessment);
            notificationHandlerIntent.PutExtra("empId", SharedPreference.GetInt(Activity, "employeeId"));
            // The position is the tapped row's group, so it indexes the stored survey list in the
            // same order the groups were built.
            notificationHandlerIntent.PutExtra("SurveyId", _surveyList[position].SurveyId);
            notificationHandlerIntent.PutExtra("IsFromSurveyList", true);
            StartActivity(notificationHandlerIntent);
        }
    }
}
