/*
 * Lists sparks awaiting approval, lets the user approve or reject one, and removes it from the
 * list once the server accepts the decision. The list request starts in OnCreate. A row's approve
 * or reject click stores its position, and SparkApprovalData later reads that position to build
 * and send the decision. In both service calls, an expired token triggers a refresh and a rerun of
 * the call through _serviceCallList, lost access shows a sign-out alert, and other failures show a
 * toast.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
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
    /// Sparks waiting for approval; RejectSparkRemarkDialogFragment hands back a rejection with its
    /// remark.
    /// </summary>
    [Activity(Label = "UnapprovedSparkActivity", MainLauncher = false, Theme = "@style/MyTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class UnapprovedSparkActivity : AppCompatActivity, UnapprovedSparksAdapter.IOnUnapprovedSparksActionClick
    {
        public delegate Task ServiceCall();
        /// <summary>
        /// Maps a call id to the request to rerun after a token refresh; RefreshToken looks calls
        /// up here by id.
        /// </summary>
        private Dictionary<int, ServiceCall> _serviceCallList;
        /// <summary>
        /// These are keys into _serviceCallList. The approval key is filled in only by
        /// SparkApprovalData, because its rerun must carry the record being sent.
        /// </summary>
        private const int _unapprovedSparkListCall = 1, _sparkApprovalCall = 2;

        private ImageView _backImageView;
        private RecyclerView _unapprovedSparkRecyclerView;
        private TextView _noDataTextView;

        private UnapprovedSparksAdapter _unapprovedSparksAdapter;
        private List<UnapprovedSparkData> _unapprovedSparkDataList = new List<UnapprovedSparkData>();

        /// <summary>
        /// The row last approved or rejected; SparkApprovalData works on it.
        /// </summary>
        private int _selectedPosition;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_unapproved_spark);

            _backImageView = FindViewById<ImageView>(Resource.Id.backButton);
            _backImageView.Click += (s, e) => OnBackPressed();
            _unapprovedSparkRecyclerView = FindViewById<RecyclerView>(Resource.Id.unapprovedSparkRecyclerView);
            _unapprovedSparkRecyclerView.SetLayoutManager(new LinearLayoutManager(this));
            _noDataTextView = FindViewById<TextView>(Resource.Id.SparksNoDataTextView);

            _serviceCallList = new Dictionary<int, ServiceCall>
            {
                {_unapprovedSparkListCall, UnapprovedSparkListServiceCall}
            };

            // Started without awaiting; the call catches its own exceptions and shows its results
            // when it completes.
            _ = UnapprovedSparkListServiceCall();
        }

        /// <summary>
        /// Reruns the call registered under the given id only when the refresh reports success;
        /// otherwise nothing more happens here.
        /// </summary>
        private async Task RefreshToken(int serviceCall)
        {
            if (await App.RefreshAuthorityToken.RefreshToken(this))
            {
                await _serviceCallList[serviceCall].Invoke();
            }
        }

        /// <summary>
        /// Shows the list, or the no-data text instead when the list is empty. The adapter is built
        /// once. Later calls hand it the current list, because a reload replaces
        /// _unapprovedSparkDataList with a new object, and then refresh every row.
        /// </summary>
        private void SetAdapter()
        {
            if (_unapprovedSparkDataList.Count > 0)
            {
                _unapprovedSparkRecyclerView.Visibility = ViewStates.Visible;
                _noDataTextView.Visibility = ViewStates.Gone;
                if (_unapprovedSparksAdapter == null)
                {
                    _unapprovedSparksAdapter = new UnapprovedSparksAdapter(_unapprovedSparkDataList, this);
                    _unapprovedSparkRecyclerView.SetAdapter(_unapprovedSparksAdapter);
                }
                else
                {
                    _unapprovedSparksAdapter.UnapprovedSparkDataList = _unapprovedSparkDataList;
                    _unapprovedSparksAdapter.NotifyDataSetChanged();
                }
            }
            else
            {
                _unapprovedSparkRecyclerView.Visibility = ViewStates.Gone;
                _noDataTextView.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Sends an approval with no remark straight away; unlike rejection, no dialog is shown
        /// first.
        /// </summary>
        public async void OnApproveClick(int position)
        {
            _selectedPosition = position;
            await SparkApprovalData(SparkApproval.Approve, null);
        }

        public void OnRejectClick(int position)
        {
            // Stored before the dialog opens, because the remark comes back later through
            // SparkApprovalData, which reads the row from this field.
            _selectedPosition = position;
            RejectSparkRemarkDialogFragment rejectSparkRemarkDialogFragment = new RejectSparkRemarkDialogFragment();
            rejectSparkRemarkDialogFragment.Show(SupportFragmentManager, "rejectSparkRemarkDialog");
        }

        /// <summary>
        /// Approves or rejects (with the remark) the spark chosen last; on success it leaves the
        /// list.
        /// </summary>
        public async Task SparkApprovalData(SparkApproval sparkApproval, string remark)
        {
            // Fields are written onto the list's own record before the request, so they stay
            // changed on that record if the request fails. For an approval, ApprovalStatus becomes
            // (int)SparkApproval.Approve and RejectionRemark is null.
            UnapprovedSparkData unapprovedSparkData = _unapprovedSparkDataList[_selectedPosition];
            unapprovedSparkData.ApprovalStatus = (int)sparkApproval;
            unapprovedSparkData.ApprovalBy = SharedPreference.GetInt(this, "userId");
            unapprovedSparkData.UpdatedBy = SharedPreference.GetInt(this, "userId");
            unapprovedSparkData.RejectionRemark = remark;

            // Registered before sending, so a rerun after a token refresh posts this same record
            // again.
            _serviceCallList[_sparkApprovalCall] = () => SparkApprovalServiceCall(unapprovedSparkData);
            await SparkApprovalServiceCall(unapprovedSparkData);
        }

        #region Service calls
        private async Task UnapprovedSparkListServiceCall()
        {
            try
            {
                // When offline, no request is made and only a toast is shown.
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);
                    UnapprovedSparkListResponseModel response = await App.ApiCallHelper.GetUnapprovedSparkListApiCall(SharedPreference.GetString(this, "authorizationKey"));
                    // A no-record status is handled like success. A missing list becomes empty, so
                    // SetAdapter shows the no-data text.
                    if (response.Status == AppConstant.SuccessStatusCode || response.Status == AppConstant.NoRecordStatusCode)
                    {
                        _unapprovedSparkDataList = response.UnapprovedSparkDataList ?? new List<UnapprovedSparkData>();
                        SetAdapter();
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        await RefreshToken(_unapprovedSparkListCall);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode || response.Status == AppConstant.PermissionChangedStatusCode)
                    {
                        // Lost access or changed permissions end in a sign-out alert carrying the
                        // server's message.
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
            catch (Exception exception)
            {
                ToastWrapper.ShowToast(this, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                Console.WriteLine(exception.Message);
            }
            finally
            {
                // Runs on every path, including offline and after an exception, so the progress
                // indicator is dismissed however the call ends.
                Progress.Dismiss();
            }
        }

        private async Task SparkApprovalServiceCall(UnapprovedSparkData unapprovedSparkData)
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);
                    ModelCommonResponse response = await App.ApiCallHelper.SparkApprovalApiCall(SharedPreference.GetString(this, "authorizationKey"), unapprovedSparkData);
                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        // Removes the record object that was sent rather than the row at
                        // _selectedPosition, then redraws the list.
                        _unapprovedSparkDataList.Remove(unapprovedSparkData);
                        SetAdapter();
                        ToastWrapper.ShowToast(this, response.Message);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        await RefreshToken(_sparkApprovalCall);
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
            catch (Exception exception)
            {
                // Any exception from the request or its handling lands here; the message goes to
                // the console and the user gets a generic toast.
                ToastWrapper.ShowToast(this, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                Console.WriteLine(exception.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }
        #endregion
    }
}
