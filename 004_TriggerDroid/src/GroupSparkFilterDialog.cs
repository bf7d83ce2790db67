/*
 * Runs a two-page full-screen dialog that lets the user pick elements of one filter dimension,
 * fetch the team members matching them, tick members and save that choice locally. The first page
 * lists elements read from the local database in a DimensionsElementAdapter, and the Team Members
 * button joins the selected ones into _dimensionValues and calls the server. A successful,
 * non-empty reply flips to the second page, pre-ticks members already stored locally and binds
 * them to a TeamMembersAdapter with search and select-all controls. Submit inserts ticked and
 * deletes unticked members, tells the listener and closes. An unauthorized reply refreshes the
 * token and repeats the call through _serviceCallList.
 */
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.Button;
using Google.Android.Material.Tabs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Trigger.Droid
{
    public class GroupSparkFilterDialog : DialogFragment, DimensionsElementAdapter.IAdapterCheckBoxClickListener, ITeamMemberCheckBoxClickListener
    {
        public interface ISubmitButtonClickListener
        {
            void OnSubmitButtonClickListener();
        }

        /// <summary>
        /// Signature of a repeatable server call, stored in _serviceCallList so RefreshToken can
        /// run it again.
        /// </summary>
        public delegate Task ServiceCall();

        View _view;

        ImageView _closeImageView;

        List<GroupSparkFilterData> _filterDataList;

        TabLayout _tabLayout;
        ViewFlipper _viewFlipper;
        RecyclerView _dimensionsElementRecyclerView;
        DimensionsElementAdapter _dimensionsElementAdapter;

        MaterialButton _teamMembersButton;

        EditText _findTeamMemberEditText;
        ImageView _cancelImageView;
        TextView _selectAllTextView;
        TextView _deselectAllTextView;
        RecyclerView _teamMembersRecyclerView;
        TeamMembersAdapter _teamMembersAdapter;
        List<SparkTeamMember> _sparkTeamMemberList;
        MaterialButton _backButton;
        MaterialButton _submitButton;

        /// <summary>
        /// Key under which GetTeamMembersServiceCall is registered in _serviceCallList.
        /// </summary>
        const int _getTeamMembersCall = 0;

        Dictionary<int, ServiceCall> _serviceCallList;

        /// <summary>
        /// Comma-separated element ids or names, built by TeamMembersButton_Click and sent as
        /// dimensionValues.
        /// </summary>
        string _dimensionValues;

        bool _spinnerReset;

        /// <summary>
        /// Dimension id used to load the elements and sent as DimensionId; the name labels the
        /// first tab.
        /// </summary>
        int _selectedFilter;
        string _selectedFilterName;

        public ISubmitButtonClickListener SubmitButtonClickListener { get; set; }

        #region Methods

        public GroupSparkFilterDialog(int selectedFilter, string selectedFilterName, ISubmitButtonClickListener submitButtonClickListener)
        {
            _selectedFilter = selectedFilter;
            _selectedFilterName = selectedFilterName;
            SubmitButtonClickListener = submitButtonClickListener;
        }

        /// <summary>
        /// Needs a connection; the request carries company and manager ids from shared preferences,
        /// the dimension id and _dimensionValues. The status picks the path: success with rows
        /// moves to page two, success with none shows a toast, unauthorized refreshes the token and
        /// retries, access or permission change signs the user out, anything else shows the
        /// server's message.
        /// </summary>
        async Task GetTeamMembersServiceCall()
        {
            try
            {
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(Activity);

                    var request = new Dictionary<string, string> {
                        { "CompanyId", SharedPreference.GetInt(Activity, "companyId").ToString() },
                        { "ManagerId", SharedPreference.GetInt(Activity, "employeeId").ToString() },
                        { "DimensionId", _selectedFilter.ToString () },
                        { "dimensionValues", _dimensionValues }
                    };

                    SparkTeamMemberResponseModel apiResponse = await App.ApiCallHelper.GetGroupSparkFilterTeamMember(SharedPreference.GetString(Activity, "authorizationKey"), request);

                    if (apiResponse.Status == AppConstant.SuccessStatusCode)
                    {
                        if (apiResponse.SparkTeamMemberData != null &&
                            apiResponse.SparkTeamMemberData.Count > 0)
                        {
                            // Tab 1 is selected in code because both tabs are disabled for taps
                            // and only mark the current page.
                            _viewFlipper.ShowNext();
                            _tabLayout.GetTabAt(1).Select();

                            _sparkTeamMemberList = apiResponse.SparkTeamMemberData;

                            // Members already saved locally start ticked: each fetched member
                            // whose EmpId appears in the stored table gets IsChecked, so stored
                            // EmpIds 4 and 9 tick those two among the fetched rows.
                            List<GroupSparkTeamMember> groupSparkTeamMemberList = await App.Database.GetAllRecord<GroupSparkTeamMember>();

                            if (groupSparkTeamMemberList != null &&
                                groupSparkTeamMemberList.Count > 0)
                            {
                                foreach (var item in from groupSparkTeamMember in groupSparkTeamMemberList
                                                     from sparkTeamMember in _sparkTeamMemberList
                                                     where groupSparkTeamMember.EmpId == sparkTeamMember.EmpId
                                                     select sparkTeamMember)
                                {
                                    item.IsChecked = true;
                                }
                            }

                            SetTeamMembersAdapter();
                        }
                        else
                        {
                            ToastWrapper.ShowToast(Activity, "No Record Found");
                        }
                    }
                    else if (apiResponse.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        // On a successful refresh this runs GetTeamMembersServiceCall again, which
                        // has its own try/finally.
                        await RefreshToken(_getTeamMembersCall);
                    }
                    else if (apiResponse.Status == AppConstant.UnAuthorizedAccessStatusCode ||
                             apiResponse.Status == AppConstant.PermissionChangedStatusCode)
                    {
                        new SignOut(Activity).ShowAlert(apiResponse.Message);
                    }
                    else
                    {
                        ToastWrapper.ShowToast(Activity, apiResponse.Message);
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
                System.Console.WriteLine(exception.Message);
            }
            finally
            {
                // Runs on every path, including the offline and exception ones.
                Progress.Dismiss();
            }
        }

        /// <summary>
        /// Looks up the call by key and awaits it only when the token refresh reports success;
        /// otherwise nothing further happens here.
        /// </summary>
        async Task RefreshToken(int serviceCall)
        {
            bool isSuccessful = await App.RefreshAuthorityToken.RefreshToken(Activity);

            if (isSuccessful)
            {
                ServiceCall serviceCallMethod = _serviceCallList[serviceCall];
                await serviceCallMethod();
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Use this to return your custom view for this Fragment
            _view = inflater.Inflate(Resource.Layout.dialog_group_spark_filter, container, false);

            // Order matters: views are found before handlers attach, and the element recycler view
            // exists before SetFilterData gives it an adapter.
            UIReference();
            UIClickEvents();

            RefreshTokenServiceCallList();

            // Started without awaiting, so the element list appears once the database read
            // completes.
            SetFilterData();

            return _view;
        }

        public override void OnResume()
        {
            base.OnResume();

            // Set dialog size to full screen
            var width = Resources.DisplayMetrics.WidthPixels;
            var height = Resources.DisplayMetrics.HeightPixels;
            // Width and height come from the display's pixel metrics, so the dialog covers the
            // screen each time it resumes.
            Dialog.Window.SetLayout(width, height);
        }

        void UIReference()
        {
            _closeImageView = _view.FindViewById<ImageView>(Resource.Id.imageView_close);

            _tabLayout = _view.FindViewById<TabLayout>(Resource.Id.tabLayout);

            // Disabled tabs act only as page indicators; pages change only through the Team
            // Members and Back buttons or a successful fetch.
            _tabLayout.GetTabAt(0).View.Enabled = false;
            _tabLayout.GetTabAt(0).SetText(_selectedFilterName);

            _tabLayout.GetTabAt(1).View.Enabled = false;

            _viewFlipper = _view.FindViewById<ViewFlipper>(Resource.Id.viewFlipper);

            _dimensionsElementRecyclerView = _view.FindViewById<RecyclerView>(Resource.Id.recyclerView_element);
            _dimensionsElementRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            _dimensionsElementRecyclerView.SetItemAnimator(new DefaultItemAnimator());

            _teamMembersButton = _view.FindViewById<MaterialButton>(Resource.Id.button_teamMembers);

            _findTeamMemberEditText = _view.FindViewById<EditText>(Resource.Id.editText_findTeamMember);
            _cancelImageView = _view.FindViewById<ImageView>(Resource.Id.imageView_cancel);
            _selectAllTextView = _view.FindViewById<TextView>(Resource.Id.textView_selectAll);
            _deselectAllTextView = _view.FindViewById<TextView>(Resource.Id.textView_deselectAll);
            _teamMembersRecyclerView = _view.FindViewById<RecyclerView>(Resource.Id.recyclerView_teamMembers);
            _teamMembersRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            _teamMembersRecyclerView.SetItemAnimator(new DefaultItemAnimator());

            _backButton = _view.FindViewById<MaterialButton>(Resource.Id.button_back);
            _submitButton = _view.FindViewById<MaterialButton>(Resource.Id.button_submit);
        }

        void UIClickEvents()
        {
            _closeImageView.Click += CloseImageView_Click;

            _teamMembersButton.Click += TeamMembersButton_Click;

            _backButton.Click += BackButton_Click;
            _submitButton.Click += SubmitButton_Click;

            _cancelImageView.Click += CancelImageView_Click;
            _selectAllTextView.Click += SelectAllTextView_Click;
            _deselectAllTextView.Click += DeselectAllTextView_Click;
        }

        void CloseImageView_Click(object sender, EventArgs e)
        {
            Dismiss();
        }

        void TeamMembersButton_Click(object sender, EventArgs e)
        {
            // At least one element must be selected before any server call is made.
            bool isItemSelected = _filterDataList.Any(x => x.IsSelected);

            if (isItemSelected == false)
            {
                ToastWrapper.ShowToast(Activity, "Please select at least one element.");
                return;
            }

            List<string> dimensionValueList = new List<string>();
            foreach (var item in _filterDataList)
            {
                if (item.IsSelected)
                {
                    // For filter id 2 the element names are sent, for every other id the element
                    // ids; selected ids 3 and 7 give "3,7".
                    if (_selectedFilter == 2)
                    {
                        dimensionValueList.Add(item.Name);
                    }
                    else
                    {
                        dimensionValueList.Add(item.Id.ToString());
                    }
                }
            }

            _dimensionValues = string.Join(",", dimensionValueList);

            // Started without awaiting; the call shows and dismisses its own progress and reports
            // its own errors.
            GetTeamMembersServiceCall();
        }

        void BackButton_Click(object sender, EventArgs e)
        {
            // Returns to the element page; the fetched members stay in memory until the next fetch
            // replaces them.
            _viewFlipper.ShowPrevious();
            _tabLayout.GetTabAt(0).Select();
            _spinnerReset = true;
        }

        async void SubmitButton_Click(object sender, EventArgs e)
        {
            // Saves the whole fetched list, not only rows visible under the current search, one
            // awaited database call at a time. Relies on a prior successful fetch, since
            // _sparkTeamMemberList is only set there.
            foreach (var item in _sparkTeamMemberList)
            {
                if (item.IsChecked)
                {
                    await App.Database.InsertGroupSparkTeamMember(item);
                }
                else
                {
                    await App.Database.DeleteGroupSparkTeamMember(item);
                }
            }

            // The listener hears only after every database write has finished, then the dialog
            // closes.
            SubmitButtonClickListener?.OnSubmitButtonClickListener();

            Dismiss();
        }

        void CancelImageView_Click(object sender, EventArgs e)
        {
            // Clearing the text raises AfterTextChanged, which hides this icon and restores the
            // full list.
            _findTeamMemberEditText.Text = string.Empty;
        }

        void SelectAllTextView_Click(object sender, EventArgs e)
        {
            SelectAllTeamMembers(true);
        }

        void DeselectAllTextView_Click(object sender, EventArgs e)
        {
            SelectAllTeamMembers(false);
        }

        /// <summary>
        /// Changes only the members the adapter currently shows, so with a search active select all
        /// or deselect all affects just the matching rows; they are matched to the full list by
        /// EmpId.
        /// </summary>
        void SelectAllTeamMembers(bool selectAll)
        {
            if (_teamMembersAdapter != null &&
                _teamMembersAdapter.SparkTeamMemberList != null &&
                _teamMembersAdapter.SparkTeamMemberList.Count > 0)
            {
                foreach (var item in from groupSparkTeamMember in _teamMembersAdapter.SparkTeamMemberList
                                     from sparkTeamMember in _sparkTeamMemberList
                                     where groupSparkTeamMember.EmpId == sparkTeamMember.EmpId
                                     select sparkTeamMember)
                {
                    item.IsChecked = selectAll;
                }

                _teamMembersAdapter.NotifyDataSetChanged();
            }
        }

        void RefreshTokenServiceCallList()
        {
            // Each repeatable call is registered here under its key; RefreshToken reads this map.
            _serviceCallList = new Dictionary<int, ServiceCall>()
            {
                { _getTeamMembersCall, GetTeamMembersServiceCall },
            };
        }

        /// <summary>
        /// Called from DimensionsElementAdapter's view holder. The loop finds the first element
        /// with the clicked row's AutoId in the same list the adapter shows, records the new state
        /// and rebinds all rows.
        /// </summary>
        public void OnCheckBoxClick(int position, bool isChecked)
        {
            foreach (var item in _filterDataList)
            {
                // Compare clicked work array position
                if (_filterDataList[position].AutoId == item.AutoId)
                {
                    item.IsSelected = isChecked;
                    break;
                }
            }

            _dimensionsElementAdapter.NotifyDataSetChanged();
        }

        async Task SetFilterData()
        {
            _filterDataList = await App.Database.GetAllGroupSparkFilterData(_selectedFilter);

            _dimensionsElementAdapter = new DimensionsElementAdapter(_filterDataList, this);
            _dimensionsElementRecyclerView.SetAdapter(_dimensionsElementAdapter);
        }

        void SetTeamMembersAdapter()
        {
            // Sorted by first name before binding, so a new adapter and a refreshed one show the
            // same order.
            _sparkTeamMemberList = _sparkTeamMemberList.OrderBy(o => o.FirstName).ToList();

            if (_teamMembersAdapter == null)
            {
                _teamMembersAdapter = new TeamMembersAdapter(_sparkTeamMemberList, this);
                _teamMembersRecyclerView.SetAdapter(_teamMembersAdapter);

                // Subscribed only when the adapter is first created, so each text change filters
                // the list once.
                _findTeamMemberEditText.AfterTextChanged += FindTeamMemberEditText_AfterTextChanged;
            }
            else
            {
                // Later fetches reuse the adapter and show the full sorted list.
                _teamMembersAdapter.SparkTeamMemberList = _sparkTeamMemberList;
                _teamMembersAdapter.NotifyDataSetChanged();
            }
        }

        void FindTeamMemberEditText_AfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            // The clear icon shows only while there is search text.
            _cancelImageView.Visibility = e.Editable.ToString().Length == 0 ? ViewStates.Gone : ViewStates.Visible;

            // Case-insensitive substring match on first or last name: "an" keeps "Dan" and "Anne",
            // and empty text keeps every member. The filtered list holds the same member objects,
            // so ticks made while searching carry over to the full list.
            _teamMembersAdapter.FilterList(_sparkTeamMemberList.Where(x => x.FirstName.ToLower().Contains(e.Editable.ToString().ToLower())
                                                                        || x.LastName.ToLower().Contains(e.Editable.ToString().ToLower())).ToList());
        }

        /// <summary>
        /// Position indexes the adapter's current, possibly filtered list, so the member is found
        /// in the full list by EmpId before IsChecked is set.
        /// </summary>
        public void OnTeamMemberCheckBoxClick(int position, bool isChecked)
        {
            foreach (var item in _sparkTeamMemberList)
            {
                // Compare clicked work array position
                if (item.EmpId == _teamMembersAdapter.SparkTeamMemberList[position].EmpId)
                {
                    item.IsChecked = isChecked;
                    break;
                }
            }

            _teamMembersAdapter.NotifyDataSetChanged();
        }

        #endregion
    }
}
