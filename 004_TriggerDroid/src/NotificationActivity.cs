/*
 * Shows the user's notifications in a paged list. OnCreate wires the toolbar, views and adapter,
 * then loads page one; each LoadMoreEvent from the scroll listener asks for the next page while
 * fewer rows are held than the server's total. A tapped row goes through the read-marking call
 * when unread, then OpenNotification routes it by type. Both service calls share one pattern: an
 * expired token sends a retry code to RefreshToken, which reruns that call once a new token is
 * obtained, and lost access or changed permissions go to SignOut's alert. _isLoading, _pageNumber
 * and _totalRows are the state the scroll listener and the load call share.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using Plugin.Connectivity;

namespace Trigger.Droid
{
    /// <summary>
    /// The signed-in user's notifications, newest first, a page at a time. Tapping one marks it
    /// read and opens what it is about.
    /// </summary>
    [Activity(Label = "NotificationActivity", MainLauncher = false, Theme = "@style/MyTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class NotificationActivity : BaseActivity, NotificationAdapter.IAdapterItemClickListener
    {
        private RecyclerView _notificationRecyclerView;
        private TextView _noDataTextView;
        private ImageView _backArrowImageView;

        /// <summary>
        /// The same list instance the adapter binds from; pages are appended to it and it is never
        /// replaced, so each page's rows follow the previous page's.
        /// </summary>
        private readonly List<Notification> _notificationList = new List<Notification>();
        private NotificationAdapter _notificationAdapter;
        /// <summary>
        /// The page sent as pageNumber; starts at 1 and grows by one for each LoadMoreEvent that
        /// passes the guard.
        /// </summary>
        private int _pageNumber = 1;
        /// <summary>
        /// Total rows on the server, read from each non-empty page; zero until the first page
        /// arrives, so no further page is asked for before then.
        /// </summary>
        private int _totalRows;
        /// <summary>
        /// True while a connected load runs, until its finally block, so scroll events during a
        /// load start no second request.
        /// </summary>
        private bool _isLoading;
        /// <summary>
        /// The row last tapped; ServiceCallReadNotification and its repeat after a token refresh
        /// both work on it, since they take no argument.
        /// </summary>
        private Notification _selectedNotification;

        /// <summary>
        /// Retry codes handed to RefreshToken so it knows which call to repeat.
        /// </summary>
        private const int _getNotificationCall = 1;
        private const int _readNotificationCall = 2;

        /// <summary>
        /// Order matters: the views must be found before SetAdapter binds the RecyclerView, and the
        /// adapter must exist before the first load calls NotifyDataSetChanged on it.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_notification);

            UIReferenceToolBar();
            UIReference();
            SetAdapter();
            ServiceCallGetNotification();
        }

        private void UIReferenceToolBar()
        {
            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.mToolbar);
            SetSupportActionBar(toolbar);
            _backArrowImageView = FindViewById<ImageView>(Resource.Id.mImageViewToolbarLeftSide);
            // The toolbar's left icon acts as the system back button.
            _backArrowImageView.Click += (sender, e) =>
            {
                OnBackPressed();
            };
        }

        private void UIReference()
        {
            _notificationRecyclerView = FindViewById<RecyclerView>(Resource.Id.recyclerViewNotification);
            _noDataTextView = FindViewById<TextView>(Resource.Id.noDataTextView);
        }

        private void SetAdapter()
        {
            var linearLayoutManager = new LinearLayoutManager(this);
            _notificationRecyclerView.SetLayoutManager(linearLayoutManager);
            // The activity is both the Context and the row-click listener, and the list passed is
            // the one every load appends to.
            _notificationAdapter = new NotificationAdapter(this, _notificationList, this);
            _notificationRecyclerView.SetAdapter(_notificationAdapter);

            var onScrollListener = new XamarinRecyclerViewOnScrollListener(linearLayoutManager);
            onScrollListener.LoadMoreEvent += OnScrollListener_LoadMoreEvent;
            _notificationRecyclerView.AddOnScrollListener(onScrollListener);
        }

        /// <summary>
        /// The next page is asked for only while fewer rows are shown than the server holds.
        /// </summary>
        private void OnScrollListener_LoadMoreEvent(object sender, ScrollEventArgs e)
        {
            // Example: with 20 rows shown and _totalRows 45, the next page is asked for; at 45 of
            // 45 the event does nothing.
            if (!_isLoading && _notificationList.Count < _totalRows)
            {
                // Raised before the call, so ServiceCallGetNotification sends the new page number.
                _pageNumber++;
                ServiceCallGetNotification();
            }
        }

        /// <summary>
        /// Service call to get one page of notifications
        /// </summary>
        public async void ServiceCallGetNotification()
        {
            try
            {
                // Offline nothing is sent and _isLoading is never set, so a later scroll can ask
                // again.
                if (CrossConnectivity.Current.IsConnected)
                {
                    _isLoading = true;
                    Progress.Show(this);

                    // One-based page number with AppConstant.PageSize rows per page.
                    var queryParams = new Dictionary<string, string>
                    {
                        { "pageNumber", _pageNumber.ToString() },
                        { "rowsOfPage", AppConstant.PageSize.ToString() }
                    };
                    // The token and employee id are read from shared preferences on each call, so
                    // a repeat after RefreshToken sends whatever token is then stored.
                    var response = await App.ApiCallHelper.GetNotificationDataApiCall(SharedPreference.GetString(this, "authorizationKey"), SharedPreference.GetInt(this, "employeeId"), queryParams);

                    // Only a successful, non-empty page changes the total and the list.
                    if (response.status == AppConstant.SuccessStatusCode && response.notificationData != null && response.notificationData.Count > 0)
                    {
                        // The server's total is taken from the page's first row.
                        _totalRows = response.notificationData[0].TotalRows;
                        _notificationList.AddRange(response.notificationData);
                        // The whole list is rebound, not just the appended rows.
                        _notificationAdapter.NotifyDataSetChanged();
                    }
                    else if (response.status == AppConstant.SuccessStatusCode || response.status == AppConstant.NoRecordStatusCode)
                    {
                        // No rows: the empty message shows only when nothing was listed before.
                        _totalRows = _notificationList.Count;
                    }
                    else if (response.status == AppConstant.UnAuthorizedStatusCode)
                    {
                        // Expired token: RefreshToken reruns this load for the same page once a
                        // new token is obtained.
                        RefreshToken(_getNotificationCall);
                    }
                    else if (response.status == AppConstant.UnAuthorizedAccessStatusCode || response.status == AppConstant.PermissionChangedStatusCode)
                    {
                        // No access or changed permissions: the server's message goes to SignOut's
                        // alert and the list is left as it was.
                        new SignOut(this).ShowAlert(response.message);
                    }
                    else
                    {
                        // Any other status shows the server's message and leaves the list
                        // unchanged.
                        ToastWrapper.ShowToast(this, response.message);
                    }

                    // Runs after every connected reply, errors included, so an empty list always
                    // shows the no-data text.
                    _noDataTextView.Visibility = _notificationList.Count == 0 ? ViewStates.Visible : ViewStates.Gone;
                }
                else
                {
                    ToastWrapper.ShowToast(this, "Please check your network connection!");
                }
            }
            catch (Exception ex)
            {
                // Any exception thrown by the call or its handling ends in a generic toast; the
                // details go only to the console.
                ToastWrapper.ShowToast(this, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                System.Console.WriteLine(ex.Message);
            }
            finally
            {
                // Runs on every path, offline included, so the loading flag and the progress
                // dialog are cleared whatever happened.
                _isLoading = false;
                Progress.Dismiss();
            }
        }

        /// <summary>
        /// A notification not yet read is marked read first; then it is opened.
        /// </summary>
        public void OnItemClick(int position)
        {
            // Kept in a field, since the read call and its repeat after a token refresh take no
            // argument.
            _selectedNotification = _notificationList[position];
            // MarkAs true means already read; such a row opens at once, with no server call.
            if (_selectedNotification.MarkAs)
            {
                OpenNotification(_selectedNotification);
            }
            else
            {
                ServiceCallReadNotification();
            }
        }

        /// <summary>
        /// Service call to mark the selected notification as read
        /// </summary>
        public async void ServiceCallReadNotification()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);

                    // Marks only the selected notification read, by its ID.
                    var response = await App.ApiCallHelper.ReadNotificationDataApiCall(SharedPreference.GetString(this, "authorizationKey"), _selectedNotification.ID);

                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        // The local copy is changed instead of reloading the page, so the rebind
                        // clears the row's highlight at once.
                        _selectedNotification.MarkAs = true;
                        _notificationAdapter.NotifyDataSetChanged();
                        // Dismissed before OpenNotification may start another screen or finish
                        // this one; the finally block calls Dismiss again.
                        Progress.Dismiss();
                        OpenNotification(_selectedNotification);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        // Expired token: RefreshToken repeats the read for the same
                        // _selectedNotification.
                        RefreshToken(_readNotificationCall);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode || response.Status == AppConstant.PermissionChangedStatusCode)
                    {
                        new SignOut(this).ShowAlert(response.Message);
                    }
                    else
                    {
                        // On any other failure the notification stays unread and is not opened.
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
                System.Console.WriteLine(ex.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }

        /// <summary>
        /// Surveys and the work location open in NotificationHandlerActivity; a request to spark
        /// or trigger someone opens through DeepLinkingNavigation (the notification comes from the
        /// employee, to the manager reading it); anything else returns to the dashboard.
        /// </summary>
        private void OpenNotification(Notification notification)
        {
            // Notification.Type is an int, so each NotificationType is cast before comparing.
            if (notification.Type == (int)NotificationType.GlobalAssessment
                || notification.Type == (int)NotificationType.UpdateWorkLocation
                || notification.Type == (int)NotificationType.UpdateSurveyForm)
            {
                var notificationHandlerIntent = new Intent(this, typeof(NotificationHandlerActivity));
                notificationHandlerIntent.PutExtra("notificationType", notification.Type);
                notificationHandlerIntent.PutExtra("empId", notification.EmpId);
                // The notification's TransactionId is sent under the SurveyId key.
                notificationHandlerIntent.PutExtra("SurveyId", notification.TransactionId);
                StartActivity(notificationHandlerIntent);
                // This list is finished, so back from the handler does not return to it.
                Finish();
            }
            else if (notification.Type == (int)NotificationType.MySpark || notification.Type == (int)NotificationType.MyTrigger)
            {
                // The request's action, ids and employee go to DeepLinkingNavigation; this screen
                // stays open behind it.
                DeepLinkingNavigation.Navigate(this, notification.ActionId, notification.RequestId, notification.ManagerId, notification.EmpId);
            }
            else
            {
                // Any other type finishes with Result.Ok for the screen that opened this one.
                SetResult(Result.Ok);
                Finish();
            }
        }

        /// <summary>
        /// Service call to get token
        /// </summary>
        /// <param name="serviceCall">
        /// The service call to repeat after the token is refreshed
        /// </param>
        private async void RefreshToken(int serviceCall)
        {
            // If the refresh fails, neither call is repeated.
            if (await App.RefreshAuthorityToken.RefreshToken(this))
            {
                // Codes other than the two constants repeat nothing.
                if (serviceCall == _getNotificationCall)
                {
                    ServiceCallGetNotification();
                }
                else if (serviceCall == _readNotificationCall)
                {
                    ServiceCallReadNotification();
                }
            }
        }
    }
}
