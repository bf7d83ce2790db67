/*
 * Hosts the screen for writing one spark to a group of team members, keeping server lists in local
 * database tables that the spinners and dialogs read back. On creation it fetches categories, then
 * classifications, then fills both spinners. Members are chosen through selection and filter
 * dialogs, and each dialog callback rebuilds the chips and the parallel id and name lists from the
 * stored GroupSparkTeamMember records. Submit checks the form, builds an AddNewSparkRequestModel
 * and either posts it or, when offline, saves it locally. An unauthorized reply refreshes the
 * token and replays the failed call through an integer-keyed table of delegates, so that table
 * must exist before any service call runs.
 */
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Widget;
using AndroidX.Fragment.App;
using Google.Android.Material.Chip;
using Plugin.Connectivity;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace Trigger.Droid
{
    /// <summary>
    /// Implements the callback interfaces of the filter dialog, the member selection dialog and the
    /// email dialog, plus View.IOnClickListener, which serves as the close-icon listener of every
    /// member chip.
    /// </summary>
    public class GroupSparkFragment : AndroidX.Fragment.App.Fragment, GroupSparkFilterDialog.ISubmitButtonClickListener, View.IOnClickListener, EmailContentFragmentDialog.ICancelEmailListener, GroupSparkSelectionDialog.IDialogButtonApplyClickListener
    {
        /// <summary>
        /// Root of the inflated layout, set in OnCreateView; UIReference looks up every child view
        /// through it, so it must be assigned first.
        /// </summary>
        View view;
        private TextView _addTeamMemberTextView;
        private CustomSpinner _additionalFilterSpinner;
        private NestedScrollView _chipNestedScrollView;
        /// <summary>
        /// Holds one chip per selected member; the submit handler treats ChildCount zero as "no
        /// recipients".
        /// </summary>
        private ChipGroup ChipGroup;
        private Spinner CategorySpinner;
        private Spinner ClassificationSpinner;
        private TextView DateTextView;
        private EditText SparkEditText;
        private TextView FileNameTextView;
        private ImageView AttachmentImageView;
        private ImageView DeleteAttachmentImageView;
        private RelativeLayout RelativeLayoutPublicSpark;
        private RelativeLayout RelativeLayoutPrivateSpark;
        private RadioButton RadioButtonPublicSpark;
        private RadioButton RadioButtonPrivateSpark;
        private LinearLayout LinearLayoutSparkPrivacy;
        private FrameLayout FrameLayoutSubmitComment;
        private EditText CloudUrlEditText;
        /// <summary>
        /// Checked by default in UIReference; after a successful post it decides whether the email
        /// dialog opens, and on the offline path it becomes SendSpark (checked gives 1, unchecked
        /// gives 0).
        /// </summary>
        private SwitchCompat SendEmailSwitch;


        /// <summary>
        /// Loaded from the database in list order; spinner position p maps to index p - 1 because
        /// position 0 is the "Select Category" placeholder.
        /// </summary>
        private List<SparkCategoryData> _categoryList;
        /// <summary>
        /// Classifications for the chosen category only, in Sequence order; it uses the same
        /// position - 1 offset as the category list.
        /// </summary>
        private List<SparkClassificationData> _classificationList;
        /// <summary>
        /// Every stored classification, loaded once in AddNewSparkSetup;
        /// SetClassificationSpinnerData does nothing while this is null or empty.
        /// </summary>
        private List<SparkClassificationData> _allClassificationList;
        /// <summary>
        /// Spark returned by a successful post; SendEmail reads EmployeeSparkDetails from it, so
        /// SendEmail needs a successful NewSparkServiceCall first.
        /// </summary>
        private SparkData _addedSparkData;


        /// <summary>
        /// Built by NewSpark and read later by NewSparkServiceCall, including its replay after a
        /// token refresh, and by the offline insert.
        /// </summary>
        private AddNewSparkRequestModel _addNewSparkRequestModel;


        /// <summary>
        /// _textColor recolors selected spinner items; _byteString holds a picked file as base64,
        /// and _fileName holds its display name.
        /// </summary>
        private string _textColor,  _byteString = string.Empty, _fileName = string.Empty;
        /// <summary>
        /// _sparkPrivacy is 0 for categories other than the recognition wall, 1 after the public
        /// option and 2 after the private option.
        /// </summary>
        private int _categoryId, _classificationId, _sparkPrivacy;
        private string _cloudUrl, _emailContent;


        /// <summary>
        /// Message from the last successful post, shown again when the email dialog is cancelled.
        /// </summary>
        private string _responseMessage;
        /// <summary>
        /// _empIds and _sparkReceiverNames are filled together in ShowTeamMembers, one entry per
        /// chip in the same order; a chip's close icon removes its entry from both.
        /// </summary>
        private List<int> _empIds = new List<int>();
        private List<string> _sparkReceiverNames = new List<string>();
        AlertDialog AttachmentChooserAlertDialog;

        /// <summary>
        /// Signature every replayable service call shares, so RefreshToken can await any of them
        /// after a refresh.
        /// </summary>
        public delegate Task ServiceCall();
        /// <summary>
        /// Maps the integer constants below to the calls they replay; built by
        /// RefreshTokenServiceCallList.
        /// </summary>
        private Dictionary<int, ServiceCall> _serviceCallList;
        /// <summary>
        /// Keys into _serviceCallList; all six are registered there, and a key with no entry would
        /// throw KeyNotFoundException inside RefreshToken.
        /// </summary>
        private const int _sparkCategoryCall = 1, _sparkClassifcationCall = 2, _newSparkCall = 3, _sendEmailStatus = 4, _filterData = 5, _allTeamMembersCall = 6;

        private SendActionWiseEmailRequest _sendEmailActionWiseRequest;
        private List<GroupSparkTeamMember> _groupSparkTeamMemberList;

        /// <summary>
        /// Integer value of the GroupSparkFilter chosen in the additional-filter spinner;
        /// OpenFilterDialog passes it along with its name.
        /// </summary>
        int _selectedFilter;
        /// <summary>
        /// Set true after the first successful filter fetch so that later selections reuse the
        /// stored data; nothing in this class sets it back to false.
        /// </summary>
        bool _filterDataExist;
        string _selectedFilterName;
        /// <summary>
        /// Starts the setup chain: categories are stored here, and on success
        /// ClassificationServiceCall runs, which calls AddNewSparkSetup to fill the spinners. The
        /// progress indicator shown here is dismissed by the classification call's finally block
        /// when the chain continues, or here in the error branches.
        /// </summary>
        public async Task CategoriesServiceCall()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(Activity);
                    SparkCategoryListResponseModel response = await App.ApiCallHelper.GetSparkCategoryListApiCall(SharedPreference.GetString(Activity, "authorizationKey"), SharedPreference.GetInt(Activity, "companyId")).ConfigureAwait(true);

                    // The tables are cleared before the status is checked, so any reply clears
                    // stored categories, classifications and earlier member selections, even one
                    // that failed.
                    await App.Database.ClearTable("SparkCategoryDetail");
                    await App.Database.ClearTable("SparkClassificationDetail");
                    await App.Database.ClearTable("GroupSparkTeamMemberDetail");

                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        if (response.SparkCategoryDataList != null && response.SparkCategoryDataList.Count > 0)
                        {
                            foreach (SparkCategoryData sparkCategoryData in response.SparkCategoryDataList)
                                await App.Database.InsertAsync(sparkCategoryData).ConfigureAwait(true);

                            // Classifications are fetched only when at least one category came
                            // back.
                            await ClassificationServiceCall().ConfigureAwait(true);
                        }
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        // RefreshToken replays this same method on success, which shows progress
                        // and clears the tables again.
                        await RefreshToken(_sparkCategoryCall).ConfigureAwait(true);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode || response.Status == AppConstant.PermissionChangedStatusCode)
                    {
                        new SignOut(Activity).ShowAlert(response.Message);
                    }
                    else
                    {
                        Progress.Dismiss();
                        ToastWrapper.ShowToast(Activity, response.Message);
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(Activity, "Please check your network connection!");
                }
            }
            catch (Exception exception)
            {
                Progress.Dismiss();
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                Console.WriteLine(exception.Message);
            }
        }

        /// <summary>
        /// Awaits the app-wide token refresh and, only when it reports success, looks up the
        /// delegate for serviceCall and awaits it. On failure nothing is replayed and no message is
        /// shown here. A replayed call that gets the unauthorized status again goes through this
        /// path again.
        /// </summary>
        private async Task RefreshToken(int serviceCall)
        {
            if (await App.RefreshAuthorityToken.RefreshToken(Activity).ConfigureAwait(true))
            {
                ServiceCall serviceCallMethod = _serviceCallList[serviceCall];
                await serviceCallMethod.Invoke().ConfigureAwait(true);
            }
        }

        /// <summary>
        /// Stores classifications without clearing their table first, so it relies on
        /// CategoriesServiceCall having cleared it. AddNewSparkSetup runs only after the inserts,
        /// so the spinners read complete data.
        /// </summary>
        public async Task ClassificationServiceCall()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    SparkClassificationListResponseModel response = await App.ApiCallHelper.GetSparkClassificationListApiCall(SharedPreference.GetString(Activity, "authorizationKey"), SharedPreference.GetInt(Activity, "companyId")).ConfigureAwait(true);
                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        if (response.SparkClassificationDataList != null && response.SparkClassificationDataList.Count > 0)
                        {
                            foreach (SparkClassificationData sparkClassificationData in response.SparkClassificationDataList)
                                await App.Database.InsertAsync(sparkClassificationData).ConfigureAwait(true);

                            await AddNewSparkSetup().ConfigureAwait(true);
                        }
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        await RefreshToken(_sparkClassifcationCall).ConfigureAwait(true);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode || response.Status == AppConstant.PermissionChangedStatusCode)
                    {
                        new SignOut(Activity).ShowAlert(response.Message);
                    }
                    else
                    {
                        ToastWrapper.ShowToast(Activity, response.Message);
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(Activity, "Please check your network connection!");
                }
            }
            catch (Exception exception)
            {
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                Console.WriteLine(exception.Message);
            }
            finally
            {
                // Also dismisses the progress indicator that CategoriesServiceCall showed before
                // chaining here.
                Progress.Dismiss();
            }
        }

        /// <summary>
        /// Runs on the first additional-filter selection: it replaces the stored filter table with
        /// roles, departments, teams and positions, sets _filterDataExist, then opens the filter
        /// dialog for the filter already chosen.
        /// </summary>
        public async Task GroupSparkFilterDataServiceCall()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(Activity);
                    GroupSparkFilterDataResponseModel response = await App.ApiCallHelper.GetGroupSparkFilterData(SharedPreference.GetString(Activity, "authorizationKey"), SharedPreference.GetInt(Activity, "companyId")).ConfigureAwait(true);

                    // Cleared before the status check, as in the category call.
                    await App.Database.ClearTable("GroupSparkFilterDetail").ConfigureAwait(true);

                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        if (response.GroupSparkFilterDataResponse != null)
                        {
                            //Role
                            await InsertGroupSparkFilterData(GroupSparkFilter.Role, response.GroupSparkFilterDataResponse.Roles).ConfigureAwait(true);
                            //Department
                            await InsertGroupSparkFilterData(GroupSparkFilter.Department, response.GroupSparkFilterDataResponse.Departments).ConfigureAwait(true);
                            //Team
                            await InsertGroupSparkFilterData(GroupSparkFilter.Team, response.GroupSparkFilterDataResponse.Teams).ConfigureAwait(true);
                            //Position
                            await InsertGroupSparkFilterData(GroupSparkFilter.Position, response.GroupSparkFilterDataResponse.Positions).ConfigureAwait(true);

                            // Only a reply with a non-null data block marks the data as present;
                            // otherwise the next selection fetches again.
                            _filterDataExist = true;

                            // Uses _selectedFilter and _selectedFilterName, which the spinner
                            // handler sets before calling this method.
                            OpenFilterDialog();
                        }
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        await RefreshToken(_filterData).ConfigureAwait(true);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode || response.Status == AppConstant.PermissionChangedStatusCode)
                    {
                        new SignOut(Activity).ShowAlert(response.Message);
                    }
                    else
                    {
                        ToastWrapper.ShowToast(Activity, response.Message);
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(Activity, "Please check your network connection!");
                }
            }
            catch (Exception exception)
            {
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                Console.WriteLine(exception.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }

        /// <summary>
        /// Stamps each row with the integer of groupSparkFilter so that all four kinds share one
        /// table and can be told apart by FilterType. A null or empty list inserts nothing.
        /// </summary>
        private async Task InsertGroupSparkFilterData(GroupSparkFilter groupSparkFilter, List<GroupSparkFilterData> groupSparkFilterDataList)
        {
            if (groupSparkFilterDataList != null && groupSparkFilterDataList.Count > 0)
            {
                foreach (GroupSparkFilterData roleData in groupSparkFilterDataList)
                {
                    roleData.FilterType = (int)groupSparkFilter;
                    await App.Database.InsertAsync(roleData).ConfigureAwait(true);
                }
            }
        }

        /// <summary>
        /// Fetches the members under the current employee as manager, replaces the stored member
        /// table, pre-checks those already selected, then opens the selection dialog. Nothing opens
        /// when the list comes back empty.
        /// </summary>
        public async Task GetAllTeamMembersServiceCall()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(Activity);

                    Dictionary<string, string> parameter = new Dictionary<string, string>
                    {
                        { "CompanyId", SharedPreference.GetInt(Activity,"companyId").ToString() },
                        { "ManagerId", SharedPreference.GetInt(Activity,"employeeId").ToString() }
                    };

                    SparkTeamMemberResponseModel response = await App.ApiCallHelper.GetAllTeamMembersGroupSpark(SharedPreference.GetString(Activity, "authorizationKey"), parameter).ConfigureAwait(true);

                    await App.Database.ClearTable("SparkTeamMemberDetail").ConfigureAwait(true);

                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        if (response.SparkTeamMemberData != null && response.SparkTeamMemberData.Count > 0)
                        {
                            List<SparkTeamMember> sparkTeamMemberList = response.SparkTeamMemberData;

                            // Rows written by the earlier selection mark which members are already
                            // chosen.
                            var selectedGroupMembers = await App.Database.GetAllRecord<GroupSparkTeamMember>();
                            if (selectedGroupMembers != null && selectedGroupMembers.Count > 0)
                            {
                                // Pairs every selected row with every fetched member and keeps
                                // matching EmpIds; for example, selected 5 and 9 against fetched
                                // 3, 5 and 7 yields only member 5.
                                var intersectionList = from groupSparkTeamMember in selectedGroupMembers
                                                       from sparkTeamMember in sparkTeamMemberList
                                                       where groupSparkTeamMember.EmpId == sparkTeamMember.EmpId
                                                       select sparkTeamMember;

                                foreach (SparkTeamMember selectedMember in intersectionList) selectedMember.IsChecked = true;
                            }

                            // Inserted after marking, so the stored rows carry IsChecked for the
                            // dialog to read.
                            await App.Database.InsertAllAsync(sparkTeamMemberList);

                            // The dialog receives this fragment, which implements its apply-click
                            // interface.
                            GroupSparkSelectionDialog groupSparkSelectionDialog = new GroupSparkSelectionDialog(this);
                            groupSparkSelectionDialog.Show(ChildFragmentManager, "groupSparkSelectionDialog");
                        }
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        await RefreshToken(_allTeamMembersCall).ConfigureAwait(true);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode || response.Status == AppConstant.PermissionChangedStatusCode)
                    {
                        new SignOut(Activity).ShowAlert(response.Message);
                    }
                    else
                    {
                        ToastWrapper.ShowToast(Activity, response.Message);
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(Activity, "Please check your network connection!");
                }
            }
            catch (Exception exception)
            {
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                Console.WriteLine(exception.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        /// <summary>
        /// The order matters: the layout must exist before UIReference, the views must be found
        /// before handlers attach to them, and the replay table must be built before
        /// CategoriesServiceCall, because an unauthorized reply indexes it.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            view = inflater.Inflate(Resource.Layout.fragment_group_spark, container, false);
            SetTheme();
            UIReference();

            UIClickEvents();
            SetAdditionalFilterSpinner();
            RefreshTokenServiceCallList();

            // Not awaited; the call catches its own exceptions and reports them as toasts.
            _ = CategoriesServiceCall();
            return view;
        }

        /// <summary>
        /// White text in dark mode, black otherwise; each spinner handler applies it to the item
        /// shown in its spinner.
        /// </summary>
        private void SetTheme()
        {
            _textColor = SharedPreference.GetBoolean(Activity, "DarkMode") ? "#ffffff" : "#000000";
        }

        /// <summary>
        /// Sets the starting state: chips are hidden until members are chosen, the public option is
        /// checked, the privacy row is hidden until a recognition wall category is picked, and
        /// email sending is on.
        /// </summary>
        private void UIReference()
        {            
            _addTeamMemberTextView = view.FindViewById<TextView>(Resource.Id.txtAddTeamMember);
            _additionalFilterSpinner = view.FindViewById<CustomSpinner>(Resource.Id.additionalFilterSpinner);
            _chipNestedScrollView = view.FindViewById<NestedScrollView>(Resource.Id.assigneeChipNestedScrollView);
            _chipNestedScrollView.Visibility = ViewStates.Gone;
            ChipGroup = view.FindViewById<ChipGroup>(Resource.Id.addSparkAssigneeChipGroup);
            CategorySpinner = view.FindViewById<Spinner>(Resource.Id.categorySpinner);
            ClassificationSpinner = view.FindViewById<Spinner>(Resource.Id.classificationSpinner);
            DateTextView = view.FindViewById<TextView>(Resource.Id.tv_spark_date);
            SparkEditText = view.FindViewById<EditText>(Resource.Id.edittext_add_spark);
            FileNameTextView = view.FindViewById<TextView>(Resource.Id.tv_spark_file_name);
            AttachmentImageView = view.FindViewById<ImageView>(Resource.Id.img_add_spark_attachment);
            DeleteAttachmentImageView = view.FindViewById<ImageView>(Resource.Id.img_delete_spark_attachment);
            RelativeLayoutPrivateSpark = view.FindViewById<RelativeLayout>(Resource.Id.rl_private_spark);
            RelativeLayoutPublicSpark = view.FindViewById<RelativeLayout>(Resource.Id.rl_public_spark);
            RadioButtonPrivateSpark = view.FindViewById<RadioButton>(Resource.Id.rb_private_spark);
            RadioButtonPublicSpark = view.FindViewById<RadioButton>(Resource.Id.rb_public_spark);
            RadioButtonPublicSpark.Checked = true;
            FrameLayoutSubmitComment = view.FindViewById<FrameLayout>(Resource.Id.fl_submit_comment);
            LinearLayoutSparkPrivacy = view.FindViewById<LinearLayout>(Resource.Id.ll_spark_privacy);
            LinearLayoutSparkPrivacy.Visibility = ViewStates.Gone;
            SendEmailSwitch = view.FindViewById<SwitchCompat>(Resource.Id.switch_send_email);
            SendEmailSwitch.Checked = true;
        }

        /// <summary>
        /// Handlers attach only here; the attachment dialog's controls get theirs each time that
        /// dialog is built.
        /// </summary>
        private void UIClickEvents()
        {
            _addTeamMemberTextView.Click += AddTeamMemberTextView_Click;
            _additionalFilterSpinner.ItemSelected += AdditionalFilterSpinner_ItemSelected;
            CategorySpinner.ItemSelected += ActionCategorySpinnerItemSelected;
            ClassificationSpinner.ItemSelected += ActionClassificationSpinnerItemSelected;
            SparkEditText.AfterTextChanged += ActionCommentEditTextAfterTextChanged;
            AttachmentImageView.Click += ActionAttachmentImageViewClick;
            DeleteAttachmentImageView.Click += ActionDeleteAttachmentImageViewClick;
            RelativeLayoutPrivateSpark.Click += RelativeLayoutPrivateSpark_Click;
            RelativeLayoutPublicSpark.Click += RelativeLayoutPublicSpark_Click;
            FrameLayoutSubmitComment.Click += ActionFrameLayoutSubmitSparkClick;
        }

        private void AddTeamMemberTextView_Click(object sender, EventArgs e)
        {
            _ = GetAllTeamMembersServiceCall();
        }

        /// <summary>
        /// Position 0 is the "Additional Filter" placeholder and is ignored. Any other item is
        /// matched by exact, case-sensitive name against the GroupSparkFilter names: "Department"
        /// finds Department and stores its integer. With no match, _selectedFilter keeps its
        /// previous value.
        /// </summary>
        private async void AdditionalFilterSpinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // This local shadows the field view; it is the item view the spinner displays,
            // recolored to match the theme.
            var view = (TextView)((ViewGroup)e.Parent).GetChildAt(0);
            view.SetTextColor(Color.ParseColor(_textColor));

            if (e.Position > 0)
            {
                //Fetches the correct enumeration value
                _selectedFilterName = _additionalFilterSpinner.SelectedItem.ToString();

                foreach (string groupSparkFilterType in Enum.GetNames(typeof(GroupSparkFilter)))
                {
                    if (string.Equals(_selectedFilterName, groupSparkFilterType))
                    {
                        _selectedFilter = (int)Enum.Parse(typeof(GroupSparkFilter), groupSparkFilterType);
                        break;
                    }
                }

                // Only the first selection hits the network; later ones open the dialog on the
                // stored filter table.
                if (_filterDataExist)
                {
                    OpenFilterDialog();
                }
                else
                {
                    //Get filters data
                    await GroupSparkFilterDataServiceCall().ConfigureAwait(true);
                }
            }
        }

        private void OpenFilterDialog()
        {
            GroupSparkFilterDialog groupSparkFilterDialog = new GroupSparkFilterDialog(_selectedFilter, _selectedFilterName, this);
            groupSparkFilterDialog.Show(ChildFragmentManager, "groupSparkSelectionDialog");
        }

        /// <summary>
        /// Position 0 is the placeholder; position 2, for example, selects _categoryList[1]. A
        /// recognition wall category narrows the classifications to that type, shows the privacy
        /// row and sets privacy to 1. Any other category uses the Other classifications, hides the
        /// row and sets privacy to 0. A new classification adapter is built in both cases.
        /// </summary>
        private void ActionCategorySpinnerItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            var view = (TextView)((ViewGroup)e.Parent).GetChildAt(0);
            view.SetTextColor(Color.ParseColor(_textColor));

            if (e.Position > 0)
            {
                _categoryId = _categoryList[e.Position - 1].CategoryId;
                _classificationList = new List<SparkClassificationData>();

                if (_categoryList[e.Position - 1].CategoryId == (int)CategoryType.RecognitionWall)
                {
                    FilterClassificationList((int)CategoryType.RecognitionWall);

                    SetClassificationSpinnerData();

                    LinearLayoutSparkPrivacy.Visibility = ViewStates.Visible;
                    _sparkPrivacy = 1;
                }
                else
                {
                    FilterClassificationList((int)CategoryType.Other);

                    SetClassificationSpinnerData();

                    LinearLayoutSparkPrivacy.Visibility = ViewStates.Gone;
                    _sparkPrivacy = 0;
                }
            }
        }

        /// <summary>
        /// Rows with CategoryId 0 appear under every category type, and the result is ordered by
        /// Sequence; for example, shared (Sequence 2) and recognition (Sequence 1) rows give
        /// recognition, then shared.
        /// </summary>
        private void FilterClassificationList(int categoryType)
        {
            _classificationList = _allClassificationList.Where(s => s.CategoryId == 0 || s.CategoryId == categoryType).OrderBy(s => s.Sequence).ToList();
        }

        /// <summary>
        /// Uses the same position - 1 offset, so it needs the list that built the current adapter.
        /// </summary>
        private void ActionClassificationSpinnerItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            var view = (TextView)((ViewGroup)e.Parent).GetChildAt(0);
            view.SetTextColor(Color.ParseColor(_textColor));

            if (e.Position > 0)
            {
                _classificationId = _classificationList[e.Position - 1].ClassificationId;
            }
        }

        /// <summary>
        /// Input that begins with a space is wiped entirely; setting Text fires this handler again,
        /// which stops because the text is now empty.
        /// </summary>
        private void ActionCommentEditTextAfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            if (SparkEditText.Text.ToString().StartsWith(" "))
            {
                SparkEditText.Text = string.Empty;
            }
        }

        /// <summary>
        /// A new chooser is built on each tap: a local-storage option and a cloud URL field
        /// prefilled with the current _cloudUrl, with the cursor at its end. The dialog is kept in
        /// a field so both options can dismiss it, and CloudUrlEditText is rebound to the new field
        /// each time.
        /// </summary>
        private void ActionAttachmentImageViewClick(object sender, EventArgs e)
        {
            AlertDialog.Builder dialog = new AlertDialog.Builder(Activity, Resource.Style.AlertDialogCorners);
            LayoutInflater inflater = LayoutInflater;
            View dialogView = inflater.Inflate(Resource.Layout.layout_attachment_chooser, null);
            TextView TextViewLocalStorage = dialogView.FindViewById<TextView>(Resource.Id.tv_local_storage);
            TextViewLocalStorage.Click += ActionLocalStorageTextViewClick;
            CloudUrlEditText = dialogView.FindViewById<EditText>(Resource.Id.edt_cloud_url);
            CloudUrlEditText.Text = _cloudUrl;
            CloudUrlEditText.SetSelection(CloudUrlEditText.Text.Length);
            CloudUrlEditText.AfterTextChanged += ActionCloudUrlEditTextAfterTextChanged;
            FrameLayout submitCloudUrlFrameLayout = dialogView.FindViewById<FrameLayout>(Resource.Id.fl_submit_cloud_url);
            submitCloudUrlFrameLayout.Click += ActionSubmitCloudUrlFrameLayoutClick;
            dialog.SetView(dialogView);
            AttachmentChooserAlertDialog = dialog.Create();
            Activity.RunOnUiThread(() => { AttachmentChooserAlertDialog.Show(); });
        }

        /// <summary>
        /// Closes the chooser before the permission check, which may open the system permission
        /// prompt or the file picker.
        /// </summary>
        private void ActionLocalStorageTextViewClick(object sender, EventArgs e)
        {
            if (AttachmentChooserAlertDialog != null)
            {
                AttachmentChooserAlertDialog.Dismiss();
                CheckStoragePermission();
            }
        }

        /// <summary>
        /// Applies the same leading-space rule as the spark text.
        /// </summary>
        private void ActionCloudUrlEditTextAfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            if (CloudUrlEditText.Text.ToString().StartsWith(" "))
            {
                CloudUrlEditText.Text = string.Empty;
            }
        }

        /// <summary>
        /// Validate returns null for an acceptable URL and a message otherwise. Accepting a URL
        /// clears any picked file, because only one kind of attachment is kept at a time.
        /// </summary>
        private void ActionSubmitCloudUrlFrameLayoutClick(object sender, EventArgs e)
        {
            string cloudUrl = CloudUrlEditText.Text.Trim();
            string cloudValidationMessage = ValidationCloudUrl.Validate(cloudUrl);

            if (cloudValidationMessage == null)
            {
                AttachmentChooserAlertDialog.Dismiss();
                _cloudUrl = cloudUrl;
                UpdateAttachmentData(cloudUrl, string.Empty, string.Empty, ViewStates.Visible);
            }
            else
            {
                ToastWrapper.ShowToast(Activity, cloudValidationMessage);
            }
        }

        /// <summary>
        /// The only place that sets all three attachment fields together. The label shows the
        /// document name when there is one and the URL otherwise; ("", "report.pdf", content,
        /// Visible) shows report.pdf.
        /// </summary>
        private void UpdateAttachmentData(string cloudUrl, string documentName, string documentContents, ViewStates viewStates)
        {
            _byteString = documentContents;
            _fileName = documentName;
            _cloudUrl = cloudUrl;
            FileNameTextView.Text = string.IsNullOrEmpty(documentName) ? cloudUrl : documentName;
            // The label is display-only; it changes only through this method or a reset.
            FileNameTextView.Enabled = false;
            DeleteAttachmentImageView.Visibility = viewStates;
        }

        /// <summary>
        /// Deletion waits for confirmation; only the Yes handler changes any state.
        /// </summary>
        private void ActionDeleteAttachmentImageViewClick(object sender, EventArgs e)
        {
            AlertDialog.Builder alertDialog = new AlertDialog.Builder(Activity, Resource.Style.AlertDialogCorners);
            alertDialog.SetTitle("Are you sure you want to delete this Attachment?");
            alertDialog.SetPositiveButton("Yes", ActionDeleteAttachmentYesButtonClick);
            alertDialog.SetNegativeButton("No", ActionDeleteAttachmentNoButtonClick);
            Activity.RunOnUiThread(() => { alertDialog.Show(); });
        }

        /// <summary>
        /// Intentionally empty; the dialog closes itself on either button.
        /// </summary>
        private void ActionDeleteAttachmentNoButtonClick(object sender, DialogClickEventArgs e) { }

        /// <summary>
        /// Clears the URL, name and content and hides the delete icon.
        /// </summary>
        private void ActionDeleteAttachmentYesButtonClick(object sender, DialogClickEventArgs e)
        {
            UpdateAttachmentData(string.Empty, string.Empty, string.Empty, ViewStates.Gone);
        }

        /// <summary>
        /// Both radios are set explicitly so that only one shows checked; 1 marks a public spark.
        /// </summary>
        private void RelativeLayoutPublicSpark_Click(object sender, EventArgs e)
        {
            RadioButtonPublicSpark.Checked = true;
            RadioButtonPrivateSpark.Checked = false;

            _sparkPrivacy = 1;
        }

        /// <summary>
        /// 2 marks a private spark.
        /// </summary>
        private void RelativeLayoutPrivateSpark_Click(object sender, EventArgs e)
        {
            RadioButtonPrivateSpark.Checked = true;
            RadioButtonPublicSpark.Checked = false;

            _sparkPrivacy = 2;
        }

        /// <summary>
        /// Checks recipients first, then that neither spinner rests on its placeholder; the remark
        /// text may be empty after trimming. The ids come from the fields the spinner handlers set,
        /// not from the spinners.
        /// </summary>
        private async void ActionFrameLayoutSubmitSparkClick(object sender, EventArgs e)
        {
            if (ChipGroup.ChildCount == 0)
            {
                ToastWrapper.ShowToast(Activity, "Please select at least one team member.");
            }
            else if (CategorySpinner.SelectedItemPosition == 0 || ClassificationSpinner.SelectedItemPosition == 0)
            {
                ToastWrapper.ShowToast(Activity, "Please select Category and Classification.");
            }
            else
            {
                await NewSpark(_categoryId, _classificationId, SparkEditText.Text.Trim(), _cloudUrl, _fileName, _byteString).ConfigureAwait(true);
            }
        }
        /// <summary>
        /// The entries after the placeholder must spell the GroupSparkFilter names exactly, or the
        /// selection handler finds no match.
        /// </summary>
        private void SetAdditionalFilterSpinner()
        {
            List<string> filterList = new List<string>()
            {
                "Additional Filter",
                "Role",
                "Department",
                "Team",
                "Position"
            };

            var dataAdapter = new CustomSpinnerAdapter(Activity, Resource.Layout.spinner_dropdown, filterList);
            dataAdapter.SetDropDownViewResource(Resource.Layout.spinner_drop_down_item);
            _additionalFilterSpinner.Adapter = dataAdapter;
        }

        /// <summary>
        /// From API 23 on, storage access is granted at runtime: if either permission is missing,
        /// both are requested, and the answer arrives in OnRequestPermissionsResult under
        /// RequestCode.Storage. Older versions go straight to the picker.
        /// </summary>
        public void CheckStoragePermission()
        {
            if ((int)Build.VERSION.SdkInt >= 23)
            {
                var checkSelfReadPermission = ContextCompat.CheckSelfPermission(Activity, Android.Manifest.Permission.ReadExternalStorage);
                var checkSelfWritePermission = ContextCompat.CheckSelfPermission(Activity, Android.Manifest.Permission.WriteExternalStorage);

                if (checkSelfReadPermission != Permission.Granted || checkSelfWritePermission != Permission.Granted)
                {
                    RequestPermissions(new string[] { Android.Manifest.Permission.ReadExternalStorage, Android.Manifest.Permission.WriteExternalStorage }, (int)RequestCode.Storage);
                }
                else
                {
                    FindFiles();
                }
            }
            else
            {
                FindFiles();
            }
        }

        /// <summary>
        /// For the storage request, the picker opens when two results came back and at least one of
        /// them is granted; any other request code goes to the base class.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            if (requestCode == (int)RequestCode.Storage)
            {
                if (grantResults.Length == 2)
                {
                    if (grantResults[0] == Permission.Granted || grantResults[1] == Permission.Granted)
                    {
                        FindFiles();
                    }
                }
            }
            else
            {
                base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            }
        }

        /// <summary>
        /// The chosen document arrives in OnActivityResult under RequestCode.Attachment.
        /// </summary>
        public void FindFiles()
        {
            StartActivityForResult(AttachmentUtility.OpenDocumentIntent(), (int)RequestCode.Attachment);
        }

        /// <summary>
        /// A null intent, as on cancel, changes nothing. The file's type is checked first, then its
        /// size; a file that passes both replaces the attachment, and errors while reading it end
        /// in the generic toast.
        /// </summary>
        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            try
            {
                if (requestCode == (int)RequestCode.Attachment)
                {
                    if (data != null)
                    {
                        var uri = data.Data;
                        if (AttachmentUtility.IsValidFile(Activity, uri))
                        {
                            long fileSize = FileUtility.GetFileSize(Activity, uri);
                            if (AttachmentUtility.IsValidFileSize(fileSize))
                            {
                                // An empty URL here clears any earlier cloud link; the name is
                                // URL-decoded for display.
                                UpdateAttachmentData(string.Empty, WebUtility.UrlDecode(FileUtility.GetFileName(Activity, uri)), FileUtility.ConvertUriToBase64String(Activity, uri), ViewStates.Visible);
                            }
                            else
                            {
                                ToastWrapper.ShowToast(Activity, "File size should be less than 3 MB.");
                                return;
                            }
                        }
                        else
                        {
                            ToastWrapper.ShowToast(Activity, "Invalid File Format.");
                            return;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                Console.WriteLine(exception.Message);
            }
        }

        /// <summary>
        /// Captures the current form state in a request; SparkDate is taken in UTC with a fixed US
        /// culture and a 24-hour clock, so it does not depend on the device locale. EmpIds refers
        /// to the same list object as _empIds, so a later Clear empties it too, while EmpIdList and
        /// SparkReceiverNames are comma-joined here ([4, 12] gives "4,12") and stay fixed.
        /// SendSpark starts at 0; the offline path sets it from the switch.
        /// </summary>
        public async Task NewSpark(int categoryId, int classificationId, string remarks, string cloudUrl, string documentName, string documentContent)
        {
            _addNewSparkRequestModel = new AddNewSparkRequestModel
            {
                EmpIds = _empIds,
                SparkDate = DateTime.UtcNow.ToString("MM/dd/yyyy HH:mm:ss", new CultureInfo("en-US")),
                CategoryId = categoryId,
                ClassificationId = classificationId,
                SparkBy = SharedPreference.GetInt(Activity, "userId"),
                CreatedBy = SharedPreference.GetInt(Activity, "userId"),
                Remarks = remarks,
                CloudFilePath = cloudUrl,
                DocumentName = documentName,
                DocumentContents = documentContent,
                SendSpark = 0,
                RequestId = 0,
                OfflineOperation = 1,
                SparkByFirstName = SharedPreference.GetString(Activity, "firstname"),
                SparkByLastName = SharedPreference.GetString(Activity, "lastname"),
                SparkByImagePath = SharedPreference.GetString(Activity, "empImagePath"),
                SparkPrivacy = _sparkPrivacy,
                EmpIdList = string.Join(",", _empIds),
                SparkReceiverNames = string.Join(",", _sparkReceiverNames)
            };

            await NewSparkServiceCall().ConfigureAwait(true);
        }

        /// <summary>
        /// Puts the form back to its starting state and clears stored member selections, so the
        /// next selection dialog starts unchecked. Setting the spinners to 0 selects their
        /// placeholders, which the handlers ignore. It leaves _addNewSparkRequestModel, the email
        /// switch and _filterDataExist untouched.
        /// </summary>
        private async void ResetAddNewSparkData()
        {
            CategorySpinner.SetSelection(0);
            ClassificationSpinner.SetSelection(0);

            _categoryId = 0;
            _classificationId = 0;

            SparkEditText.Text = string.Empty;
            _cloudUrl = string.Empty;
            _fileName = string.Empty;
            _byteString = string.Empty;
            FileNameTextView.Text = string.Empty;
            FileNameTextView.Enabled = false;
            DeleteAttachmentImageView.Visibility = ViewStates.Gone;

            LinearLayoutSparkPrivacy.Visibility = ViewStates.Gone;
            _chipNestedScrollView.Visibility = ViewStates.Gone;
            _additionalFilterSpinner.SetSelection(0);
            _selectedFilter = 0;

            ChipGroup.RemoveAllViews();
            _empIds.Clear();
            _sparkReceiverNames.Clear();

            _classificationList = new List<SparkClassificationData>();
            SetClassificationSpinnerData();

            await App.Database.ClearTable("GroupSparkTeamMemberDetail");

        }

        /// <summary>
        /// Stores the prepared request locally, with SendSpark taken from the email switch, then
        /// tells the user the spark will be sent once online.
        /// </summary>
        private async void InsertSparkDataForOffline()
        {
            _addNewSparkRequestModel.SendSpark = Convert.ToInt32(SendEmailSwitch.Checked);

            await App.Database.InsertAsync<AddNewSparkRequestModel>(_addNewSparkRequestModel);

            AlertDialog.Builder alertDialog = new AlertDialog.Builder(Activity, Resource.Style.AlertDialogCorners);
            alertDialog.SetMessage("You are in offline mode.\nYour spark is added successfully and will be synchronized once you back to online mode.");
            alertDialog.SetNegativeButton("OK", ActionOKButtonClick);
            Activity.RunOnUiThread(() => { alertDialog.Show(); });
        }

        /// <summary>
        /// Intentionally empty; the alert closes itself.
        /// </summary>
        private void ActionOKButtonClick(object sender, DialogClickEventArgs e) { }

        /// <summary>
        /// Each method group becomes a delegate bound to this fragment, so a replay runs against
        /// the same instance and its fields.
        /// </summary>
        private void RefreshTokenServiceCallList()
        {
            _serviceCallList = new Dictionary<int, ServiceCall>
            {
                {_sparkCategoryCall, CategoriesServiceCall},
                {_sparkClassifcationCall, ClassificationServiceCall},
                {_newSparkCall, NewSparkServiceCall},
                {_sendEmailStatus, SendSparkEmailServiceCall },
                {_filterData, GroupSparkFilterDataServiceCall },
                {_allTeamMembersCall, GetAllTeamMembersServiceCall }

            };
        }

        /// <summary>
        /// Fills the category spinner, loads every classification and builds the classification
        /// spinner from an empty filtered list, so it shows only its placeholder until a category
        /// is picked. The date label uses local time on a 12-hour clock; the posted SparkDate is
        /// taken separately, in UTC, at submit.
        /// </summary>
        private async Task AddNewSparkSetup()
        {
            await SetCategorySpinnerData().ConfigureAwait(true);

            _allClassificationList = await App.Database.GetAllRecord<SparkClassificationData>().ConfigureAwait(true);
            _classificationList = new List<SparkClassificationData>();
            SetClassificationSpinnerData();

            DateTextView.Text = DateTime.Now.ToString("MM/dd/yyyy, hh:mm tt", new CultureInfo("en-US"));
        }

        /// <summary>
        /// Puts the placeholder at position 0 and then the names in list order, which keeps the
        /// position - 1 mapping. With no stored categories the adapter is left unset.
        /// </summary>
        private async Task SetCategorySpinnerData()
        {
            _categoryList = await App.Database.GetAllRecord<SparkCategoryData>().ConfigureAwait(true);

            if (_categoryList != null && _categoryList.Count > 0)
            {
                List<string> data = new List<string>();
                data.Insert(0, "Select Category");
                foreach (SparkCategoryData sparkCategoryData in _categoryList)
                {
                    data.Add(sparkCategoryData.Category);
                }

                var dataAdapter = new CustomSpinnerAdapter(Activity, Resource.Layout.spinner_dropdown, data);
                dataAdapter.SetDropDownViewResource(Resource.Layout.spinner_drop_down_item);
                CategorySpinner.Adapter = dataAdapter;
            }
        }

        /// <summary>
        /// While the full list is empty, the spinner keeps whatever adapter it had.
        /// </summary>
        private void SetClassificationSpinnerData()
        {
            if (_allClassificationList != null && _allClassificationList.Count > 0)
            {
                var dataAdapter = new CustomSpinnerAdapter(Activity, Resource.Layout.spinner_dropdown, PrepareClassificationList());
                dataAdapter.SetDropDownViewResource(Resource.Layout.spinner_drop_down_item);
                ClassificationSpinner.Adapter = dataAdapter;
            }
        }

        /// <summary>
        /// Expects _classificationList to be non-null; every caller assigns it first.
        /// </summary>
        private List<string> PrepareClassificationList()
        {
            List<string> data = new List<string>();
            data.Insert(0, "Select Classification");
            foreach (SparkClassificationData sparkClassificationData in _classificationList)
            {
                data.Add(sparkClassificationData.Classification);
            }
            return data;
        }

        /// <summary>
        /// Rebuilds the chips and both lists from the stored GroupSparkTeamMember records,
        /// replacing the lists with new instances so that an earlier request keeps its own copy.
        /// Each chip's Id is the member's EmpId and its text is "First Last", which lets the close
        /// handler find the matching entries again.
        /// </summary>
        private async Task ShowTeamMembers()
        {
            ChipGroup.RemoveAllViews();
            _empIds = new List<int>();
            _sparkReceiverNames = new List<string>();

            _groupSparkTeamMemberList = await App.Database.GetAllRecord<GroupSparkTeamMember>();

            if (_groupSparkTeamMemberList.Count > 0)
            {
                _chipNestedScrollView.Visibility = ViewStates.Visible;

                foreach (GroupSparkTeamMember groupSparkTeamMember in _groupSparkTeamMemberList)
                {
                    _empIds.Add(groupSparkTeamMember.EmpId);
                    _sparkReceiverNames.Add(string.Join(" ", groupSparkTeamMember.FirstName, groupSparkTeamMember.LastName));

                    Chip chip = new Chip(Activity)
                    {
                        Id = groupSparkTeamMember.EmpId,
                        Text = string.Join(" ", groupSparkTeamMember.FirstName, groupSparkTeamMember.LastName),
                        CloseIconVisible = true
                    };

                    chip.SetChipBackgroundColorResource(Resource.Color.colorBlue);
                    chip.SetTextAppearance(Resource.Style.Label_Header_Style);
                    // The close icon reports to this fragment's OnClick, with the chip passed as
                    // the view.
                    chip.SetOnCloseIconClickListener(this);
                    ChipGroup.AddView(chip);
                }
            }
            else
            {
                _chipNestedScrollView.Visibility = ViewStates.Gone;
                _empIds.Clear();
                _sparkReceiverNames.Clear();
            }
        }

        /// <summary>
        /// Filter dialog submit callback; shows whatever member selection is now stored.
        /// </summary>
        public async void OnSubmitButtonClickListener()
        {
            await ShowTeamMembers().ConfigureAwait(true);
        }

        /// <summary>
        /// Only chip close icons use this listener, so the cast holds. Remove deletes the first
        /// equal value from each list, so two members with the same full name lose one name entry
        /// each time. The stored record with the same EmpId is then deleted, so reopened dialogs no
        /// longer show that member as selected.
        /// </summary>
        public async void OnClick(View v)
        {
            Chip chip = (Chip)v;
            _empIds.Remove(chip.Id);
            _sparkReceiverNames.Remove(chip.Text);
            ChipGroup.RemoveView(chip);

            if (ChipGroup.ChildCount == 0)
            {
                _chipNestedScrollView.Visibility = ViewStates.Gone;
            }

            if (_groupSparkTeamMemberList != null && _groupSparkTeamMemberList.Count > 0)
            {
                GroupSparkTeamMember removedElement = _groupSparkTeamMemberList.Where(i => i.EmpId == chip.Id).FirstOrDefault();
                await App.Database.DeleteAsync(removedElement);
            }

        }

        /// <summary>
        /// Shows the post's own message, because no email was sent.
        /// </summary>
        public void OnCancelEmail()
        {
            ToastWrapper.ShowToast(Activity, _responseMessage);
        }

        /// <summary>
        /// Asks the server to send the spark's email, using the details and content returned by the
        /// last successful post.
        /// </summary>
        public async void SendEmail()
        {
            _sendEmailActionWiseRequest = new SendActionWiseEmailRequest
            {
                ActionId = 2,
                EmployeeSparkDetails = _addedSparkData.EmployeeSparkDetails,
                SendSpark = 1,
                SendTrigger = 0,
                EmailContent = _emailContent
            };

            await SendSparkEmailServiceCall().ConfigureAwait(true);
        }

        /// <summary>
        /// Selection dialog apply callback; rebuilds the chips from the stored selection.
        /// </summary>
        public async void OnSparkButtonApplyClickListener()
        {
            await ShowTeamMembers().ConfigureAwait(true);
        }

        #region HtpPost Requests
        /// <summary>
        /// On success it keeps the message and the spark, then either opens the email dialog with
        /// the server's email content or shows the message, and resets the form in both cases. With
        /// no connection it resets the form and saves the request offline instead.
        /// </summary>
        private async Task NewSparkServiceCall()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(Activity);
                    SparkDeleteAttachmentResponseModel response = await App.ApiCallHelper.AddNewSparkApiCall(SharedPreference.GetString(Activity, "authorizationKey"), _addNewSparkRequestModel).ConfigureAwait(true);
                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        _responseMessage = response.Message;
                        _addedSparkData = response.SparkData;

                        if (SendEmailSwitch.Checked)
                        {
                            _emailContent = response.SparkData.EmailContent;
                            CreateEmailTemplateFile(_emailContent);
                        }
                        else
                        {
                            ToastWrapper.ShowToast(Activity, response.Message);
                        }

                        ResetAddNewSparkData();
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        await RefreshToken(_newSparkCall).ConfigureAwait(true);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode || response.Status == AppConstant.PermissionChangedStatusCode)
                    {
                        new SignOut(Activity).ShowAlert(response.Message);
                    }
                    else
                    {
                        ToastWrapper.ShowToast(Activity, response.Message);
                    }
                }
                else
                {
                    // Reset comes first but leaves the request model and the email switch alone,
                    // so the offline insert still sees both.
                    ResetAddNewSparkData();
                    InsertSparkDataForOffline();
                }
            }
            catch (Exception exception)
            {
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                Console.WriteLine(exception.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }

        /// <summary>
        /// Turns the returned content into a message body and shows it in a dialog that reports a
        /// cancel back to this fragment.
        /// </summary>
        private void CreateEmailTemplateFile(string emailTemplate)
        {
            string messageBody = GenerateEmailTemplate.GenerateEmailTemplateFile(emailTemplate);
            EmailContentFragmentDialog emailContentFragmentDialog = new EmailContentFragmentDialog(false, true, messageBody, this);
            emailContentFragmentDialog.Show(ChildFragmentManager, "dialogEmailManager");
        }

        /// <summary>
        /// Sends the email built by SendEmail and resets the form on success. Only
        /// UnAuthorizedAccessStatusCode leads to sign-out here; a permission-changed status falls
        /// through to the plain toast.
        /// </summary>
        public async Task SendSparkEmailServiceCall()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(Activity);
                    ModelCommonResponse response = await App.ApiCallHelper.SendActionWiseEmail(SharedPreference.GetString(Activity, "authorizationKey"), _sendEmailActionWiseRequest).ConfigureAwait(true);
                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        ResetAddNewSparkData();
                        ToastWrapper.ShowToast(Activity, response.Message);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        await RefreshToken(_sendEmailStatus).ConfigureAwait(true);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode)
                    {
                        new SignOut(Activity).ShowAlert(response.Message);
                    }
                    else
                    {
                        ToastWrapper.ShowToast(Activity, response.Message);
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(Activity, "Please check your network connection!");
                }
            }
            catch (Exception exception)
            {
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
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
