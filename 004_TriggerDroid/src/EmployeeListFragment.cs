/*
 * Shows a paged, searchable employee list and lets the user expand a row, open an employee's
 * dashboard or change a salary. Loading is a chain: for the whole list the filter lists are stored
 * in the local database, then the column configuration is fetched, then a page of employees.
 * SetEmployeeList turns that page into group rows in _employeeList, the same list the adapter
 * reads; dashboard lists skip the first step. _employeeListConfig carries the page number and
 * search text between calls, and search, filter apply and the first load use page 1, which makes
 * SetEmployeeList replace the rows instead of appending. An unauthorized status refreshes the
 * token and reruns the same call through _serviceCallList.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Plugin.Connectivity;

namespace Trigger.Droid
{
    /// <summary>
    /// The Employees tab: employees for a year, optionally one manager's reports, one month and
    /// one grade (MainActivity.SetEmployeeListFragment), filtered through
    /// EmployeeFilterFragmentDialog; a salary is edited through EditSalaryFragmentDialog.
    /// </summary>
    public class EmployeeListFragment : AndroidX.Fragment.App.Fragment, EmployeeFilterFragmentDialog.IDialogButtonApplyClickListener, EditSalaryFragmentDialog.IDialogButtonUpdateClickListener, EmployeeListAdapter.IEmployeeClickListener
    {
        /// <summary>
        /// View references found once in UIReference and used by every later call.
        /// </summary>
        View RootView;
        EditText FindEmployeeEditText;
        ImageView FilterImageView;
        RecyclerView EmployeesRecyclerView;
        TextView NoDataTextView;
        EmployeeListAdapter _employeeListAdapter;

        /// <summary>
        /// Group rows, each followed by its child row while expanded; positions from the adapter
        /// index this list.
        /// </summary>
        readonly List<DataType> _employeeList = new List<DataType>();
        /// <summary>
        /// Selected columns in sequence order; it stays null until the column call returns, and
        /// GetColumns treats null as no columns.
        /// </summary>
        List<ConfigColumnData> _columnList;
        EmployeeListConfig _employeeListConfig;
        /// <summary>
        /// The group row whose salary dialog is open; set in OnActionClick before the dialog shows
        /// and read when the update comes back.
        /// </summary>
        EmployeeDataGroup _salaryEmployee;
        /// <summary>
        /// Parsed into a decimal only when the change-salary request is built.
        /// </summary>
        string _salary;

        /// <summary>
        /// The applied filters; 0 means "no filter". Admins start on active team members, as the
        /// filter dialog's reset does.
        /// </summary>
        int _departmentId, _teamMemberStatusId, _managerActionId, _scoreSummaryId, _trendingId;
        /// <summary>
        /// True after GetFilterDataServiceCall has stored new filter lists; cleared once the filter
        /// dialog has been opened with it.
        /// </summary>
        bool _isCallDimesionService;

        /// <summary>
        /// Keys of _serviceCallList; RefreshToken looks a call up by its key to rerun it with the
        /// new token.
        /// </summary>
        const int _filterDataCall = 0;
        const int _columnConfigCall = 1;
        const int _employeeListCall = 2;
        const int _changeSalaryCall = 3;
        Dictionary<int, ServiceCall> _serviceCallList;
        /// <summary>
        /// Matches each of the four service calls: no arguments, returning the Task to await.
        /// </summary>
        public delegate Task ServiceCall();

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            RootView = inflater.Inflate(Resource.Layout.fragment_employee_list, container, false);
            // MainActivity.SetEmployeeListFragment passes the manager dashboard's choice: the year
            // as the API takes it ("0" for the last 12 months), the manager whose reports are
            // listed (0 for the whole organization), a month and a grade (empty for none). The
            // Employees tab itself passes nothing and lists everyone.
            _employeeListConfig = Arguments == null
                ? new EmployeeListConfig { IsAllEmployee = true, PageNumber = 1 }
                : new EmployeeListConfig
                {
                    Year = Arguments.GetString("yearApi"),
                    EmployeeId = Arguments.GetInt("empId"),
                    Month = Arguments.GetString("month"),
                    Grade = Arguments.GetString("grade"),
                    PageNumber = 1
                };
            UIReference();
            // The rerun table must exist before the first load, since any call may need
            // RefreshToken during it.
            RefreshTokenServiceCallList();
            if (SharedPreference.GetBoolean(Activity, "admin"))
            {
                _teamMemberStatusId = (int)TeamMemberStatus.Active;
            }
            LoadEmployeeList();
            return RootView;
        }

        /// <summary>
        /// The filters apply only to the whole list, so the dashboard's lists go straight to the
        /// columns and the employees. Async void, so the load runs on after the view is returned.
        /// </summary>
        async void LoadEmployeeList()
        {
            // Both branches yield a Task, so the conditional only picks which chain starts, and
            // that chain is awaited.
            await (_employeeListConfig.IsAllEmployee ? GetFilterDataServiceCall() : GetColumnConfigServiceCall());
        }

        void UIReference()
        {
            FindEmployeeEditText = RootView.FindViewById<EditText>(Resource.Id.findEmployeeEditText);
            FindEmployeeEditText.EditorAction += FindEmployeeEditText_EditorAction;
            FilterImageView = RootView.FindViewById<ImageView>(Resource.Id.FilterEmployeeListImageView);
            FilterImageView.Click += FilterImageView_Click;
            // Only the whole list has filters, so dashboard lists hide the filter icon.
            FilterImageView.Visibility = _employeeListConfig.IsAllEmployee ? ViewStates.Visible : ViewStates.Gone;
            NoDataTextView = RootView.FindViewById<TextView>(Resource.Id.noDataTextView);
            NoDataTextView.Visibility = ViewStates.Gone;

            EmployeesRecyclerView = RootView.FindViewById<RecyclerView>(Resource.Id.employeesExpandableListView);
            var linearLayoutManager = new LinearLayoutManager(Activity);
            EmployeesRecyclerView.SetLayoutManager(linearLayoutManager);
            // The adapter gets _employeeList itself, so every change below is followed by a notify
            // call.
            _employeeListAdapter = new EmployeeListAdapter(Activity, _employeeList, this);
            EmployeesRecyclerView.SetAdapter(_employeeListAdapter);
            // Paging is driven by this listener's LoadMoreEvent; the handler decides whether a
            // page is actually fetched.
            var onScrollListener = new XamarinRecyclerViewOnScrollListener(linearLayoutManager);
            onScrollListener.LoadMoreEvent += OnScrollListener_LoadMoreEvent;
            EmployeesRecyclerView.AddOnScrollListener(onScrollListener);
        }

        /// <summary>
        /// The list's end asks for the next page while every page so far came full (so not again
        /// while one is on its way).
        /// </summary>
        private async void OnScrollListener_LoadMoreEvent(object sender, ScrollEventArgs e)
        {
            // Only group rows are counted, since expanded child rows share the list. With a page
            // size of 20, a full first page gives 20 == 1 × 20 and page 2 is requested. If page 2
            // brings 15, the count is 35 against 40 and no further page is asked for.
            if (_employeeList.OfType<EmployeeDataGroup>().Count() == _employeeListConfig.PageNumber * AppConstant.PageSize)
            {
                _employeeListConfig.PageNumber++;
                await GetEmployeeListServiceCall();
            }
        }

        /// <summary>
        /// The keyboard's search key runs a new search from the first page; an empty field lists
        /// everyone again.
        /// </summary>
        private async void FindEmployeeEditText_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            // Keys other than Search and Done are left to the default handling.
            e.Handled = false;
            if (e.ActionId == ImeAction.Search || e.ActionId == ImeAction.Done)
            {
                KeyboardUtility.HideKeyBoard(Activity);
                // Stored on the config, so later pages and reruns after a token refresh keep the
                // same search text.
                _employeeListConfig.SearchText = FindEmployeeEditText.Text.Trim();
                // Page 1 makes SetEmployeeList replace the rows instead of appending.
                _employeeListConfig.PageNumber = 1;
                await GetEmployeeListServiceCall();
                e.Handled = true;
            }
        }

        private void FilterImageView_Click(object sender, EventArgs e)
        {
            // The dialog gets the ids last applied so it can show them selected.
            EmployeeFilterFragmentDialog dialog = new EmployeeFilterFragmentDialog(Activity, this, _isCallDimesionService, _departmentId, _teamMemberStatusId,
                _managerActionId, _scoreSummaryId, _trendingId);
            dialog.Show(ChildFragmentManager, "dialogEmployeeFilter");
            // Fresh filter lists were stored just before the first opening; from then on the dialog
            // shows what was applied last.
            _isCallDimesionService = false;
        }

        /// <summary>
        /// Called by the filter dialog on apply and on close with the ids it holds; the dimension
        /// element is read back from the database, where the dialog marks it.
        /// </summary>
        public async void OnButtonApplyClickListener(int departmentId, int teamMemberStatusId, int managerActionId, int scoreSummaryId, int trendingId)
        {
            _departmentId = departmentId;
            _teamMemberStatusId = teamMemberStatusId;
            _managerActionId = managerActionId;
            _scoreSummaryId = scoreSummaryId;
            _trendingId = trendingId;
            // Starts again from the first page so the filtered result replaces the old rows.
            _employeeListConfig.PageNumber = 1;
            await GetEmployeeListServiceCall();
        }

        /// <summary>
        /// Called by the salary dialog with plain digits, which it has already validated.
        /// </summary>
        public async void OnButtonUpdateClickListener(string salary)
        {
            // Kept in a field so ChangeSalaryServiceCall, and a rerun of it after a token refresh,
            // read the same value.
            _salary = salary;
            await ChangeSalaryServiceCall();
        }

        /// <summary>
        /// A group row shows or hides its child row just below it.
        /// </summary>
        public void OnExpandClick(int position)
        {
            // A tap that does not land on a group row does nothing.
            if (!(_employeeList[position] is EmployeeDataGroup group))
            {
                return;
            }
            group.IsExpand = !group.IsExpand;
            if (group.IsExpand)
            {
                // The group's own child object goes directly after it; OnActionClick relies on
                // that order.
                _employeeList.Insert(position + 1, group.items);
            }
            else
            {
                // Collapsing removes the entry at position + 1, which is the child inserted when
                // the group was expanded.
                _employeeList.RemoveAt(position + 1);
            }
            // A full refresh also rebinds the arrow's rotation and every row whose position
            // shifted.
            _employeeListAdapter.NotifyDataSetChanged();
        }

        /// <summary>
        /// An action of a child row; its employee is the group row just above it.
        /// </summary>
        public void OnActionClick(int position, EnumEmployeeList action)
        {
            // The child sits directly under its group, so position − 1 is the group row.
            var employee = _employeeList[position - 1] as EmployeeDataGroup;
            switch (action)
            {
                case EnumEmployeeList.EmployeeDashboard:
                    Intent intent = new Intent(Activity, typeof(TeamMemberDashboardActivity));
                    intent.PutExtra("empId", employee.EmpId);
                    intent.PutExtra("employeeFirstName", employee.FirstName);
                    intent.PutExtra("employeeLastName", employee.LastName);
                    intent.PutExtra("empRelation", employee.EmpRelation);
                    intent.PutExtra("departmentId", employee.DepartmentId);
                    intent.PutExtra("teamType", employee.TeamType);
                    intent.PutExtra("sendSpark", employee.SendSpark);
                    intent.PutExtra("protectionLevel", employee.ProtectionLevel);
                    intent.PutExtra("sparktofmane", employee.FirstName);
                    intent.PutExtra("sparktolmane", employee.LastName);
                    intent.PutExtra("JoiningDate", employee.JoiningDate);
                    intent.PutExtra("Email", employee.Email);
                    StartActivity(intent);
                    break;
                case EnumEmployeeList.EditSalary:
                    _salaryEmployee = employee;
                    // The dialog gets the salary as an int, so a fraction is cut off: 98000.75 is
                    // offered as 98000.
                    EditSalaryFragmentDialog dialog = new EditSalaryFragmentDialog(this, (int)employee.CurrentSalary);
                    dialog.Show(ChildFragmentManager, "dialogEditSalary");
                    break;
            }
        }

        async Task RefreshToken(int serviceCall)
        {
            // The same call runs again only after a successful refresh; otherwise nothing more
            // happens here.
            if (await App.RefreshAuthorityToken.RefreshToken(Activity))
            {
                // The rerun reads the same fields (config, filter ids, _salary, _salaryEmployee),
                // so it repeats the request as it was.
                await _serviceCallList[serviceCall]();
            }
        }

        void RefreshTokenServiceCallList()
        {
            _serviceCallList = new Dictionary<int, ServiceCall>
            {
                [_filterDataCall] = new ServiceCall(GetFilterDataServiceCall),
                [_columnConfigCall] = new ServiceCall(GetColumnConfigServiceCall),
                [_employeeListCall] = new ServiceCall(GetEmployeeListServiceCall),
                [_changeSalaryCall] = new ServiceCall(ChangeSalaryServiceCall),
            };
        }

        /// <summary>
        /// Stores the filter lists the filter dialog reads: manager actions, score summaries,
        /// member statuses, trends and the dimensions with their elements (none selected), then
        /// loads the columns.
        /// </summary>
        async Task GetFilterDataServiceCall()
        {
            try
            {
                // Offline, only a toast is shown and no request is made.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // The progress indicator stays up across the chained calls; the employee list
                    // call's finally block closes it.
                    Progress.Show(Activity);
                    TeamMemberFilterResponseModel response = await App.ApiCallHelper.GetTeamMemberFilter(SharedPreference.GetString(Activity, "authorizationKey"));
                    // Only a success status replaces the stored lists; other statuses fall through
                    // to the branches below.
                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        if (response.FilterData != null)
                        {
                            // Every table is emptied before the inserts, so the database holds
                            // this response's lists rather than a mix with an earlier load's.
                            await App.Database.ClearTable("ManagerActionDetail");
                            await App.Database.ClearTable("ScoreSummaryDetail");
                            await App.Database.ClearTable("TeamMemberStatusDetail");
                            await App.Database.ClearTable("TrendingFilterDetail");
                            await App.Database.ClearTable("DimensionDetail");
                            await App.Database.ClearTable("ElementDetails");
                            await App.Database.InsertAllAsync(response.FilterData.ManagerAction ?? new List<ManagerAction>());
                            await App.Database.InsertAllAsync(response.FilterData.ScoreSummary ?? new List<ScoreSummary>());
                            await App.Database.InsertAllAsync(response.FilterData.MemberStatus ?? new List<TeamMemberStatusFilter>());
                            await App.Database.InsertAllAsync(response.FilterData.TrendingFilter ?? new List<TrendingFilter>());
                            // Elements are stored apart from their dimension, under a record id of
                            // their own, since the same element id can appear in several dimensions.
                            int recordId = 0;
                            // Record ids run across dimensions: two elements in the first
                            // dimension get 1 and 2, and the first element of the next dimension
                            // gets 3. The counter restarts at 0 on each call.
                            foreach (var dimension in response.FilterData.DimensionDatas ?? new List<DimensionData>())
                            {
                                await App.Database.InsertAsync(dimension);
                                foreach (var element in dimension.DimensionElementList ?? new List<DimensionElement>())
                                {
                                    // Links each element to its dimension, since the two are
                                    // stored in separate tables.
                                    element.DimensionId = dimension.DimensionId;
                                    element.RecordId = ++recordId;
                                    await App.Database.InsertAsync(element);
                                }
                            }
                            // Tells the next opening of the filter dialog that new lists are
                            // stored.
                            _isCallDimesionService = true;
                        }
                        // Columns load even when FilterData is null; the earlier stored lists then
                        // stay in the database.
                        await GetColumnConfigServiceCall();
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        // A successful refresh reruns this whole call, including the column and
                        // employee loads that follow it.
                        await RefreshToken(_filterDataCall);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode)
                    {
                        new SignOut(Activity).ShowAlert(response.Message);
                    }
                    else
                    {
                        // Any other status skips the filter lists but still goes on to the columns
                        // and employees.
                        await GetColumnConfigServiceCall();
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(Activity, "Please check your network connection!");
                }
            }
            catch (Exception ex)
            {
                // An exception ends the chain here, so the indicator is closed in this block.
                Progress.Dismiss();
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// The columns the signed-in user chose to see for each employee, in their order; then
        /// loads the employees.
        /// </summary>
        async Task GetColumnConfigServiceCall()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(Activity);
                    ColumnConfigResponseModel response = await App.ApiCallHelper.GetColumnConfigEmployeeWise(SharedPreference.GetString(Activity, "authorizationKey"),
                        SharedPreference.GetInt(Activity, "companyId"), SharedPreference.GetInt(Activity, "employeeId"));
                    // There is no success check: any status other than the two below uses whatever
                    // list came back, or an empty one if none. Example: selected columns with
                    // sequences 3 and 1 plus one unselected column give a list of two, sequence 1
                    // first.
                    if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        await RefreshToken(_columnConfigCall);
                        return;
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode)
                    {
                        new SignOut(Activity).ShowAlert(response.Message);
                        return;
                    }
                    // Without a configuration the child rows show no columns, only the salary and
                    // the dashboard button.
                    _columnList = (response.ConfigColumnDataList ?? new List<ConfigColumnData>()).Where(c => c.IsSelected).OrderBy(c => c.ColumnSequence).ToList();
                    await GetEmployeeListServiceCall();
                }
                else
                {
                    ToastWrapper.ShowToast(Activity, "Please check your network connection!");
                }
            }
            catch (Exception ex)
            {
                Progress.Dismiss();
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// The whole list takes the applied filters; the dashboard's lists take the year and, when
        /// given, the grade, or the month and the grade. Both take the search text and the
        /// departments chosen on the manager dashboard.
        /// </summary>
        async Task GetEmployeeListServiceCall()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(Activity);
                    string key = SharedPreference.GetString(Activity, "authorizationKey");
                    int companyId = SharedPreference.GetInt(Activity, "companyId");
                    string departmentIds = SharedPreference.GetString(Activity, "selectedDepartmentIds");
                    // An empty search is sent as AppConstant.DefaultSearchText instead of an empty
                    // value.
                    string searchText = string.IsNullOrEmpty(_employeeListConfig.SearchText) ? AppConstant.DefaultSearchText : _employeeListConfig.SearchText;
                    ModelEmployeesListResponse response;
                    // Routing: the whole list uses the filters. Otherwise, no grade uses the year
                    // list, a grade without a month uses the grade list, and both use the
                    // month-and-grade list.
                    if (_employeeListConfig.IsAllEmployee)
                    {
                        // Without a marked element the result is null, and both dimension ids are
                        // sent as 0.
                        DimensionElement dimensionElement = await App.Database.GetDimensionDataAsync();
                        // A department filter of 0 is sent as an empty string; the other filter
                        // ids are sent as numbers, 0 included.
                        var parameters = new Dictionary<string, string>
                        {
                            { QueryString.CompanyId, companyId.ToString() },
                            { QueryString.ManagerId, SharedPreference.GetInt(Activity, "employeeId").ToString() },
                            { QueryString.DepartmentList, _departmentId != 0 ? _departmentId.ToString() : string.Empty },
                            { QueryString.PageSize, AppConstant.PageSize.ToString() },
                            { QueryString.PageNumber, _employeeListConfig.PageNumber.ToString() },
                            { QueryString.DimensionId, (dimensionElement?.DimensionId ?? 0).ToString() },
                            { QueryString.DimensionElementId, (dimensionElement?.ElementId ?? 0).ToString() },
                            { QueryString.SearchString, searchText },
                            { QueryString.TeamMemberStatus, _teamMemberStatusId.ToString() },
                            { QueryString.ManagerAction, _managerActionId.ToString() },
                            { QueryString.ScoreSummary, _scoreSummaryId.ToString() },
                            { QueryString.Trending, _trendingId.ToString() }
                        };
                        response = await App.ApiCallHelper.GetAllEmployeeApiCall(key, parameters);
                    }
                    else if (string.IsNullOrEmpty(_employeeListConfig.Grade))
                    {
                        response = await App.ApiCallHelper.GetDashboardEmployeeListApiCall(key, _employeeListConfig.Year, companyId, _employeeListConfig.EmployeeId,
                            _employeeListConfig.PageNumber, searchText, departmentIds);
                    }
                    else if (string.IsNullOrEmpty(_employeeListConfig.Month))
                    {
                        response = await App.ApiCallHelper.GetEmployeeListGradeWiseApiCall(key, _employeeListConfig.Year, companyId, _employeeListConfig.EmployeeId,
                            _employeeListConfig.Grade, _employeeListConfig.PageNumber, searchText, departmentIds);
                    }
                    else
                    {
                        response = await App.ApiCallHelper.GetEmployeeListMonthGradeWiseApiCall(key, _employeeListConfig.Year, companyId, _employeeListConfig.EmployeeId,
                            _employeeListConfig.Month, _employeeListConfig.Grade, _employeeListConfig.PageNumber, searchText, departmentIds);
                    }

                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        // A missing EmployeeData counts as an empty page.
                        SetEmployeeList(response.EmployeeData ?? new List<EmployeeData>());
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        // A successful refresh reruns the list call with the same page, search and
                        // filters.
                        await RefreshToken(_employeeListCall);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode)
                    {
                        new SignOut(Activity).ShowAlert(response.Message);
                    }
                    else
                    {
                        // No employee matches: the list empties and says so.
                        SetEmployeeList(new List<EmployeeData>());
                        // On page 1 the emptied list makes SetEmployeeList show this message. On a
                        // later page the earlier rows remain and the text stays hidden.
                        NoDataTextView.Text = response.Message;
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
                Console.WriteLine(ex.Message);
            }
            finally
            {
                // Runs on every path, including the offline toast and the rerun after a refresh.
                Progress.Dismiss();
            }
        }

        /// <summary>
        /// One collapsed group row per employee, replacing the rows for the first page and added
        /// after them for a later one; its child row holds the configured columns and the salary.
        /// </summary>
        void SetEmployeeList(List<EmployeeData> employeeDataList)
        {
            // Later pages keep the existing rows and append to them.
            if (_employeeListConfig.PageNumber == 1)
            {
                _employeeList.Clear();
            }
            foreach (var employee in employeeDataList)
            {
                var columns = GetColumns(employee);
                // The group and its child share one columns dictionary; the child keeps its own
                // copies of the salary, status and trend.
                _employeeList.Add(new EmployeeDataGroup
                {
                    EmpId = employee.EmpId,
                    FirstName = employee.FirstName,
                    MiddleName = employee.MiddleName,
                    LastName = employee.LastName,
                    JobTitle = employee.JobTitle,
                    EmpImgPath = employee.EmpImgPath,
                    LastAssessedDate = employee.LastAssessedDate,
                    AvgScoreRank = employee.AvgScoreRank,
                    LastScoreRank = employee.LastScoreRank,
                    DepartmentId = employee.DepartmentId,
                    CurrentSalary = employee.CurrentSalary,
                    EmpStatus = employee.EmpStatus,
                    EmpRelation = employee.EmpRelation,
                    TeamType = employee.TeamType,
                    SendSpark = employee.SendSpark,
                    SendTrigger = employee.SendTrigger,
                    ProtectionLevel = employee.ProtectionLevel,
                    JoiningDate = employee.JoiningDate,
                    Email = employee.Email,
                    Trending = employee.Trending,
                    Columns = columns,
                    items = new EmployeeDataChild
                    {
                        CurrentSalary = employee.CurrentSalary,
                        EmpStatus = employee.EmpStatus,
                        Trending = employee.Trending,
                        Columns = columns,
                        DataType = 1
                    }
                });
            }
            // Checked after appending, so an empty later page does not show the message while
            // earlier rows remain.
            NoDataTextView.Visibility = _employeeList.Count == 0 ? ViewStates.Visible : ViewStates.Gone;
            _employeeListAdapter.NotifyDataSetChanged();
        }

        /// <summary>
        /// The configured columns other than name and department, which the group row already
        /// shows, keyed by their display name; the trend keeps its number for the adapter's icon.
        /// </summary>
        Dictionary<string, string> GetColumns(EmployeeData employee)
        {
            // Built per employee from _columnList, in that list's order.
            var columns = new Dictionary<string, string>();
            foreach (var column in _columnList ?? new List<ConfigColumnData>())
            {
                // Ids without a case below add no entry. Two columns with the same display name
                // leave the later one's value, since the indexer overwrites instead of throwing.
                switch ((ColumnName)column.ColumnId)
                {
                    case ColumnName.LASTEVALUATIONDATE:
                        columns[column.DisplayColumn] = employee.LastAssessedDate;
                        break;
                    case ColumnName.RATINGCOMPLETED:
                        columns[column.DisplayColumn] = employee.RatingCompleted;
                        break;
                    case ColumnName.AVERAGESCORE:
                        columns[column.DisplayColumn] = employee.AvgScoreRank;
                        break;
                    case ColumnName.LASTEVALUATION:
                        columns[column.DisplayColumn] = employee.LastScoreRank;
                        break;
                    case ColumnName.TOTALSPARKS:
                        columns[column.DisplayColumn] = employee.NoOfSpark.ToString();
                        break;
                    case ColumnName.LASTSPARKDATE:
                        columns[column.DisplayColumn] = employee.LastSparkDate;
                        break;
                    case ColumnName.TRENDING:
                        // Stored as its number so the adapter can map "1" to "3" to a dot.
                        columns[column.DisplayColumn] = employee.Trending.ToString();
                        break;
                }
            }
            return columns;
        }

        /// <summary>
        /// Stores the salary typed for the employee whose edit button was tapped; on success the
        /// row shows the new value.
        /// </summary>
        async Task ChangeSalaryServiceCall()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(Activity);
                    // Invariant parsing turns "98000" into 98000; text that does not parse throws,
                    // and the catch below shows a toast.
                    var request = new ModelChangeSalaryRequest
                    {
                        EmpId = _salaryEmployee.EmpId,
                        CurrentSalary = decimal.Parse(_salary, CultureInfo.InvariantCulture)
                    };
                    ModelCommonResponse response = await App.ApiCallHelper.ChangeSalaryApiCall(SharedPreference.GetString(Activity, "authorizationKey"),
                        SharedPreference.GetInt(Activity, "userId"), request);
                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        // The child row holds its own salary copy, so both are updated before the
                        // redraw.
                        _salaryEmployee.CurrentSalary = request.CurrentSalary;
                        ((EmployeeDataChild)_salaryEmployee.items).CurrentSalary = request.CurrentSalary;
                        _employeeListAdapter.NotifyDataSetChanged();
                        ToastWrapper.ShowToast(Activity, response.Message);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        // A successful refresh resends the same salary for the same employee,
                        // since both are still held in fields.
                        await RefreshToken(_changeSalaryCall);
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
            catch (Exception ex)
            {
                // This also covers a salary string that fails to parse.
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                Console.WriteLine(ex.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }
    }
}
