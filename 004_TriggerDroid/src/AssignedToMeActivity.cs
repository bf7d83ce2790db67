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
    /// Spark and trigger requests made to the signed-in manager: Current lists the pending ones,
    /// History the completed ones.
    /// </summary>
    [Activity(Label = "AssignedToMeActivity", MainLauncher = false, Theme = "@style/MyTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class AssignedToMeActivity : AppCompatActivity
    {
        List<MyRequestData> _requestList = new List<MyRequestData>();
        RecyclerView RequestRecyclerView;
        TextView CurrentTextView, HistoryTextView, NoDataTextView;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_assigned_to_me);
            FindViewById<TextView>(Resource.Id.TitleTextView).Text = "Assigned To Me";
            FindViewById<ImageView>(Resource.Id.BackArrowImageView).Click += (sender, e) => OnBackPressed();
            NoDataTextView = FindViewById<TextView>(Resource.Id.noDataTextView);
            RequestRecyclerView = FindViewById<RecyclerView>(Resource.Id.recyclerViewMyRequest);
            RequestRecyclerView.SetLayoutManager(new LinearLayoutManager(this));
            CurrentTextView = FindViewById<TextView>(Resource.Id.textviewMyRequestCurrent);
            CurrentTextView.Click += (sender, e) => ShowRequests(true);
            HistoryTextView = FindViewById<TextView>(Resource.Id.textviewMyRequestHistory);
            HistoryTextView.Click += (sender, e) => ShowRequests(false);
            GetMyRequestServiceCall();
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
        async void GetMyRequestServiceCall()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);
                    var response = await App.ApiCallHelper.GetMyActionRequestApiCall(SharedPreference.GetString(this, "authorizationKey"));
                    if (response.Status == 401)
                    {
                        // After a successful refresh the same call runs again.
                        if (await App.RefreshAuthorityToken.RefreshToken(this))
                        {
                            GetMyRequestServiceCall();
                        }
                        return;
                    }
                    else if (response.Status == 402)
                    {
                        new SignOut(this).ShowAlert(response.Message);
                        return;
                    }
                    // Any other status means no request yet.
                    _requestList = response.Status == 200 && response.MyRequestDataList != null ? response.MyRequestDataList : new List<MyRequestData>();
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
