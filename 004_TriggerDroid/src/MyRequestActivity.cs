using System;
using System.Collections.Generic;
using System.Linq;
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
    /// Spark and trigger requests the signed-in user made: Current lists the pending ones,
    /// History the completed ones.
    /// </summary>
    [Activity(Label = "MyRequestActivity", MainLauncher = false, Theme = "@style/MyTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class MyRequestActivity : AppCompatActivity
    {
        List<CreateRequestData> _requestList = new List<CreateRequestData>();
        RecyclerView RequestRecyclerView;
        TextView CurrentTextView, HistoryTextView, NoDataTextView;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_my_request);
            FindViewById<TextView>(Resource.Id.TitleTextView).Text = "My Requests";
            FindViewById<ImageView>(Resource.Id.BackArrowImageView).Click += (sender, e) => OnBackPressed();
            NoDataTextView = FindViewById<TextView>(Resource.Id.noDataTextView);
            RequestRecyclerView = FindViewById<RecyclerView>(Resource.Id.recyclerviewCreateRequest);
            RequestRecyclerView.SetLayoutManager(new LinearLayoutManager(this));
            CurrentTextView = FindViewById<TextView>(Resource.Id.textviewCreateRequestCurrent);
            CurrentTextView.Click += (sender, e) => ShowRequests(true);
            HistoryTextView = FindViewById<TextView>(Resource.Id.textviewCreateRequestHistory);
            HistoryTextView.Click += (sender, e) => ShowRequests(false);
            GetCreatedRequestServiceCall();
        }

        /// <summary>
        /// Status 0 is pending; any other status is done and belongs to the history.
        /// </summary>
        void ShowRequests(bool isCurrent)
        {
            CurrentTextView.Selected = isCurrent;
            HistoryTextView.Selected = !isCurrent;
            var requests = _requestList.Where(r => (r.RequestStatus == 0) == isCurrent).ToList();
            RequestRecyclerView.SetAdapter(new ActionRequestAdapter(requests));
            NoDataTextView.Visibility = requests.Count == 0 ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// Async void, as the dashboards' service calls are: it runs on after OnCreate returns.
        /// </summary>
        async void GetCreatedRequestServiceCall()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);
                    var response = await App.ApiCallHelper.GetCreatedActionRequestApiCall(SharedPreference.GetString(this, "authorizationKey"));
                    if (response.Status == 401)
                    {
                        // After a successful refresh the same call runs again.
                        if (await App.RefreshAuthorityToken.RefreshToken(this))
                        {
                            GetCreatedRequestServiceCall();
                        }
                        return;
                    }
                    else if (response.Status == 402)
                    {
                        new SignOut(this).ShowAlert(response.Message);
                        return;
                    }
                    // Any other status means no request yet.
                    _requestList = response.Status == 200 && response.CreateRequestDataList != null ? response.CreateRequestDataList : new List<CreateRequestData>();
                    ShowRequests(true);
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
