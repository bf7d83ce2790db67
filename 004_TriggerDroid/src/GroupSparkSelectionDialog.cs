/*
 * Lets the user pick Spark team members from every SparkTeamMember record in App.Database, then
 * saves the picks as group members when Apply is pressed. OnCreateView finds the views and starts
 * an asynchronous load that sorts the records by first name and hands them to a
 * TeamMembersAdapter. The search box gets its handler only after that load finishes. Two lists are
 * in play: _sparkTeamMemberData holds every loaded member, while the adapter may hold a filtered
 * subset of the same objects. Checkbox and select-all changes are therefore matched back by EmpId,
 * and Apply saves from the full list.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using System.Collections.Generic;
using System.Linq;

namespace Trigger.Droid
{
    public class GroupSparkSelectionDialog : DialogFragment, ITeamMemberCheckBoxClickListener
    {
        private View _view;
        private EditText FindManagerEditText;
        private ImageView CancelImageView;
        private TextView SelectAllTextView;
        private TextView DeselectAllTextView;
        private RecyclerView ManagerRecyclerView;
        private Button ApplyButton;
        private EditText EditTextRemark;

        /// <summary>
        /// Stays unfiltered while searches replace the adapter's list, and is the list Apply walks.
        /// </summary>
        private List<SparkTeamMember> _sparkTeamMemberData;
        private TeamMembersAdapter _teamMembersAdapter;

        public IDialogButtonApplyClickListener DialogButtonApplyClickListener { get; set; }

        public GroupSparkSelectionDialog(IDialogButtonApplyClickListener dialogButtonApplyClickListener)
        {
            DialogButtonApplyClickListener = dialogButtonApplyClickListener;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = base.OnCreateDialog(savedInstanceState);
            dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            dialog.SetCanceledOnTouchOutside(true);
            return dialog;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = inflater.Inflate(Resource.Layout.groupSparkTeamMemberSelectionDialog, container, false);
            UIReference();
            SetAdapter();
            return _view;
        }

        public override void OnResume()
        {
            base.OnResume();
            // Sizes the window to 90% of the screen each time the dialog resumes; on a 1080 x 2340
            // pixel display that is 972 x 2106.
            var width = (int)(Resources.DisplayMetrics.WidthPixels * 0.9);
            var height = (int)(Resources.DisplayMetrics.HeightPixels * 0.9);
            Dialog.Window.SetLayout(width, height);
        }

        /// <summary>
        /// async void, so OnCreateView returns before the records arrive and the list stays empty
        /// until the database read completes.
        /// </summary>
        private async void SetAdapter()
        {
            _sparkTeamMemberData = await App.Database.GetAllRecord<SparkTeamMember>();
            _sparkTeamMemberData = _sparkTeamMemberData.OrderBy(o => o.FirstName).ToList();
            _teamMembersAdapter = new TeamMembersAdapter(_sparkTeamMemberData, this);
            ManagerRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            ManagerRecyclerView.SetItemAnimator(new DefaultItemAnimator());
            ManagerRecyclerView.SetAdapter(_teamMembersAdapter);
            // Attached only now, so a search never runs against a null member list or adapter.
            FindManagerEditText.AfterTextChanged += ActionFindManagerEditTextAfterTextChanged;
        }

        private void UIReference()
        {
            ManagerRecyclerView = _view.FindViewById<RecyclerView>(Resource.Id.managersRecycleList);
            FindManagerEditText = _view.FindViewById<EditText>(Resource.Id.findManager);
            CancelImageView = _view.FindViewById<ImageView>(Resource.Id.cancelImageView);
            CancelImageView.Click += ActionCancelImageViewClick;
            SelectAllTextView = _view.FindViewById<TextView>(Resource.Id.selectAllTextView);
            SelectAllTextView.Click += ActionSelectAllTextViewClick;
            DeselectAllTextView = _view.FindViewById<TextView>(Resource.Id.deselectAllTextView);
            DeselectAllTextView.Click += ActionDeselectAllTextViewClick;
            ApplyButton = _view.FindViewById<Button>(Resource.Id.applyButton);
            ApplyButton.SetText(Resource.String.apply);
            ApplyButton.Click += ActionApplyButtonClick;
            EditTextRemark = _view.FindViewById<EditText>(Resource.Id.editTextRemark);
            EditTextRemark.Visibility = ViewStates.Gone;
        }

        private void ActionSelectAllTextViewClick(object sender, System.EventArgs e)
        {
            SelectAllTeamMembers(true);
        }

        private void ActionDeselectAllTextViewClick(object sender, System.EventArgs e)
        {
            SelectAllTeamMembers(false);
        }

        private void SelectAllTeamMembers(bool selectAll)
        {
            // Guards against a click made before the load has created the adapter, and against an
            // empty visible list.
            if (_teamMembersAdapter != null && _teamMembersAdapter.SparkTeamMemberList != null &&
                _teamMembersAdapter.SparkTeamMemberList.Count > 0)
            {
                // Pairs each member the adapter currently shows with every entry of the full list
                // and keeps the full-list entries whose EmpId matches, so only visible members
                // change: after a search narrows 20 members to 3, Select All checks just those 3.
                var selectedList = _teamMembersAdapter.SparkTeamMemberList.SelectMany(groupSparkTeamMember => _sparkTeamMemberData, (groupSparkTeamMember, sparkTeamMember) => new {groupSparkTeamMember, sparkTeamMember}).Where(a => a.groupSparkTeamMember.EmpId == a.sparkTeamMember.EmpId).Select(a => a.sparkTeamMember);

                foreach (var item in selectedList)
                {
                    item.IsChecked = selectAll;
                }

                _teamMembersAdapter.NotifyDataSetChanged();
            }
        }

        private void ActionCancelImageViewClick(object sender, System.EventArgs e)
        {
            // Clearing the text fires AfterTextChanged with an empty string, which hides this icon
            // again and, since every name contains the empty string, puts the full list back in
            // the adapter.
            FindManagerEditText.Text = string.Empty;
        }

        private async void ActionApplyButtonClick(object sender, System.EventArgs e)
        {
            if (_sparkTeamMemberData == null)
            {
                return;
            }
            // Walks the full list rather than the filtered one, so members hidden by a search
            // still have their state saved; each write is awaited before the next starts.
            foreach (var item in _sparkTeamMemberData)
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

            DialogButtonApplyClickListener?.OnSparkButtonApplyClickListener();
            Dismiss();
        }

        private void ActionFindManagerEditTextAfterTextChanged(object sender, Android.Text.AfterTextChangedEventArgs e)
        {
            var searchText = e.Editable.ToString();

            CancelImageView.Visibility = searchText.Length == 0 ? ViewStates.Gone : ViewStates.Visible;

            // Case-insensitive substring match on first or last name, for example "AN" keeps
            // anyone whose first or last name contains "an"; the first-name sort of the full list
            // carries over.
            _teamMembersAdapter.FilterList(_sparkTeamMemberData.Where(x =>
                x.FirstName.ToLower().Contains(searchText.ToLower()) ||
                x.LastName.ToLower().Contains(searchText.ToLower())).ToList());
        }

        public void OnTeamMemberCheckBoxClick(int position, bool isChecked)
        {
            // The position indexes the adapter's current, possibly filtered list, so its EmpId is
            // used to find the same member in the full list, and the first match wins.
            foreach (var item in _sparkTeamMemberData)
            {
                if (item.EmpId == _teamMembersAdapter.SparkTeamMemberList[position].EmpId)
                {
                    item.IsChecked = isChecked;
                    break;
                }
            }
            _teamMembersAdapter.NotifyDataSetChanged();
        }

        /// <summary>
        /// Implemented by the object passed to the constructor; its single method runs after Apply
        /// has written every member and before the dialog closes.
        /// </summary>
        public interface IDialogButtonApplyClickListener
        {
            void OnSparkButtonApplyClickListener();
        }
    }
}
