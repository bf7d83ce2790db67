/*
 * Shows the "My Wall" feed of grouped sparks as a paged list, and lets the user react to sparks,
 * open their comments and see who received them. On view creation it first fetches the react
 * types, stores them in a local database table and, only if some came back, loads the first wall
 * page. Reacts are applied to the local item and the list is redrawn before the matching add or
 * delete request is sent. Each service call follows the same pattern: a connectivity check, a
 * progress dialog, and branching on the response status. An unauthorized status triggers a token
 * refresh and re-runs the call, chosen by an integer code. Alongside sit a sticky service that
 * polls for wall notifications every five minutes, and a dialog with its adapter that pages
 * through a group's receivers by calling back into the fragment.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using System.Collections.Generic;
using System;
using Android.Content;
using Android.Content.PM;
using AndroidX.RecyclerView.Widget;
using Android.Util;
using Newtonsoft.Json;
using Android.Graphics;
using ImageViews.Rounded;
using System.Threading.Tasks;
using CardView = AndroidX.CardView.Widget.CardView;

namespace Trigger.Droid
{
    /// <summary>
    /// Both the wall adapter and the react popup are constructed with this instance, so the user's
    /// taps on wall items and the popup's react choice come back through the interface methods
    /// below.
    /// </summary>
    public class MyWallFragment : AndroidX.Fragment.App.Fragment, AdapterMyWallSpark.IWallActionClickListener, PopUpWindowDialog.IReactClickListener
    {
        #region UIReferences  
        /// <summary>
        /// Assigned in UIReferences, which must run before SetMyWallAdapter or any paging code
        /// touches it.
        /// </summary>
        RecyclerView RecyclerViewMyWall;
        #endregion

        #region ClassReferences

        private View _view;
        /// <summary>
        /// Stays null until the first successful page-1 load. Page 1 replaces it and later pages
        /// append to it, and the adapter is given this same list. In each group, item [0] of
        /// MyWallDatas is the one whose react and comment state is read and changed.
        /// </summary>
        private List<MyWallGroupData> _myWallGroupDataList;
        /// <summary>
        /// Replaced by the server's react types, which are also written to the local database.
        /// </summary>
        private List<ReactTypeData> ReactTypeDataList = new List<ReactTypeData>();
        /// <summary>
        /// Built by OnReactClick or OnLikeClick and then read by ServiceCallAddReact. A retry after
        /// a token refresh therefore resends the last request built.
        /// </summary>
        private AddReactRequestModel AddReactRequestModel;
        private AdapterMyWallSpark adapterMyWallSpark;
        /// <summary>
        /// Holds the reacts handed to the bottom sheet by OpenBottomSheet.
        /// </summary>
        private List<LstReactModel> AllReactData = new List<LstReactModel>();
        /// <summary>
        /// Codes that tell RefreshToken(int) which call to re-run after a token refresh. They are
        /// switch cases, so they must stay distinct.
        /// </summary>
        private const int _myWallReactCall = 1, _myWallSparkListCall = 2, _addReactcall = 3, _deleteReactCall = 4, _getAllReactCall = 5;

        #endregion

        #region Variable

        /// <summary>
        /// Carries the tapped position across the popup or comment-screen round trip, so
        /// OnReactClick and OnActivityResult act on the group that was tapped. OnAllReactClick does
        /// not set it.
        /// </summary>
        private int ReactSelectedPosition;
        /// <summary>
        /// Kept in fields rather than passed as arguments, so the delete and get-all-react calls
        /// can be re-run after a token refresh with the same ids.
        /// </summary>
        private int SelectesSparkId;
        /// <summary>
        /// Set to 0 at every place in this class that assigns it.
        /// </summary>
        private int SelectedCommentId;
        /// <summary>
        /// Gate for paging. SetMyWallAdapter sets it after each load, and the scroll handler clears
        /// it when it accepts an event, so at most one load-more event is accepted per loaded
        /// batch.
        /// </summary>
        private bool _userScrolled;
        /// <summary>
        /// Records the first visible item position at the time of an accepted load-more event.
        /// </summary>
        private int lastInScreen;
        /// <summary>
        /// Despite the name, holds the number of groups returned by the most recent page. Paging
        /// continues only when that count is 20, which is treated as a full page.
        /// </summary>
        private double _totalPages;
        /// <summary>
        /// One-based. Page 1 replaces the list, and higher pages append to it.
        /// </summary>
        int PageNumber = 1;
        private ProgressBar ProgressBar;
        /// <summary>
        /// Banner that ShowNewPostsLabel reveals. Tapping it reloads the wall from page 1.
        /// </summary>
        private CardView CardViewNewPosts;
        private Random _random = new Random();

        #endregion

        #region Methods

        #region Public

        /// <summary>
        /// Public because SparkReceiverFragmentDialog calls it on its parent fragment to get later
        /// pages. For page 1 it creates and shows a receiver dialog tagged "sparkReceiverDialog";
        /// for later pages it looks that dialog up by tag and appends the new receivers. The
        /// progress dialog is shown only for page 1, but the finally block dismisses it on every
        /// path.
        /// </summary>
        public async Task GetSparkReceiverServiceCall(int groupId, int pageNumber)
        {
            try
            {
                // When offline, no request is made. The toast in the else branch is shown and the
                // finally block still runs.
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    if (pageNumber == 1)
                    {
                        Progress.Show(Activity);
                    }

                    var manageSparkResponse = await App.ApiCallHelper.GetSparkReceiverListApiCall(SharedPreference.GetString(Activity, "authorizationKey"), groupId, pageNumber);

                    if (manageSparkResponse.Status == AppConstant.SuccessStatusCode)
                    {
                        // An empty page opens no dialog. For later pages it also leaves the
                        // dialog's page count at zero, so the dialog asks for no more pages.
                        if (manageSparkResponse.SparkReceiverList != null && manageSparkResponse.SparkReceiverList.Count > 0)
                        {
                            SparkReceiverFragmentDialog sparkReceiverFragmentDialog;

                            // Example: the first tap requests page 1 and shows a new dialog.
                            // Scrolling the dialog then requests page 2, which is found by tag and
                            // passed to SetAdapter.
                            if (pageNumber == 1)
                            {    
                                sparkReceiverFragmentDialog = new SparkReceiverFragmentDialog(groupId, manageSparkResponse.SparkReceiverList);
                                sparkReceiverFragmentDialog.Show(ChildFragmentManager, "sparkReceiverDialog");
                            }
                            else
                            {
                                // Depends on the page-1 dialog still being attached under the same
                                // tag in ChildFragmentManager.
                                sparkReceiverFragmentDialog = (SparkReceiverFragmentDialog)ChildFragmentManager.FindFragmentByTag("sparkReceiverDialog");
                                sparkReceiverFragmentDialog.SetAdapter(manageSparkResponse.SparkReceiverList);
                            }
                        }
                        return;
                    }
                    if (manageSparkResponse.Status == (AppConstant.UnAuthorizedStatusCode))
                    {

                        // Awaited, so the retry for the same group and page completes before this
                        // call's finally block dismisses the progress dialog.
                        await RefreshToken(groupId, pageNumber);

                        return;
                    }
                    // These two statuses end in a sign-out alert. Any other non-success status
                    // shows the server message as a toast.
                    if (manageSparkResponse.Status == AppConstant.UnAuthorizedAccessStatusCode || manageSparkResponse.Status == AppConstant.PermissionChangedStatusCode)
                    {
                        new SignOut(Activity).ShowAlert(manageSparkResponse.Message);
                    }
                    else
                    {
                        ToastWrapper.ShowToast(Activity, manageSparkResponse.Message);
                    }
                    return;
                }
                else
                {
                    ToastWrapper.ShowToast(Activity, "Please check your network connection!");
                }
            }
            catch (Exception ex)
            {
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                System.Console.WriteLine(ex.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }

        /// <summary>
        /// If the refresh fails, nothing further happens. If it succeeds, the same receiver request
        /// is repeated with the same group and page.
        /// </summary>
        private async Task RefreshToken(int groupId, int pageNumber)
        {
            bool isTokenRefreshed = await App.RefreshAuthorityToken.RefreshToken(Activity);
            if (isTokenRefreshed)
            {
                await GetSparkReceiverServiceCall(groupId, pageNumber);
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
        /// <summary>
        /// Returns the inflated view before any data arrives. The wall fills in later, once the
        /// react types and the first page have loaded.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = inflater.Inflate(Resource.Layout.FragmentMyWall, container, false);
            ((MainActivity)Activity).MainTabLayout.GetTabAt(1).SetCustomView(null);
            // Must come before the service call below, because that call ends up using
            // RecyclerViewMyWall and ProgressBar.
            UIReferences();

            // Not awaited. The chain continues in ServiceCallGetReact, which calls
            // ServiceCallGetMyWallSparkList when it succeeds.
            ServiceCallGetReact();
            return _view;
        }

        /// <summary>
        /// The first call creates the adapter over the current list. Later calls give the adapter
        /// the list, which may be a new instance after a page-1 reload, and redraw every row.
        /// </summary>
        private void SetMyWallAdapter()
        {
            if (adapterMyWallSpark == null)
            {
                adapterMyWallSpark = new AdapterMyWallSpark(_myWallGroupDataList, this, Activity);
                RecyclerViewMyWall.SetAdapter(adapterMyWallSpark);
            }
            else
            {
                // Hides the bottom paging bar that the scroll handler showed. The first load uses
                // the progress dialog instead.
                ProgressBar.Visibility = ViewStates.Gone;
                adapterMyWallSpark.MyWallGroupDataList = _myWallGroupDataList;
                adapterMyWallSpark.NotifyDataSetChanged();
            }
            // Re-enables the scroll handler for the next page.
            _userScrolled = true;

        }

        /// <summary>
        /// If the user has no react on the group's first item (MyReactId 0), opens the react popup
        /// anchored to the tapped layout; the choice returns through OnReactClick using
        /// ReactSelectedPosition. Otherwise it removes the user's react locally, redraws, and then
        /// asks the server to delete it.
        /// </summary>
        public async void OnOpenReactPopupClick(int position, LinearLayout LikeLinearLayout)
        {
            ReactSelectedPosition = position;
            var selectedMyWallSpark = _myWallGroupDataList[position].MyWallDatas;

            if (selectedMyWallSpark[0].MyReactId == 0)
            {
                var popUpWindowDialog = new PopUpWindowDialog(Activity, this);
                popUpWindowDialog.ShowReactPopUp(LikeLinearLayout);
            }
            else
            {
                SelectesSparkId = selectedMyWallSpark[0].SparkId;
                SelectedCommentId = 0;
                selectedMyWallSpark[0].MyReactId = 0;
                selectedMyWallSpark[0].ReactCount--;
                // Removes every react entry whose ReactedBy equals the stored employee id, so the
                // list matches the decremented count.
                selectedMyWallSpark[0].LstReactModel.RemoveAll(x => x.ReactedBy == SharedPreference.GetInt(Activity, "employeeId"));
                adapterMyWallSpark.NotifyDataSetChanged();
                await ServiceCallDeleteReact();
            }
        }
        /// <summary>
        /// Accepts only one event per loaded batch and advances the page number each time it does.
        /// It requests the next page only when the last page was full.
        /// </summary>
        private async void OnScrollListener_LoadMoreEvent(object sender, ScrollEventArgs e)
        {
            if (_userScrolled)
            {
                _userScrolled = false;
                lastInScreen = e.FirstVisibleItem;
                PageNumber++;
                // Example: page 1 returned 20 groups, so page 2 is requested. If page 2 returns 7
                // groups, _totalPages becomes 7 and later events request nothing more.
                if (_totalPages == 20)
                {
                    // Zeroed before the await, so a second load-more event arriving during the
                    // request cannot pass this check.
                    _totalPages = 0;
                    ProgressBar.Visibility = ViewStates.Visible;
                    await ServiceCallGetMyWallSparkList();
                }
            }
        }

        /// <summary>
        /// Opens the comments screen for result, passing the group's serialized SparkIds together
        /// with the first item's SparkId and ParentCommentCount. The stored position tells
        /// OnActivityResult which group to update.
        /// </summary>
        public void OnAllCommentClick(int position)
        {
            ReactSelectedPosition = position;
            var selectedMyWallSpark = _myWallGroupDataList[position].MyWallDatas;

            Intent intent = new Intent(Activity, typeof(MyWallCommentsActivity));
            intent.PutExtra("SparkIds", JsonConvert.SerializeObject(_myWallGroupDataList[position].SparkIds));
            intent.PutExtra("SparkId", selectedMyWallSpark[0].SparkId);
            intent.PutExtra("ParentCommentCount", selectedMyWallSpark[0].ParentCommentCount);
            StartActivityForResult(intent, (int)RequestCode.MyWallComment);
        }

        /// <summary>
        /// Fetches every react on the group's first spark. The bottom sheet opens only when the
        /// server returns at least one react.
        /// </summary>
        public async void OnAllReactClick(int position)
        {
            var selectedMyWallSpark = _myWallGroupDataList[position].MyWallDatas;
            SelectesSparkId = selectedMyWallSpark[0].SparkId;
            SelectedCommentId = 0;
            await ServiceCallGetAllReact();
        }
        /// <summary>
        /// Handles the react chosen in the popup, for the group saved by OnOpenReactPopupClick. The
        /// date is UTC and uses a fixed en-US culture, so it is always month/day/year with a
        /// 24-hour time, whatever the device locale.
        /// </summary>
        public async void OnReactClick(int reactType)
        {
            var selectedMyWallSpark = _myWallGroupDataList[ReactSelectedPosition].MyWallDatas;
            AddReactRequestModel = new AddReactRequestModel()
            {
                CommentId = 0,
                ReactDate = DateTime.UtcNow.ToString("MM/dd/yyyy HH:mm:ss", new System.Globalization.CultureInfo("en-US")),
                ReactedBy = SharedPreference.GetInt(Activity, "employeeId"),
                ReactType = reactType,
                SparkIds = _myWallGroupDataList[ReactSelectedPosition].SparkIds,
            };
            // The local item shows the new react and count before the server answers.
            selectedMyWallSpark[0].MyReactId = AddReactRequestModel.ReactType;
            selectedMyWallSpark[0].ReactCount++;
            adapterMyWallSpark.NotifyDataSetChanged();
            await ServiceCallAddReact();
        }

        /// <summary>
        /// Updates only for the comment request code with an OK result.
        /// </summary>
        public override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (requestCode == (int)RequestCode.MyWallComment && resultCode == Result.Ok)
            {
                // A zero or missing count leaves the item unchanged.
                if (data != null && data.Extras.GetInt("MyWallCommentCount") != 0)
                {
                    var myWallCommentCount = data.Extras.GetInt("MyWallCommentCount");
                    // The count never goes down. Example: a current count of 5 with a returned 3
                    // stays 5, while a returned 8 sets it to 8.
                    if (_myWallGroupDataList[ReactSelectedPosition].MyWallDatas[0].CommentCount > myWallCommentCount)
                    {
                        myWallCommentCount = _myWallGroupDataList[ReactSelectedPosition].MyWallDatas[0].CommentCount;
                    }
                    _myWallGroupDataList[ReactSelectedPosition].MyWallDatas[0].CommentCount = myWallCommentCount;
                    adapterMyWallSpark.NotifyDataSetChanged();
                }
            }
        }
        /// <summary>
        /// Works as a toggle. With no react it adds a Like; with any existing react, of whatever
        /// type, it removes that react. Either way the local item is updated before the request is
        /// sent.
        /// </summary>
        public async void OnLikeClick(int position)
        {
            ReactSelectedPosition = position;
            var selectedMyWallSpark = _myWallGroupDataList[position].MyWallDatas;
            if (selectedMyWallSpark[0].MyReactId == 0)
            {
                AddReactRequestModel = new AddReactRequestModel()
                {
                    CommentId = 0,
                    ReactDate = DateTime.UtcNow.ToString("MM/dd/yyyy HH:mm:ss", new System.Globalization.CultureInfo("en-US")),
                    ReactedBy = SharedPreference.GetInt(Activity, "employeeId"),
                    ReactType = (int)ReactColor.Like,
                    SparkIds = _myWallGroupDataList[ReactSelectedPosition].SparkIds,
                };
                selectedMyWallSpark[0].MyReactId = AddReactRequestModel.ReactType;
                selectedMyWallSpark[0].ReactCount++;
                adapterMyWallSpark.NotifyDataSetChanged();
                await ServiceCallAddReact();
            }
            else
            {
                SelectesSparkId = selectedMyWallSpark[0].SparkId;
                SelectedCommentId = 0;
                selectedMyWallSpark[0].MyReactId = 0;
                selectedMyWallSpark[0].ReactCount--;
                selectedMyWallSpark[0].LstReactModel.RemoveAll(x => x.ReactedBy == SharedPreference.GetInt(Activity, "employeeId"));
                adapterMyWallSpark.NotifyDataSetChanged();
                await ServiceCallDeleteReact();
            }
        }

        /// <summary>
        /// Hides the banner, clears the custom view on the My Wall tab, and reloads page 1, which
        /// replaces the whole list.
        /// </summary>
        private async void CardViewNewPosts_Click(object sender, EventArgs e)
        {
            CardViewNewPosts.Visibility = ViewStates.Gone;
            ((MainActivity)Activity).MainTabLayout.GetTabAt((int)Tab.MyWall).SetCustomView(null);
            PageNumber = 1;
            await ServiceCallGetMyWallSparkList();
        }

        /// <summary>
        /// Only makes the banner visible. The reload waits until the user taps it.
        /// </summary>
        public void ShowNewPostsLabel()
        {
            CardViewNewPosts.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Opens the receiver list only when the group has more than two items. Example: 3 items
        /// request receiver page 1, while 2 items do nothing.
        /// </summary>
        public void OnTitleClick(int position)
        {
            var selectedMyWallSpark = _myWallGroupDataList[position].MyWallDatas;
            if (selectedMyWallSpark.Count > 2)
            {
                GetSparkReceiverServiceCall(_myWallGroupDataList[position].GroupId, 1);
            }
        }
        #endregion

        #region  Private

        /// <summary>
        /// Sets up a vertical list whose scroll listener raises LoadMoreEvent to drive paging,
        /// finds the paging progress bar, and wires the new-posts banner.
        /// </summary>
        private void UIReferences()
        {
            RecyclerViewMyWall = _view.FindViewById<RecyclerView>(Resource.Id.recyclerMyWalls);
            LinearLayoutManager linearLayoutManager = new LinearLayoutManager(Activity);
            RecyclerViewMyWall.SetLayoutManager(linearLayoutManager);

            ProgressBar = _view.FindViewById<ProgressBar>(Resource.Id.progressbarPaging);
            XamarinRecyclerViewOnScrollListener xamarinRecyclerViewOnScrollListener = new XamarinRecyclerViewOnScrollListener(linearLayoutManager);
            xamarinRecyclerViewOnScrollListener.LoadMoreEvent += OnScrollListener_LoadMoreEvent;
            RecyclerViewMyWall.AddOnScrollListener(xamarinRecyclerViewOnScrollListener);
            CardViewNewPosts = _view.FindViewById<CardView>(Resource.Id.cardview_New_Posts);
            CardViewNewPosts.Click += CardViewNewPosts_Click;
        }
        /// <summary>
        /// Sends AddReactRequestModel. On success nothing more is done, because the local item was
        /// already updated.
        /// </summary>
        private async Task ServiceCallAddReact()
        {
            try
            {
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    var manageSparkResponse = await App.ApiCallHelper.AddReactApiCall(SharedPreference.GetString(Activity, "authorizationKey"), AddReactRequestModel);
                    if (manageSparkResponse.Status != AppConstant.SuccessStatusCode)
                    {
                        if (manageSparkResponse.Status == (AppConstant.UnAuthorizedStatusCode))
                        {

                            // Not awaited, so this call's finally block runs before the retried
                            // add.
                            RefreshToken(_addReactcall);
                            return;
                        }
                        if (manageSparkResponse.Status == AppConstant.UnAuthorizedAccessStatusCode || manageSparkResponse.Status == AppConstant.PermissionChangedStatusCode)
                        {
                            new SignOut(Activity).ShowAlert(manageSparkResponse.Message);
                        }
                        else
                        {
                            ToastWrapper.ShowToast(Activity, manageSparkResponse.Message);
                        }
                        return;
                    }

                }
                else
                {
                    ToastWrapper.ShowToast(Activity, "Please check your network connection!");
                }
            }
            catch (Exception ex)
            {
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                System.Console.WriteLine(ex.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }
        /// <summary>
        /// Deletes the user's react on SelectesSparkId for the stored employee id. On success
        /// nothing more is done, because the local item was already updated.
        /// </summary>
        private async Task ServiceCallDeleteReact()
        {
            try
            {
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(Activity);
                    var manageSparkResponse = await App.ApiCallHelper.DeleteReactApiCall(SharedPreference.GetString(Activity, "authorizationKey"), SelectesSparkId, SelectedCommentId, SharedPreference.GetInt(Activity, "employeeId"));
                    if (manageSparkResponse.Status != AppConstant.SuccessStatusCode)
                    {
                        if (manageSparkResponse.Status == (AppConstant.UnAuthorizedStatusCode))
                        {

                            RefreshToken(_deleteReactCall);
                            return;
                        }
                        if (manageSparkResponse.Status == AppConstant.UnAuthorizedAccessStatusCode || manageSparkResponse.Status == AppConstant.PermissionChangedStatusCode)
                        {
                            new SignOut(Activity).ShowAlert(manageSparkResponse.Message);
                        }
                        else
                        {
                            ToastWrapper.ShowToast(Activity, manageSparkResponse.Message);
                        }
                        return;
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(Activity, "Please check your network connection!");
                }
            }
            catch (Exception ex)
            {
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                System.Console.WriteLine(ex.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }

        /// <summary>
        /// Fetches all reacts for SelectesSparkId and SelectedCommentId into AllReactData, then
        /// opens the bottom sheet.
        /// </summary>
        private async Task ServiceCallGetAllReact()
        {
            try
            {
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(Activity);
                    var manageSparkResponse = await App.ApiCallHelper.GetAllReactBySparkIdApiCall(SharedPreference.GetString(Activity, "authorizationKey"), SelectesSparkId, SelectedCommentId);
                    if (manageSparkResponse.Status == AppConstant.SuccessStatusCode)
                    {
                        if (manageSparkResponse.ReactModels != null && manageSparkResponse.ReactModels.Count > 0)
                        {
                            AllReactData = manageSparkResponse.ReactModels;
                            OpenBottomSheet();
                        }
                        return;
                    }
                    if (manageSparkResponse.Status == (AppConstant.UnAuthorizedStatusCode))
                    {

                        RefreshToken(_getAllReactCall);
                        return;
                    }
                    if (manageSparkResponse.Status == AppConstant.UnAuthorizedAccessStatusCode || manageSparkResponse.Status == AppConstant.PermissionChangedStatusCode)
                    {
                        new SignOut(Activity).ShowAlert(manageSparkResponse.Message);
                    }
                    else
                    {
                        ToastWrapper.ShowToast(Activity, manageSparkResponse.Message);
                    }
                    return;
                }
                else
                {
                    ToastWrapper.ShowToast(Activity, "Please check your network connection!");
                }
            }
            catch (Exception ex)
            {
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                System.Console.WriteLine(ex.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }
        /// <summary>
        /// Shows the sheet under the tag "bottomsheetDialog", with the reacts last fetched.
        /// </summary>
        private void OpenBottomSheet()
        {
            ReactBottomSheetDialog reactBottomSheetDialog = new ReactBottomSheetDialog(AllReactData);
            reactBottomSheetDialog.Show(ChildFragmentManager, "bottomsheetDialog");
        }

        /// <summary>
        /// Requests wall page PageNumber. Page 1 starts a new list. A non-empty page is appended,
        /// its size is recorded in _totalPages, and the adapter is refreshed.
        /// </summary>
        private async Task ServiceCallGetMyWallSparkList()
        {
            try
            {
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(Activity);
                    var manageSparkResponse = await App.ApiCallHelper.GetMyWallSparkListApiCall(SharedPreference.GetString(Activity, "authorizationKey"), PageNumber);
                    if (manageSparkResponse.Status == AppConstant.SuccessStatusCode)
                    {
                        if (PageNumber == 1)
                        {
                            // Reset only after a successful response, so a failed reload keeps the
                            // list already shown.
                            _myWallGroupDataList = new List<MyWallGroupData>();
                        }
                        // An empty page leaves _totalPages at the 0 the scroll handler set and
                        // does not re-enable _userScrolled, so paging stops there.
                        if (manageSparkResponse.MyWallGroupDatas != null && manageSparkResponse.MyWallGroupDatas.Count > 0)
                        {
                            _myWallGroupDataList.AddRange(manageSparkResponse.MyWallGroupDatas);
                            _totalPages = manageSparkResponse.MyWallGroupDatas.Count;
                            SetMyWallAdapter();
                        }
                        return;
                    }

                    if (manageSparkResponse.Status == (AppConstant.UnAuthorizedStatusCode))
                    {

                        RefreshToken(_myWallSparkListCall);
                        return;
                    }
                    if (manageSparkResponse.Status == AppConstant.UnAuthorizedAccessStatusCode || manageSparkResponse.Status == AppConstant.PermissionChangedStatusCode)
                    {
                        new SignOut(Activity).ShowAlert(manageSparkResponse.Message);
                    }
                    else
                    {
                        ProgressBar.Visibility = ViewStates.Gone;
                        ToastWrapper.ShowToast(Activity, manageSparkResponse.Message);
                    }
                    return;
                }
                else
                {
                    ToastWrapper.ShowToast(Activity, "Please check your network connection!");
                }
            }
            catch (Exception ex)
            {
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                System.Console.WriteLine(ex.Message);
            }
            finally
            {
                // Hides the paging bar on every outcome, including offline and exceptions.
                ProgressBar.Visibility = ViewStates.Gone;
                Progress.Dismiss();
            }

        }

        /// <summary>
        /// Loads the react types. It is the first service call made when the view is created.
        /// </summary>
        private async Task ServiceCallGetReact()
        {
            try
            {
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(Activity);
                    var reactTypeResponse = await App.ApiCallHelper.GetMyWallReactApiCall(SharedPreference.GetString(Activity, "authorizationKey"));
                    // Runs before the status check, so a failed response still leaves the
                    // ReactTypeDetail table empty.
                    await App.Database.ClearTable("ReactTypeDetail");
                    if (reactTypeResponse.Status == AppConstant.SuccessStatusCode)
                    {
                        if (reactTypeResponse.ReactTypeData != null && reactTypeResponse.ReactTypeData.Count > 0)
                        {
                            ReactTypeDataList = reactTypeResponse.ReactTypeData;
                            await App.Database.InsertAllAsync(ReactTypeDataList);
                            // The wall loads only when react types came back. This call's finally
                            // block dismisses the progress dialog again after the wall call
                            // returns.
                            await ServiceCallGetMyWallSparkList();
                        }
                        return;
                    }
                    if (reactTypeResponse.Status == (AppConstant.UnAuthorizedStatusCode))
                    {
                        RefreshToken(_myWallReactCall);
                        return;
                    }
                    if (reactTypeResponse.Status == AppConstant.UnAuthorizedAccessStatusCode || reactTypeResponse.Status == AppConstant.PermissionChangedStatusCode)
                    {
                        new SignOut(Activity).ShowAlert(reactTypeResponse.Message);
                    }
                    else
                    {
                        ToastWrapper.ShowToast(Activity, reactTypeResponse.Message);
                    }
                    return;
                }
                else
                {
                    ToastWrapper.ShowToast(Activity, "Please check your network connection!");
                }
            }
            catch (Exception ex)
            {
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                System.Console.WriteLine(ex.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }

        /// <summary>
        /// Re-runs the call named by the code after a successful token refresh. A failed refresh or
        /// an unknown code does nothing. The service-call methods call it without awaiting it.
        /// </summary>
        private async void RefreshToken(int serviceCall)
        {
            bool isTokenRefreshed = await App.RefreshAuthorityToken.RefreshToken(Activity);
            if (isTokenRefreshed)
            {
                switch (serviceCall)
                {
                    case _myWallSparkListCall:
                        await ServiceCallGetMyWallSparkList();
                        break;
                    case _myWallReactCall:
                        await ServiceCallGetReact();
                        break;
                    case _addReactcall:
                        await ServiceCallAddReact();
                        break;
                    case _deleteReactCall:
                        await ServiceCallDeleteReact();
                        break;
                    case _getAllReactCall:
                        await ServiceCallGetAllReact();
                        break;
                    default:
                        break;
                }
            }
        }

        #endregion

        #endregion

    }

    #region NotifyMyWallService

    /// <summary>
    /// A started service that cannot be bound. Each start command posts a new RunService with no
    /// delay.
    /// </summary>
    [Service]
    public class NotifyMyWallService : Service
    {
        /// <summary>
        /// Created with the parameterless constructor, so it posts to the looper of the thread that
        /// constructs the service.
        /// </summary>
        private readonly Handler _handler = new Handler();

        public override IBinder OnBind(Intent intent)
        {
            return null;
        }

        [return: GeneratedEnum]
        public override StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId)
        {
            this._handler.PostDelayed(new RunService(this, this._handler), 0L);

            // Sticky, so the system may restart the service after killing it.
            return StartCommandResult.Sticky;
        }
    }

    /// <summary>
    /// A runnable that polls for wall notifications and then re-posts itself on the same handler.
    /// </summary>
    public class RunService : Java.Lang.Object, Java.Lang.IRunnable
    {
        private readonly Context _context;
        private readonly Handler _handler;

        public RunService(Context context, Handler handler)
        {
            this._context = context;

            this._handler = handler;
        }

        /// <summary>
        /// Declared async void to meet the IRunnable signature. The rescheduling in finally runs
        /// after the request completes, so each poll starts five minutes after the previous one
        /// ended.
        /// </summary>
        public async void Run()
        {
            try
            {
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    // Asks for notifications from the last five minutes, in UTC, which matches the
                    // re-post interval below.
                    var datetime = DateTime.UtcNow.AddMinutes(-5).ToString("yyyy-MM-dd HH:mm:ss");
                    var requestParameters = new Dictionary<string, string>
                    {
                        { "lastNoficationTime", datetime }
                    };
                    var response = await App.ApiCallHelper.GetMyWallNotification(SharedPreference.GetString(_context, "authorizationKey"), requestParameters);
                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        if (response.NotificationCount > 0)
                        {
                            // Records a flag that persists and sends the in-process
                            // "MyWallNotification" local broadcast, which only receivers inside
                            // this app get.
                            SharedPreference.SetBoolean(_context, "IsNotification", true);
                            Intent intent = new Intent("MyWallNotification");
                            intent.PutExtra("IsNotification", true);
                            AndroidX.LocalBroadcastManager.Content.LocalBroadcastManager.GetInstance(_context).SendBroadcast(intent);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
            finally
            {
                // Re-posts itself after 300000 ms, five minutes, whether the device was offline,
                // the request failed or an exception was thrown.
                this._handler.PostDelayed(this, 300000L);
            }

        }
    }
    #endregion

    #region SparkReceiverAdapter

    /// <summary>
    /// Binds one receiver per row from SparkReceiverList. The list can be swapped through the
    /// property, and ItemCount reads whichever list is current.
    /// </summary>
    public class SparkReceiverAdapter : RecyclerView.Adapter
    {
        #region Properties
        public List<SparkReceiver> SparkReceiverList { get; set; }
        private readonly Context _context;
        #endregion

        #region CustomMethod
        public SparkReceiverAdapter(Context context, List<SparkReceiver> sparkReceiverList)
        {
            _context = context;
            SparkReceiverList = sparkReceiverList;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.LayoutSparkReceiver, parent, false);

            var viewHolder = new SparkReceiverAdapterViewHolder(itemView);
            return viewHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder viewHolder, int position)
        {
            var sparkReceiver = SparkReceiverList[position];    
            
            var myWallViewHolder = viewHolder as SparkReceiverAdapterViewHolder;
            // Without an image path the initials text is shown. Otherwise Picasso loads the image,
            // resized to 300 by 300 and center-cropped.
            if (string.IsNullOrEmpty(sparkReceiver.SparkByImgPath))
            {
                myWallViewHolder.ReceiverTextView.Visibility = ViewStates.Visible;
                myWallViewHolder.ReceiverImageView.Visibility = ViewStates.Gone;
            }
            else
            {
                myWallViewHolder.ReceiverTextView.Visibility = ViewStates.Gone;
                myWallViewHolder.ReceiverImageView.Visibility = ViewStates.Visible;
                Square.Picasso.Picasso.With(_context)
                .Load(sparkReceiver.SparkByImgPath)
                .Resize(300, 300)
                .CenterCrop()
                .Into(myWallViewHolder.ReceiverImageView);
            }
            // The initials are the first letter of the first and last names. An empty or null name
            // contributes no letter, and this applies even when an image is shown.
            myWallViewHolder.ReceiverTextView.Text = NameUtility.Initials(sparkReceiver.FirstName, sparkReceiver.LastName);
            // A null name part concatenates as an empty string. Example: a null first name with
            // last name "Lee" gives " Lee".
            myWallViewHolder.ReceiverNameTextView.Text = sparkReceiver.FirstName + " " + sparkReceiver.LastName;    
        }

        public override int ItemCount
        {
            get
            {
                return SparkReceiverList.Count;
            }
        }
        #endregion
    }

    /// <summary>
    /// Looks up the image, initials and name views once per row view, so binding does not search
    /// the layout again.
    /// </summary>
    public class SparkReceiverAdapterViewHolder : RecyclerView.ViewHolder
    {
        public RoundedImageView ReceiverImageView { get; set; }
        public TextView ReceiverTextView { get; set; }
        public TextView ReceiverNameTextView { get; set; }
        public SparkReceiverAdapterViewHolder(View itemView) : base(itemView)
        {
            ReceiverImageView = itemView.FindViewById<RoundedImageView>(Resource.Id.roundedImageSparkReciever);
            ReceiverTextView = itemView.FindViewById<TextView>(Resource.Id.textSparkRecieverInitial);
            ReceiverNameTextView = itemView.FindViewById<TextView>(Resource.Id.textSparkReceiverName);
        }
    }

    #endregion

    #region SparkReceiverFragmentDialog

    /// <summary>
    /// A dialog listing a group's receivers. It must be shown as a child of MyWallFragment, because
    /// its scroll handler casts ParentFragment to get later pages, and that fragment calls
    /// SetAdapter with each new page.
    /// </summary>
    public class SparkReceiverFragmentDialog :AndroidX.Fragment.App.DialogFragment
    {
        #region UIReferences
        View _view;
        RecyclerView _sparkReceiverRecyclerView;
        #endregion

        #region Variables
        SparkReceiverAdapter _sparkReceiverAdapter;
        /// <summary>
        /// Holds every page received so far. It is the list the adapter displays.
        /// </summary>
        List<SparkReceiver> _sparkReceiverList; 
        private int _pageNumber = 1;
        ProgressBar _progressBar;
        /// <summary>
        /// Despite the name, holds the size of the last page appended. Paging continues only while
        /// it is 20.
        /// </summary>
        int _totalPages;
        bool _userScrolled;
        readonly int _groupId;
        /// <summary>
        /// The first page, used once in OnCreateView.
        /// </summary>
        readonly List<SparkReceiver> _sparkReceiversResponse;
        #endregion

        #region CustomMethods
        public SparkReceiverFragmentDialog(int groupId, List<SparkReceiver> sparkReceivers)
        {
            _groupId = groupId;
            _sparkReceiversResponse = sparkReceivers;
            _sparkReceiverList = new List<SparkReceiver>();
        }

        /// <summary>
        /// Removes the title bar and lets a touch outside the dialog dismiss it.
        /// </summary>
        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            Dialog dialog = base.OnCreateDialog(savedInstanceState);
            dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            dialog.SetCanceledOnTouchOutside(true);
            return dialog;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = inflater.Inflate(Resource.Layout.FragmentSparkReceivers, container, false);
            UIReference();
            // Has to follow UIReference, because SetAdapter needs the recycler view.
            SetAdapter(_sparkReceiversResponse);
            return _view;
        }
        /// <summary>
        /// Sizes the window to 90% of the screen on every resume. Example: on a 1080 by 2340
        /// screen, the window is 972 by 2106.
        /// </summary>
        public override void OnResume()
        {
            base.OnResume();
            int width = (int)(Resources.DisplayMetrics.WidthPixels * 0.90);
            int height = (int)(Resources.DisplayMetrics.HeightPixels * 0.90);
            Dialog.Window.SetLayout(width, height);
        }
        private void UIReference()
        {
            _sparkReceiverRecyclerView = _view.FindViewById<RecyclerView>(Resource.Id.recyclerSparkReceiverList);
            LinearLayoutManager linearLayoutManager = new LinearLayoutManager(Activity);
            _sparkReceiverRecyclerView.SetLayoutManager(linearLayoutManager);
            XamarinRecyclerViewOnScrollListener xamarinRecyclerViewOnScrollListener = new XamarinRecyclerViewOnScrollListener(linearLayoutManager);
            xamarinRecyclerViewOnScrollListener.LoadMoreEvent += OnScrollListener_LoadMoreEvent;
            _sparkReceiverRecyclerView.AddOnScrollListener(xamarinRecyclerViewOnScrollListener);
            _sparkReceiverRecyclerView.SetItemAnimator(new AndroidX.RecyclerView.Widget.DefaultItemAnimator());
            _progressBar = _view.FindViewById<ProgressBar>(Resource.Id.progressbarPaging);
        }

        /// <summary>
        /// Dismisses the dialog.
        /// </summary>
        private void CloseImageView_Click(object sender, EventArgs e)
        {
            this.Dismiss();
        }

        /// <summary>
        /// Works like the fragment's paging handler, but hides the progress bar and re-enables
        /// paging itself once the parent's request finishes.
        /// </summary>
        private async void OnScrollListener_LoadMoreEvent(object sender, ScrollEventArgs e)
        {
            if (_userScrolled)
            {
                _userScrolled = false;
                _pageNumber++;
                if (_totalPages == 20)
                {
                    _totalPages = 0;
                    _progressBar.Visibility = ViewStates.Visible;
                    MyWallFragment myWallFragment = (MyWallFragment)this.ParentFragment;
                    await myWallFragment.GetSparkReceiverServiceCall(_groupId, _pageNumber);
                    _progressBar.Visibility = ViewStates.Gone;
                    _userScrolled = true;
                }
            }
        }

        /// <summary>
        /// Appends a page and records its size. The first call creates the adapter; later calls
        /// redraw it. Example: pages of 20, 20 and 5 give 45 rows, and because _totalPages is then
        /// 5, no further page is requested.
        /// </summary>
        public void SetAdapter(List<SparkReceiver> sparkReceiversResponse)
        {
            _sparkReceiverList.AddRange(sparkReceiversResponse);
            _totalPages = sparkReceiversResponse.Count;
            if ( _sparkReceiverAdapter == null)
            {
                _sparkReceiverAdapter = new SparkReceiverAdapter(Activity, _sparkReceiverList);
                _sparkReceiverRecyclerView.SetAdapter(_sparkReceiverAdapter);
            }
            else
            {
                _progressBar.Visibility = ViewStates.Gone;
                _sparkReceiverAdapter.SparkReceiverList = _sparkReceiverList;
                _sparkReceiverAdapter.NotifyDataSetChanged();
            }
            _userScrolled = true;
        }
        #endregion
    }

    #endregion
}
