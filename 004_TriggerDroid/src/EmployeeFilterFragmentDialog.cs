/*
 * Shows a filter dialog that combines a list of dimensions, whose selected element is stored in
 * the local database, with five spinners filled from local tables: department, team member status,
 * manager action, score and trending. OnCreateView wires the views and then starts the loaders
 * without awaiting them, so each spinner gets its adapter only when its query finishes. Every
 * spinner list gets a "Select" placeholder at index 0, which lines up spinner positions with list
 * indexes, and the chosen element ids are kept in the id fields. Apply and the close icon both
 * dismiss the dialog and hand those five ids to IDialogButtonApplyClickListener. Reset zeroes the
 * ids and clears the dimension choices.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.Button;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Trigger.Droid
{
    public class EmployeeFilterFragmentDialog : AndroidX.Fragment.App.DialogFragment, AdapterEmployeeFilter.IAdapterSpinnerClickListener
    {
        private View _view;
        private RecyclerView recyclerViewEmployeeFilter;
        private AdapterEmployeeFilter adapterEmployeeFilter;
        private MaterialButton _resetButton;
        private ImageView _closeImageView;
        /// <summary>
        /// Holds the dimensions shown by the recycler view. It is replaced on each
        /// SetDimensionAdapter rebuild that finds rows, and OnRowClick indexes it by adapter
        /// position.
        /// </summary>
        private List<DimensionData> _dimensionValueList;
        /// <summary>
        /// The dimension and element ids that were flagged selected when the list was last built.
        /// OnRowClick compares a new pick against them to skip writes that would change nothing.
        /// </summary>
        private int _dimensionIdBeforeSelect;
        private int _elementIdBeforeSelect;
        /// <summary>
        /// The dimension and element ids of the latest row pick in OnRowClick.
        /// </summary>
        private int _dimensionIdAfterSelect;
        private int _elementIdAfterSelect;
        private Spinner _departmentSpinner;
        private Spinner _teamMemberStatusSpinner;
        private Spinner _managerActionSpinner;
        private Spinner _scoreSpinner;
        private Spinner _trendingSpinner;
        private MaterialButton _applyButton;
        /// <summary>
        /// Spinner source lists. SetSpinnerData inserts the "Select" placeholder at index 0 of
        /// these same list objects, so spinner position n maps to element n here.
        /// </summary>
        private List<DimensionElement> _departmentList;
        private List<DimensionElement> _teamMemberStatusList;
        private List<DimensionElement> _managerActionList;
        private List<DimensionElement> _scoreSummaryList;
        private List<DimensionElement> _trendingList;
        /// <summary>
        /// Currently chosen element ids, seeded from the constructor and reported to the listener;
        /// 0 means no choice.
        /// </summary>
        private int _departmentId;
        private int _teamMemberStatusId;
        private int _managerActionId;
        private int _scoreSummaryId;
        private int _trendingId;
        /// <summary>
        /// When true, the department, manager action, score and trending spinners are not
        /// preselected from the incoming ids and start on "Select". Team member status is
        /// preselected either way.
        /// </summary>
        private readonly bool _isCallDimesionService;
        /// <summary>
        /// Spinner positions of the incoming ids, already offset by one for the placeholder. A
        /// position stays at 0, the placeholder, when no row matches.
        /// </summary>
        private int _departmentIdPosition;
        private int _teamMemberStatusIdPosition;
        private int _managerActionIdPosition;
        private int _scoreSummaryIdPosition;
        private int _trendingIdPosition;
        private LinearLayout _lastFilterLinearLayout;
        private readonly Context _context;
        private LinearLayout _teamMemberStatusLinearLayout;

        /// <summary>
        /// Receives the five chosen ids when the dialog is applied or closed; it is null-checked at
        /// each call.
        /// </summary>
        public IDialogButtonApplyClickListener DialogButtonApplyClickListener { get; set; }

        public interface IDialogButtonApplyClickListener
        {
            void OnButtonApplyClickListener(int departmentId, int teamMemberStatusId, int managerActionId, int scoreSummaryId,
                                                                        int trendingId);
        }

        /// <summary>
        /// Seeds the filter ids from the caller so that the spinners can reopen on the previous
        /// choice.
        /// </summary>
        public EmployeeFilterFragmentDialog(Context context, IDialogButtonApplyClickListener dialogButtonApplyClickListener,
                                                                                                        bool isCallDimesionService, int departmentId, int teamMemberStatusId,
                                                                                                        int managerActionId, int scoreSummaryId, int trendingId)
        {
            _context = context;
            DialogButtonApplyClickListener = dialogButtonApplyClickListener;
            _isCallDimesionService = isCallDimesionService;
            _departmentId = departmentId;
            _teamMemberStatusId = teamMemberStatusId;
            _managerActionId = managerActionId;
            _scoreSummaryId = scoreSummaryId;
            _trendingId = trendingId;
        }

        /// <summary>
        /// Android uses the parameterless constructor when it recreates a fragment. In that case
        /// the listener is null, every id is 0 and _isCallDimesionService is false.
        /// </summary>
        public EmployeeFilterFragmentDialog()
        {
            _context = Application.Context;
        }

        #region Override Methods
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = base.OnCreateDialog(savedInstanceState);
            dialog.Window.RequestFeature(Android.Views.WindowFeatures.NoTitle);
            // Touches outside do not dismiss the dialog. Apply and the close icon are the only
            // handlers here that call Dismiss, and both report the ids.
            dialog.SetCanceledOnTouchOutside(false);

            return dialog;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = inflater.Inflate(Resource.Layout.fragment_employee_filter, container, false);
            // The views must be looked up before the loaders run, because the loaders set adapters
            // on these spinners and on the recycler view.
            UIReference();
            // These three loads are not awaited. The view is returned at once, and each part fills
            // in when its database calls complete.
            SetDimensionAdapter();
            SetDepartmentData();
            HandleLastFilters();

            return _view;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Sizes the window to 90% of the screen each time the dialog resumes. For example, a
            // 1080 x 2340 display gives 972 x 2106.
            int width = (int)(Resources.DisplayMetrics.WidthPixels * 0.9);
            int height = (int)(Resources.DisplayMetrics.HeightPixels * 0.9);
            Dialog.Window.SetLayout(width, height);
        }
        #endregion

        #region IBEGIN: UIReference
        /// <summary>
        /// Finds each control and attaches its handler. Each spinner's ItemSelected writes into its
        /// matching id field.
        /// </summary>
        private void UIReference()
        {
            recyclerViewEmployeeFilter = _view.FindViewById<RecyclerView>(Resource.Id.recyclerViewEmployeeFilter);
            _resetButton = _view.FindViewById<MaterialButton>(Resource.Id.buttonReset);
            _resetButton.Click += ResetButton_Click;
            _closeImageView = _view.FindViewById<ImageView>(Resource.Id.imageViewClose);
            _closeImageView.Click += CloseImageView_Click;
            _departmentSpinner = _view.FindViewById<Spinner>(Resource.Id.spinnerDepartment);
            _departmentSpinner.ItemSelected += DepartmentSpinner_ItemSelected;
            _teamMemberStatusSpinner = _view.FindViewById<Spinner>(Resource.Id.spinnerTeamMemberStatus);
            _teamMemberStatusSpinner.ItemSelected += TeamMemberStatusSpinner_ItemSelected;
            _managerActionSpinner = _view.FindViewById<Spinner>(Resource.Id.spinnerManagerAction);
            _managerActionSpinner.ItemSelected += ManagerActionSpinner_ItemSelected;
            _scoreSpinner = _view.FindViewById<Spinner>(Resource.Id.spinnerScore);
            _scoreSpinner.ItemSelected += ScoreSpinner_ItemSelected;
            _trendingSpinner = _view.FindViewById<Spinner>(Resource.Id.spinnerTrending);
            _trendingSpinner.ItemSelected += TrendingSpinner_ItemSelected;
            _applyButton = _view.FindViewById<MaterialButton>(Resource.Id.buttonApply);
            _applyButton.Click += ApplyButton_Click;
            _lastFilterLinearLayout = _view.FindViewById<LinearLayout>(Resource.Id.linearLayoutLastFilter);
            _teamMemberStatusLinearLayout = _view.FindViewById<LinearLayout>(Resource.Id.linearLayoutTeamMemberStatus);
        }
        #endregion

        #region HandleLastFilters
        /// <summary>
        /// Decides which of the lower filters load. Admins get team member status plus the other
        /// three. Non-admins lose the status row and get the other three only if IsTriggerEmployee
        /// passes.
        /// </summary>
        private async Task HandleLastFilters()
        {
            // Team member status filter is only shown to admins
            if (SharedPreference.GetBoolean(_context, "admin"))
            {
                SetTeamMemberStatusData();
            }
            else
            {
                _teamMemberStatusLinearLayout.Visibility = ViewStates.Gone;

                // If user is not trigger employee, hide last and trend filter
                if (!await ActionPermissionOperation.IsTriggerEmployee(App.Database))
                {
                    // Returning here leaves the manager action, score and trending lists null, and
                    // the spinner handlers check for that before indexing.
                    _lastFilterLinearLayout.Visibility = ViewStates.Gone;
                    return;
                }
            }

            // These run without being awaited, so the three spinners fill independently of each
            // other.
            SetManagerActionData();
            SetScoreSummaryData();
            SetTrendingData();
        }
        #endregion

        #region IBEGIN: EventHandler

        /// <summary>
        /// apply button click event handeler
        /// </summary>
        private async void ApplyButton_Click(object sender, EventArgs e)
        {
            // A non-null result here counts as a filter choice even when all five ids are 0.
            DimensionElement dimensionElements = await App.Database.GetDimensionDataAsync();
            // For example, with no dimension result and every spinner still on "Select", all ids
            // are 0, so the toast shows and the dialog stays open.
            if (dimensionElements == null && _departmentId == 0 && _teamMemberStatusId == 0 && _managerActionId == 0 && _scoreSummaryId == 0 && _trendingId == 0)
            {
                ToastWrapper.ShowToast(Activity, "Please select at least one filter option.");
                return;
            }

            // The dialog is dismissed first, and then the same handler reports the ids to the
            // listener.
            Dismiss();
            DialogButtonApplyClickListener?.OnButtonApplyClickListener(_departmentId, _teamMemberStatusId, _managerActionId, _scoreSummaryId, _trendingId);
        }

        /// <summary>
        /// Reset button click event handler
        /// </summary>
        private async void ResetButton_Click(object sender, EventArgs e)
        {
            // Select is lazy, so the ToList calls are what actually run these lambdas, which zero
            // each dimension's stored selection.
            _dimensionValueList.Select(c =>
            {
                c.SelectedDimensionId = 0;
                return c;
            })
                .ToList();

            _dimensionValueList.Select(c =>
            {
                c.SelectedElementId = 0;
                return c;
            })
                .ToList();

            // Zeroing the "before" ids makes a later OnRowClick pick with non-zero ids count as a
            // change.
            _dimensionIdBeforeSelect = 0;
            _elementIdBeforeSelect = 0;
            // This database update comes before SetDimensionAdapter because the rebuild reads each
            // element's IsSelected flag back from the database.
            await App.Database.UpdateAllElementStatus();
            SetDimensionAdapter();
            // Position 0 is the "Select" placeholder, and the handlers ignore it. For that reason
            // the ids are zeroed by hand just below.
            _departmentSpinner.SetSelection(0);
            _managerActionSpinner.SetSelection(0);
            _scoreSpinner.SetSelection(0);
            _trendingSpinner.SetSelection(0);
            _departmentId = 0;
            _managerActionId = 0;
            _scoreSummaryId = 0;
            _trendingId = 0;

            // Admins are reset to the first real team member status, at position 1, with id 1
            // rather than to the placeholder.
            if (SharedPreference.GetBoolean(_context, "admin"))
            {
                _teamMemberStatusSpinner.SetSelection(1);
                _teamMemberStatusId = 1;
            }
        }

        /// <summary>
        /// close image click event handler
        /// </summary>
        private void CloseImageView_Click(object sender, EventArgs e)
        {
            // Unlike apply, closing reports the current ids without the at-least-one-filter check.
            Dismiss();
            DialogButtonApplyClickListener?.OnButtonApplyClickListener(_departmentId, _teamMemberStatusId, _managerActionId,
                                                                                                                                                                                          _scoreSummaryId, _trendingId);
        }

        /// <summary>
        /// department spinner item select
        /// </summary>
        private void DepartmentSpinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            ((TextView)((Spinner)sender).GetChildAt(0)).SetTextColor(Colors.GetColor(Activity, Resource.Color.colorBlack));

            // The first child is the view showing the current choice, and it is recoloured black
            // on every selection. Position 0 is the placeholder and is ignored, so picking
            // "Select" again keeps the earlier id. For example, with [Select, A (id 7), B (id 9)],
            // position 2 sets 9.
            if (e.Position != 0 && _departmentList != null && _departmentList.Count > 0)
                _departmentId = _departmentList[e.Position].ElementId;
        }

        /// <summary>
        /// team member status spinner item select
        /// </summary>
        private void TeamMemberStatusSpinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            ((TextView)((Spinner)sender).GetChildAt(0)).SetTextColor(Colors.GetColor(Activity, Resource.Color.colorBlack));

            // This follows the same rule as department: position 0 is skipped, and the id comes
            // from _teamMemberStatusList at the same index.
            if (e.Position != 0 && _teamMemberStatusList != null && _teamMemberStatusList.Count > 0)
                _teamMemberStatusId = _teamMemberStatusList[e.Position].ElementId;
        }

        /// <summary>
        /// manager action spinner item select
        /// </summary>
        private void ManagerActionSpinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            ((TextView)((Spinner)sender).GetChildAt(0)).SetTextColor(Colors.GetColor(Activity, Resource.Color.colorBlack));

            // The placeholder is skipped, and otherwise the id is read from the same index of
            // _managerActionList.
            if (e.Position != 0 && _managerActionList != null && _managerActionList.Count > 0)
                _managerActionId = _managerActionList[e.Position].ElementId;
        }

        /// <summary>
        /// score spinner item select
        /// </summary>
        private void ScoreSpinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            ((TextView)((Spinner)sender).GetChildAt(0)).SetTextColor(Colors.GetColor(Activity, Resource.Color.colorBlack));

            if (e.Position != 0 && _scoreSummaryList != null && _scoreSummaryList.Count > 0)
                _scoreSummaryId = _scoreSummaryList[e.Position].ElementId;
        }
        /// <summary>
        /// trending spinner item select
        /// </summary>
        private void TrendingSpinner_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            ((TextView)((Spinner)sender).GetChildAt(0)).SetTextColor(Colors.GetColor(Activity, Resource.Color.colorBlack));

            // The null check matters here, because non-trigger, non-admin users never get
            // _trendingList built.
            if (e.Position != 0 && _trendingList != null && _trendingList.Count > 0)
                _trendingId = _trendingList[e.Position].ElementId;
        }
        #endregion

        #region Employee Dimension

        /// <summary>
        /// set adapter for dimension
        /// </summary>
        private async void SetDimensionAdapter()
        {
            // The list is replaced together with the adapter, after all the awaits finish. If the
            // table is empty, the recycler view keeps whatever adapter and list it had before.
            var dimensionValueList = new List<DimensionData>();
            // Each dimension row receives its full element list from the database, with one query
            // per dimension.
            List<DimensionData> dimensionDataList = await App.Database.GetAllRecord<DimensionData>();
            if (dimensionDataList != null && dimensionDataList.Count > 0)
            {
                foreach (var dimensionData in dimensionDataList)
                {
                    List<DimensionElement> dimensionElementList = await App.Database.GetDimensionElementAsync(dimensionData.DimensionId);
                    // Only the first element flagged IsSelected counts. When none is flagged, the
                    // dimension's Selected ids are left untouched.
                    var dimensionSelectedValue = dimensionElementList.Where(i => i.IsSelected == true).FirstOrDefault();
                    dimensionData.DimensionElementList = dimensionElementList;
                    if (dimensionSelectedValue != null)
                    {
                        // These fields are overwritten for each dimension that has a selection, so
                        // after the loop they hold the last such dimension's pick.
                        _dimensionIdBeforeSelect = dimensionSelectedValue.DimensionId;
                        _elementIdBeforeSelect = dimensionSelectedValue.ElementId;
                        dimensionData.SelectedDimensionId = _dimensionIdBeforeSelect;
                        dimensionData.SelectedElementId = _elementIdBeforeSelect;
                    }
                    dimensionValueList.Add(dimensionData);
                }

                // A fresh adapter and layout manager are set on every rebuild, and the adapter is
                // given this dialog as its row listener.
                _dimensionValueList = dimensionValueList;
                adapterEmployeeFilter = new AdapterEmployeeFilter(Activity, _dimensionValueList, this);
                recyclerViewEmployeeFilter.SetLayoutManager(new LinearLayoutManager(Activity));
                recyclerViewEmployeeFilter.SetItemAnimator(new DefaultItemAnimator());
                recyclerViewEmployeeFilter.SetAdapter(this.adapterEmployeeFilter);
            }
        }

        /// <summary>
        /// when recyclerview item click
        /// </summary>
        public async void OnRowClick(int position, int spinnerPosition)
        {
            // position indexes _dimensionValueList, and spinnerPosition indexes that dimension's
            // element list, both as reported by the adapter.
            var selectedDataList = _dimensionValueList[position].DimensionElementList[spinnerPosition];
            _dimensionIdAfterSelect = selectedDataList.DimensionId;
            _elementIdAfterSelect = selectedDataList.ElementId;
            // Database writes and the rebuild happen only when the pick differs from the stored
            // selection. Re-picking the current element does nothing.
            if ((_dimensionIdAfterSelect != _dimensionIdBeforeSelect || _elementIdBeforeSelect != _elementIdAfterSelect))
            {
                // The broad update runs before the targeted one, so the targeted write for the
                // picked element lands last. SetDimensionAdapter then re-reads the flags and
                // refreshes the "before" ids.
                await App.Database.UpdateAllElementStatus();
                await App.Database.UpdateDimensionElementStatusAsync(_dimensionIdAfterSelect, _elementIdAfterSelect);
                SetDimensionAdapter();
            }
        }
        #endregion

        #region Set Department Data
        /// <summary>
        /// Fills the department spinner from Department rows, mapping mstDepartmentId and the
        /// department name into a DimensionElement.
        /// </summary>
        private async Task SetDepartmentData()
        {
            var departmentDataList = await App.Database.GetAllRecord<Department>();
            _departmentList = new List<DimensionElement>();
            for (var departmentIndex = 0; departmentIndex < departmentDataList.Count; departmentIndex++)
            {
                var department = departmentDataList[departmentIndex];
                var departmentSpinnerItem = new DimensionElement { ElementId = department.mstDepartmentId, ElementName = department.department };
                _departmentList.Add(departmentSpinnerItem);
                if (!_isCallDimesionService)
                {
                    // The +1 skips the placeholder that SetSpinnerData adds later. For example,
                    // _departmentId 9 found at index 1 gives position 2.
                    if (_departmentId == department.mstDepartmentId)
                        _departmentIdPosition = departmentIndex + 1;
                }
            }
            SetSpinnerData(_departmentSpinner, _departmentList, _departmentIdPosition, _isCallDimesionService);
        }
        #endregion

        #region Set TeamMemberStatus Data
        private async Task SetTeamMemberStatusData()
        {
            var teamMemberStatusList = await App.Database.GetAllRecord<TeamMemberStatusFilter>();
            _teamMemberStatusList = new List<DimensionElement>();
            for (var teamMemberStatusIndex = 0; teamMemberStatusIndex < teamMemberStatusList.Count; teamMemberStatusIndex++)
            {
                var teamMemberStatus = teamMemberStatusList[teamMemberStatusIndex];
                var managerActionSpinnerItem = new DimensionElement { ElementId = teamMemberStatus.Id, ElementName = teamMemberStatus.MemberStatus };
                _teamMemberStatusList.Add(managerActionSpinnerItem);
                // Unlike the other spinners, this position is always computed and applied,
                // whatever the value of _isCallDimesionService.
                if (_teamMemberStatusId == teamMemberStatus.Id)
                    _teamMemberStatusIdPosition = teamMemberStatusIndex + 1;
            }

            SetSpinnerData(_teamMemberStatusSpinner, _teamMemberStatusList, _teamMemberStatusIdPosition, false);
        }
        #endregion

        #region Set ManagerAction Data
        private async Task SetManagerActionData()
        {
            var managerActionDataList = await App.Database.GetAllRecord<ManagerAction>();
            _managerActionList = new List<DimensionElement>();
            for (var managerActionIndex = 0; managerActionIndex < managerActionDataList.Count; managerActionIndex++)
            {
                var managerAction = managerActionDataList[managerActionIndex];
                var managerActionSpinnerItem = new DimensionElement { ElementId = managerAction.Id, ElementName = managerAction.ManagerActionName };
                _managerActionList.Add(managerActionSpinnerItem);
                if (!_isCallDimesionService)
                {
                    if (_managerActionId == managerAction.Id)
                        _managerActionIdPosition = managerActionIndex + 1;
                }
            }
            SetSpinnerData(_managerActionSpinner, _managerActionList, _managerActionIdPosition, _isCallDimesionService);
        }
        #endregion

        #region Set ScoreSummary Data
        private async Task SetScoreSummaryData()
        {
            var scoreSummarytList = await App.Database.GetAllRecord<ScoreSummary>();
            _scoreSummaryList = new List<DimensionElement>();
            for (var scoreSummaryIndex = 0; scoreSummaryIndex < scoreSummarytList.Count; scoreSummaryIndex++)
            {
                var scoreSummary = scoreSummarytList[scoreSummaryIndex];
                var scoreSpinnerItem = new DimensionElement();
                scoreSpinnerItem.ElementId = scoreSummary.Id;
                scoreSpinnerItem.ElementName = scoreSummary.ScoreSummaryName;
                _scoreSummaryList.Add(scoreSpinnerItem);
                if (!_isCallDimesionService)
                {
                    if (_scoreSummaryId == scoreSummary.Id)
                        _scoreSummaryIdPosition = scoreSummaryIndex + 1;
                }
            }
            SetSpinnerData(_scoreSpinner, _scoreSummaryList, _scoreSummaryIdPosition, _isCallDimesionService);
        }
        #endregion

        #region Set Trending Data
        private async Task SetTrendingData()
        {
            var trendingDataList = await App.Database.GetAllRecord<TrendingFilter>();
            _trendingList = new List<DimensionElement>();
            for (var trendingIndex = 0; trendingIndex < trendingDataList.Count; trendingIndex++)
            {
                var trending = trendingDataList[trendingIndex];
                var trendingSpinnerItem = new DimensionElement { ElementId = trending.Id, ElementName = trending.Status };
                _trendingList.Add(trendingSpinnerItem);
                if (!_isCallDimesionService)
                {
                    if (_trendingId == trending.Id)
                        _trendingIdPosition = trendingIndex + 1;
                }
            }
            // Only the trending spinner passes true for the adapter's isTrendingFilter flag.
            SetSpinnerData(_trendingSpinner, _trendingList, _trendingIdPosition, _isCallDimesionService, true);
        }
        #endregion

        #region Common Spinner
        /// <summary>
        /// This method mutates the passed list by inserting the placeholder. Each list must
        /// therefore go through here exactly once, right after it is built, for positions to match.
        /// </summary>
        private void SetSpinnerData(Spinner spinner, List<DimensionElement> dimensionElementList, int selectedPosition,
                                                                bool isCallDimesionService, bool isTrendingFilter = false)
        {
            dimensionElementList.Insert(0, new DimensionElement { ElementId = 0, ElementName = "Select" });
            FilterCustomSpinnerAdapter _customSpinnerAdapter = new FilterCustomSpinnerAdapter(Activity,
                                                                                                                                                        Resource.Layout.custom_filter_spinner, dimensionElementList, isTrendingFilter);
            _customSpinnerAdapter.SetDropDownViewResource(Resource.Layout.spinner_dropdown_item);
            spinner.Adapter = _customSpinnerAdapter;
            // Without preselection, the spinner stays at position 0, the placeholder.
            if (!isCallDimesionService)
                spinner.SetSelection(selectedPosition);
        }
        #endregion
    }
}
