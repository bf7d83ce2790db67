using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.RecyclerView.Widget;
using Plugin.Connectivity;

namespace Trigger.Droid
{
    /// <summary>
    /// The screens of spark and trigger requests (MyRequestActivity, AssignedToMeActivity):
    /// Current lists the pending ones, History the completed ones. Each screen names its layout,
    /// title, views and the call that loads its requests.
    /// </summary>
    public abstract class ActionRequestListActivity<T> : AppCompatActivity
    {
        readonly int _layoutId, _recyclerViewId, _currentTextViewId, _historyTextViewId;
        readonly string _title;

        List<T> _requestList = new List<T>();
        RecyclerView RequestRecyclerView;
        TextView CurrentTextView, HistoryTextView, NoDataTextView;

        protected ActionRequestListActivity(int layoutId, string title, int recyclerViewId, int currentTextViewId, int historyTextViewId)
        {
            _layoutId = layoutId;
            _title = title;
            _recyclerViewId = recyclerViewId;
            _currentTextViewId = currentTextViewId;
            _historyTextViewId = historyTextViewId;
        }

        /// <summary>
        /// The call's status, message and requests (null when there are none).
        /// </summary>
        protected abstract Task<(int Status, string Message, List<T> Requests)> GetRequests(string authorizationKey);

        protected abstract int RequestStatus(T request);

        protected abstract ActionRequestAdapter CreateAdapter(List<T> requests);

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(_layoutId);
            FindViewById<TextView>(Resource.Id.TitleTextView).Text = _title;
            FindViewById<ImageView>(Resource.Id.BackArrowImageView).Click += (sender, e) => OnBackPressed();
            NoDataTextView = FindViewById<TextView>(Resource.Id.noDataTextView);
            RequestRecyclerView = FindViewById<RecyclerView>(_recyclerViewId);
            RequestRecyclerView.SetLayoutManager(new LinearLayoutManager(this));
            CurrentTextView = FindViewById<TextView>(_currentTextViewId);
            CurrentTextView.Click += (sender, e) => ShowRequests(true);
            HistoryTextView = FindViewById<TextView>(_historyTextViewId);
            HistoryTextView.Click += (sender, e) => ShowRequests(false);
            GetRequestServiceCall();
        }

        /// <summary>
        /// Status 0 is pending; any other status is done and belongs to the history.
        /// </summary>
        void ShowRequests(bool isCurrent)
        {
            CurrentTextView.Selected = isCurrent;
            HistoryTextView.Selected = !isCurrent;
            var requests = _requestList.Where(r => (RequestStatus(r) == 0) == isCurrent).ToList();
            RequestRecyclerView.SetAdapter(CreateAdapter(requests));
            NoDataTextView.Visibility = requests.Count == 0 ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// Async void, as the dashboards' service calls are: it runs on after OnCreate returns.
        /// </summary>
        async void GetRequestServiceCall()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);
                    var response = await GetRequests(SharedPreference.GetString(this, "authorizationKey"));
                    if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        // After a successful refresh the same call runs again.
                        if (await App.RefreshAuthorityToken.RefreshToken(this))
                        {
                            GetRequestServiceCall();
                        }
                        return;
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode)
                    {
                        new SignOut(this).ShowAlert(response.Message);
                        return;
                    }
                    // Any other status means no request yet.
                    _requestList = response.Status == AppConstant.SuccessStatusCode && response.Requests != null ? response.Requests : new List<T>();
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
