/*
 * Lists one employee's sparks, loaded with the history list type, and lets the user preview
 * attachments, edit, delete and reply. The screen switches between the spark list and the reply
 * list of one spark. Row callbacks set _selectedPosition, and the edit, delete and reply calls
 * later read the spark at that index. The index must therefore still point to the intended row
 * when a call runs. Each of the four server calls is registered by number so that, on a 401,
 * RefreshToken can renew the token and rerun that call with the request model already stored in a
 * field.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.RecyclerView.Widget;
using Plugin.Connectivity;

namespace Trigger.Droid
{
    /// <summary>
    /// Sparks given to one employee, with replies; edits come back from EditSparkDialogFragment.
    /// The sparks shown are also kept in table SparkDetail, where the edit and preview dialogs
    /// read them.
    /// </summary>
    [Activity(Label = "SparkActivity", MainLauncher = false, Theme = "@style/MyTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class SparkActivity : AppCompatActivity, SparkAdapter.IOnSparkActionClick, SparkReplyAdapter.IOnAttachmentClick, DocumentPreviewFragmentDialog.IDeleteAttachmentListener
    {
        /// <summary>
        /// One signature shared by the four service calls, so they can be stored in a table and
        /// rerun by number.
        /// </summary>
        public delegate Task ServiceCall();
        private Dictionary<int, ServiceCall> _serviceCallList;
        /// <summary>
        /// Keys into _serviceCallList; RefreshToken receives one of them to know which call to
        /// repeat once a new token is stored.
        /// </summary>
        private const int _sparkListCall = 1, _editSparkCall = 2, _deleteSparkCall = 3, _sparkReplyCall = 4;

        private ImageView _backImageView;
        private TextView _titleTextView;
        private RecyclerView _sparkRecyclerView;
        private TextView _noDataTextView;
        private LinearLayout _replyLinearLayout;
        private RecyclerView _replyRecyclerView;
        private EditText _replyEditText;
        private Button _sendReplyButton;

        private SparkAdapter _sparkAdapter;
        private SparkReplyAdapter _sparkReplyAdapter;
        /// <summary>
        /// Replaced wholesale by each successful load. Every position that comes from the adapters
        /// indexes into this list, so it must match what the adapter shows.
        /// </summary>
        private List<SparkData> _sparkDataList = new List<SparkData>();

        /// <summary>
        /// Each value is read once from the launching intent and is 0 when absent. _empId selects
        /// whose sparks are loaded; the other four go to the adapter and to the dialogs.
        /// </summary>
        private int _empId, _empRelation, _departmentId, _teamType, _protectionLevel;

        /// <summary>
        /// The spark last acted on; edit, delete and the reply list work on this row.
        /// </summary>
        private int _selectedPosition;

        /// <summary>
        /// EditSpark and ActionSendReplyButtonClick build these before their calls. They are kept
        /// in fields so that a rerun after a token refresh sends the same request.
        /// </summary>
        private EditSparkRequestModel _editSparkRequestModel;
        private AddSparkReplyRequestModel _addSparkReplyRequestModel;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_spark);

            _empId = Intent.GetIntExtra("empId", 0);
            _empRelation = Intent.GetIntExtra("empRelation", 0);
            _departmentId = Intent.GetIntExtra("departmentId", 0);
            _teamType = Intent.GetIntExtra("teamType", 0);
            _protectionLevel = Intent.GetIntExtra("protectionLevel", 0);

            UIReference();
            UIClickEvents();
            // The call table must exist before the first load, because a 401 on that load looks up
            // its entry.
            RefreshTokenServiceCallList();

            // The result is discarded because the call shows its own errors.
            _ = SparkListServiceCall();
        }

        private void UIReference()
        {
            _backImageView = FindViewById<ImageView>(Resource.Id.backButton);
            _titleTextView = FindViewById<TextView>(Resource.Id.textViewTitle);
            // Opened for someone else (a team member's dashboard) the title names them.
            string firstName = Intent.GetStringExtra("sparktofmane");
            // For example, first name X and last name Y give "Sparks of X Y"; a missing or empty
            // first name gives plain "Sparks".
            _titleTextView.Text = string.IsNullOrEmpty(firstName) ? "Sparks" : "Sparks of " + firstName + " " + Intent.GetStringExtra("sparktolmane");

            _sparkRecyclerView = FindViewById<RecyclerView>(Resource.Id.recyclerViewSpark);
            _sparkRecyclerView.SetLayoutManager(new LinearLayoutManager(this));
            _noDataTextView = FindViewById<TextView>(Resource.Id.SparksNoDataTextView);

            _replyLinearLayout = FindViewById<LinearLayout>(Resource.Id.linearLayoutSparkReply);
            // The reply panel starts hidden. Its visibility is the flag that OnBackPressed and
            // OnAttachmentClick check to know which list is showing.
            _replyLinearLayout.Visibility = ViewStates.Gone;
            _replyRecyclerView = FindViewById<RecyclerView>(Resource.Id.recyclerViewSparkReply);
            _replyRecyclerView.SetLayoutManager(new LinearLayoutManager(this));
            _replyEditText = FindViewById<EditText>(Resource.Id.sparkReply);
            _sendReplyButton = FindViewById<Button>(Resource.Id.sendButton);
        }

        private void UIClickEvents()
        {
            _backImageView.Click += (s, e) => OnBackPressed();
            _sendReplyButton.Click += ActionSendReplyButtonClick;
        }

        /// <summary>
        /// Back first closes an open reply list, then leaves the screen.
        /// </summary>
        public override void OnBackPressed()
        {
            // While the reply panel is open, back only restores the spark list and hides the
            // keyboard; the screen stays.
            if (_replyLinearLayout.Visibility == ViewStates.Visible)
            {
                _replyLinearLayout.Visibility = ViewStates.Gone;
                _sparkRecyclerView.Visibility = ViewStates.Visible;
                KeyboardUtility.HideKeyBoard(this);
                return;
            }
            base.OnBackPressed();
        }

        private void RefreshTokenServiceCallList()
        {
            _serviceCallList = new Dictionary<int, ServiceCall>
            {
                {_sparkListCall, SparkListServiceCall},
                {_editSparkCall, EditSparkServiceCall},
                {_deleteSparkCall, DeleteSparkServiceCall},
                {_sparkReplyCall, SparkReplyServiceCall}
            };
        }

        /// <summary>
        /// Reruns the numbered call only when the refresh succeeds; a failed refresh has already
        /// shown the sign-in alert.
        /// </summary>
        private async Task RefreshToken(int serviceCall)
        {
            if (await App.RefreshAuthorityToken.RefreshToken(this))
            {
                await _serviceCallList[serviceCall].Invoke();
            }
        }

        private void SetSparkAdapter()
        {
            // An empty list hides the recycler and shows the no-data text, and leaves the adapter
            // as it is.
            if (_sparkDataList.Count > 0)
            {
                _sparkRecyclerView.Visibility = ViewStates.Visible;
                _noDataTextView.Visibility = ViewStates.Gone;
                // The adapter is created once; later loads give it the new list through FilterList
                // instead of replacing it.
                if (_sparkAdapter == null)
                {
                    _sparkAdapter = new SparkAdapter(this, _sparkDataList, _empRelation, _departmentId, _teamType, _protectionLevel, this);
                    _sparkRecyclerView.SetAdapter(_sparkAdapter);
                }
                else
                {
                    _sparkAdapter.FilterList(_sparkDataList);
                }
            }
            else
            {
                _sparkRecyclerView.Visibility = ViewStates.Gone;
                _noDataTextView.Visibility = ViewStates.Visible;
            }
        }

        private void SetReplyAdapter()
        {
            // Indexes the selected spark directly, so _selectedPosition must lie within the
            // current list. A missing reply list is replaced on the spark itself by an empty one,
            // so SparkReplyServiceCall has a list to add to.
            SparkData sparkData = _sparkDataList[_selectedPosition];
            sparkData.SparkReplys ??= new List<SparkReplyData>();
            if (_sparkReplyAdapter == null)
            {
                _sparkReplyAdapter = new SparkReplyAdapter(this, sparkData.SparkReplys, this);
                _replyRecyclerView.SetAdapter(_sparkReplyAdapter);
            }
            else
            {
                // On reuse the adapter's list is swapped for the selected spark's and redrawn, so
                // one adapter serves whichever spark was opened last.
                _sparkReplyAdapter.SparkReplyDatas = sparkData.SparkReplys;
                _sparkReplyAdapter.NotifyDataSetChanged();
            }
        }

        #region Spark actions
        /// <summary>
        /// Preview reads the row by the given position and does not change _selectedPosition.
        /// </summary>
        public void OnPreviewClick(int position)
        {
            SparkData sparkData = _sparkDataList[position];
            // A cloud link opens outside the app; a stored document opens in the preview, which may
            // delete it and then calls OnDeleteAttachment.
            if (!string.IsNullOrEmpty(sparkData.CloudFilePath))
            {
                AttachmentUtility.OpenCloudUrl(this, sparkData.CloudFilePath);
            }
            else
            {
                DocumentPreviewFragmentDialog documentPreviewFragmentDialog = new DocumentPreviewFragmentDialog(false, sparkData.DocumentName, sparkData.SparkBy,
                    _empRelation, _departmentId, _teamType, _protectionLevel, this);
                documentPreviewFragmentDialog.Show(SupportFragmentManager, "documentPreviewDialog");
            }
        }

        /// <summary>
        /// Reloads the whole list from the server, which also rewrites SparkDetail, instead of
        /// patching the one row.
        /// </summary>
        public void OnDeleteAttachment()
        {
            _ = SparkListServiceCall();
        }

        public void OnEditClick(int position)
        {
            // Stored before the dialog opens, because EditSpark, which the dialog calls back,
            // reads the spark at this index.
            _selectedPosition = position;
            EditSparkDialogFragment editSparkDialogFragment = new EditSparkDialogFragment(_sparkDataList[position].SparkId, _empRelation, _departmentId, _teamType, _protectionLevel);
            editSparkDialogFragment.Show(SupportFragmentManager, "editSparkDialog");
        }

        public void OnDeleteClick(int position)
        {
            _selectedPosition = position;
            AndroidX.AppCompat.App.AlertDialog.Builder alertDialog = new AndroidX.AppCompat.App.AlertDialog.Builder(this, Resource.Style.CustomAlertDialogStyle);
            alertDialog.SetTitle("Are you sure you want to delete this Spark?");
            // Only Yes runs the delete, which reads the spark at the _selectedPosition set above;
            // No just closes the dialog.
            alertDialog.SetPositiveButton("Yes", async (s, e) => await DeleteSparkServiceCall());
            alertDialog.SetNegativeButton("No", (s, e) => { });
            alertDialog.Show();
        }

        /// <summary>
        /// Replaces the spark list with the chosen spark's replies on the same screen.
        /// </summary>
        public void OnViewCommentClick(int position)
        {
            _selectedPosition = position;
            SetReplyAdapter();
            _sparkRecyclerView.Visibility = ViewStates.Gone;
            _replyLinearLayout.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// From the spark row this is its latest reply's file, from the reply list that reply's.
        /// </summary>
        public void OnAttachmentClick(int position)
        {
            // On a spark row the reply with the highest ReplyDate is used, and First throws if
            // that spark has no replies.
            SparkReplyData reply = _replyLinearLayout.Visibility == ViewStates.Visible
                ? _sparkDataList[_selectedPosition].SparkReplys[position]
                : _sparkDataList[position].SparkReplys.OrderByDescending(d => d.ReplyDate).First();
            // A reply without a cloud path is opened by its document name instead.
            AttachmentUtility.OpenCloudUrl(this, string.IsNullOrEmpty(reply.CloudFilePath) ? reply.DocumentName : reply.CloudFilePath);
        }
        #endregion

        /// <summary>
        /// Called by EditSparkDialogFragment with the edited values of the spark chosen in
        /// OnEditClick; an empty file name and cloud URL remove its attachment.
        /// </summary>
        public async Task EditSpark(int categoryId, int classificationId, string remarks, string cloudUrl, string fileName, string base64)
        {
            // The employee, spark id, date and author are copied from the stored spark, so the
            // request describes the same spark with only the edited fields changed.
            SparkData sparkData = _sparkDataList[_selectedPosition];
            _editSparkRequestModel = new EditSparkRequestModel
            {
                EmpId = sparkData.EmpId,
                SparkId = sparkData.SparkId,
                SparkDate = sparkData.SparkDate,
                CategoryId = categoryId,
                ClassificationId = classificationId,
                SparkBy = sparkData.SparkBy,
                UpdatedBy = SharedPreference.GetInt(this, "userId"),
                Remarks = remarks,
                CloudFilePath = cloudUrl,
                DocumentName = fileName,
                DocumentContents = base64
            };

            // Awaited so that the dialog's task finishes only after the edit and any reload.
            await EditSparkServiceCall();
        }

        private void ActionSendReplyButtonClick(object sender, EventArgs e)
        {
            // A reply of only whitespace trims to empty and is refused.
            string reply = _replyEditText.Text.Trim();
            if (string.IsNullOrEmpty(reply))
            {
                ToastWrapper.ShowToast(this, "Please enter reply.");
                return;
            }

            // ReplyDate is the current UTC time, written with the invariant culture as
            // year-month-day, a literal T, then 24-hour time with no zone suffix, so the device
            // locale cannot change it.
            _addSparkReplyRequestModel = new AddSparkReplyRequestModel
            {
                ReplyBy = SharedPreference.GetInt(this, "employeeId"),
                SparkId = _sparkDataList[_selectedPosition].SparkId,
                Reply = reply,
                ReplyDate = DateTime.UtcNow.ToString("yyyy-MM-dd'T'HH:mm:ss", CultureInfo.InvariantCulture),
                CreatedBy = SharedPreference.GetInt(this, "userId")
            };
            KeyboardUtility.HideKeyBoard(this);
            // The reply goes to the spark at _selectedPosition, which was set when that spark's
            // reply list was opened.
            _ = SparkReplyServiceCall();
        }

        #region Service calls
        private async Task SparkListServiceCall()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);
                    Dictionary<string, string> parameters = new Dictionary<string, string>
                    {
                        { QueryString.Empid, _empId.ToString() },
                        { QueryString.SparkListBy, ((int)SparkList.History).ToString() }
                    };
                    SparkListResponseModel response = await App.ApiCallHelper.GetSparkListApiCall(SharedPreference.GetString(this, "authorizationKey"), parameters);

                    // A no-record status is treated as success with an empty list, so the no-data
                    // text shows instead of an error.
                    if (response.Status == AppConstant.SuccessStatusCode || response.Status == AppConstant.NoRecordStatusCode)
                    {
                        // A null list from the server becomes an empty one, so the count check in
                        // SetSparkAdapter still works.
                        _sparkDataList = response.SparkDataList ?? new List<SparkData>();
                        // The table is cleared before the new rows go in one by one, so afterwards
                        // it holds exactly the sparks now in _sparkDataList.
                        await App.Database.ClearTable("SparkDetail");
                        foreach (SparkData sparkData in _sparkDataList)
                        {
                            await App.Database.InsertSparkData(sparkData);
                        }
                        SetSparkAdapter();
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        // Renews the token, then reruns this same load by its number.
                        await RefreshToken(_sparkListCall);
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
                // Any exception, including a null response being read for its Status, ends in a
                // generic toast; finally closes the loader on every path.
                ToastWrapper.ShowToast(this, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                Console.WriteLine(exception.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }

        private async Task EditSparkServiceCall()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);
                    SparkDeleteAttachmentResponseModel response = await App.ApiCallHelper.EditSparkApiCall(SharedPreference.GetString(this, "authorizationKey"), _editSparkRequestModel);
                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        ToastWrapper.ShowToast(this, response.Message);
                        // After a successful edit the list is fetched again, so the row shows the
                        // values the server stored; the reload shows its own loader in place of
                        // this one.
                        await SparkListServiceCall();
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        await RefreshToken(_editSparkCall);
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
                ToastWrapper.ShowToast(this, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                Console.WriteLine(exception.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }

        private async Task DeleteSparkServiceCall()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);
                    // Read when the call runs, not when the dialog was shown, so a rerun after a
                    // token refresh reads the same index again.
                    SparkData sparkData = _sparkDataList[_selectedPosition];
                    ModelCommonResponse response = await App.ApiCallHelper.DeleteSparkApiCall(SharedPreference.GetString(this, "authorizationKey"), sparkData.EmpId, sparkData.SparkId, SharedPreference.GetInt(this, "userId"));
                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        // On success the row is removed from the local table and from the
                        // in-memory list without a reload, and the adapter is given the shortened
                        // list.
                        await App.Database.DeleteAsync(sparkData);
                        _sparkDataList.Remove(sparkData);
                        SetSparkAdapter();
                        ToastWrapper.ShowToast(this, response.Message);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        await RefreshToken(_deleteSparkCall);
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
                ToastWrapper.ShowToast(this, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                Console.WriteLine(exception.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }

        private async Task SparkReplyServiceCall()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);
                    // Sends the request built in ActionSendReplyButtonClick, which stays in its
                    // field for a rerun.
                    AddSparkReplyResponseModel response = await App.ApiCallHelper.AddSparkReplyApiCall(SharedPreference.GetString(this, "authorizationKey"), _addSparkReplyRequestModel);
                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        // The reply joins the open list and the spark row's latest reply.
                        _sparkDataList[_selectedPosition].SparkReplys.Add(response.SparkReplyData);
                        // The text box is cleared only on success, so typed text survives a failed
                        // send.
                        _replyEditText.Text = string.Empty;
                        SetReplyAdapter();
                        _sparkAdapter.NotifyDataSetChanged();
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        await RefreshToken(_sparkReplyCall);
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
