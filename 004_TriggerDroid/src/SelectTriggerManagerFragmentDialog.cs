/*
 * Lets the user pick one or more managers for a trigger from the stored ManagerData records. It
 * reuses the shared manager-list layout, with its own title and search hint. OnCreateView binds
 * the views and starts SetAdapter, which loads and sorts the records, builds a ManagerAdapter and
 * then attaches the search handler. Checkbox changes arrive through OnCheckBoxClick and are copied
 * onto _managerDataList by EmpId. Apply joins the ticked EmpIds with commas and hands them and the
 * remark to OnTriggerButtonApplyClickListener, then closes the dialog.
 */
using Android.App;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.Button;
using Java.Lang;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Trigger.Droid
{
    /// <summary>
    /// Receives checkbox changes from the adapter by implementing
    /// ManagerAdapter.IAdapterCheckBoxClickListener.
    /// </summary>
    public class SelectTriggerManagerFragmentDialog : AndroidX.Fragment.App.DialogFragment, ManagerAdapter.IAdapterCheckBoxClickListener
    {
        #region ---------------- Properties ----------------

        /// <summary>
        /// Called by Apply with the selection. If it is null, Apply still dismisses the dialog and
        /// the selection is dropped.
        /// </summary>
        public IDialogButtonApplyClickListener DialogButtonApplyClickListener { get; set; }
        #endregion ---------------- Properties ----------------

        #region ---------------- Constructor ----------------

        public SelectTriggerManagerFragmentDialog(IDialogButtonApplyClickListener dialogButtonApplyClickListener)
        {
            DialogButtonApplyClickListener = dialogButtonApplyClickListener;
        }

        #endregion ---------------- Constructor ----------------

        #region  ---------------- Declaration ----------------

        View RootView;

        TextView TitleTextView;
        EditText FindManagerEditText;
        ImageView CancelImageView;
        TextView SelectAllTextView;
        TextView DeselectAllTextView;
        RecyclerView ManagerRecyclerView;
        MaterialButton ApplyButton;
        EditText EditTextRemark;

        /// <summary>
        /// The unfiltered manager list, ordered by first name. The search filters from it, and
        /// Apply reads ticks from it.
        /// </summary>
        List<ManagerData> _managerDataList;
        ManagerAdapter _managerAdapter;
        #endregion Declaration

        #region  ---------------- Fragment Methods ----------------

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
            RootView = inflater.Inflate(Resource.Layout.dialog_select_manager_list, container, false);
            UIReference();
            SetAdapter();
            return RootView;
        }
        #endregion  ---------------- Fragment Methods ----------------

        private async void SetAdapter()
        {
            // Async void: the adapter stays null until the records load, so the select-all,
            // deselect-all and apply handlers do nothing if tapped before then.
            _managerDataList = await App.Database.GetAllRecord<ManagerData>();
            // Ordered by FirstName with the default comparer, so Carl, Anna, Dan become Anna,
            // Carl, Dan.
            _managerDataList = _managerDataList.OrderBy(o => o.FirstName).ToList();

            _managerAdapter = new ManagerAdapter(_managerDataList, this);

            ManagerRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            ManagerRecyclerView.SetItemAnimator(new DefaultItemAnimator());
            ManagerRecyclerView.SetAdapter(_managerAdapter);

            // Hooked up only after the adapter is built, because the search handler uses
            // _managerAdapter and _managerDataList directly.
            FindManagerEditText.AfterTextChanged += ActionFindManagerEditTextAfterTextChanged;
        }

        #region ---------------- Methods ----------------

        private void UIReference()
        {
            ManagerRecyclerView = RootView.FindViewById<RecyclerView>(Resource.Id.recyclerview_dialog_select_manager);

            TitleTextView = RootView.FindViewById<TextView>(Resource.Id.textview_dialog_select_manager_title);
            // The layout is shared with the spark manager picker, so the trigger title and search
            // hint are set here in code.
            TitleTextView.SetText(Resource.String.text_textview_SelectTriggerManagerTitle);

            FindManagerEditText = RootView.FindViewById<EditText>(Resource.Id.edittext_dialog_select_manager);
            FindManagerEditText.SetHint(Resource.String.text_edittext_SelectTriggerFindManagerHint);

            CancelImageView = RootView.FindViewById<ImageView>(Resource.Id.imageview_dialog_select_manager_cancel);
            CancelImageView.Click += ActionCancelImageViewClick;
            SelectAllTextView = RootView.FindViewById<TextView>(Resource.Id.textview_dialog_select_manager_select_all);
            SelectAllTextView.Click += ActionSelectAllTextViewClick;
            DeselectAllTextView = RootView.FindViewById<TextView>(Resource.Id.textview_dialog_select_manager_deselect_all);
            DeselectAllTextView.Click += ActionDeselectAllTextViewClick;
            ApplyButton = RootView.FindViewById<MaterialButton>(Resource.Id.button_dialog_select_manager_apply);
            ApplyButton.Click += ActionApplyButtonClick;
            EditTextRemark = RootView.FindViewById<EditText>(Resource.Id.edittext_dialog_manager_remark);
            EditTextRemark.AfterTextChanged += EditTextRemark_AfterTextChanged;
        }

        #endregion ---------------- Methods ----------------

        #region   ----------------- Action Events -----------------
        private void EditTextRemark_AfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            // Any leading space wipes the whole remark. Setting empty text re-fires this handler,
            // which then finds no space and stops.
            if (EditTextRemark.Text.ToString().StartsWith(" "))
            {
                EditTextRemark.Text = string.Empty;
            }
        }

        private void ActionSelectAllTextViewClick(object sender, System.EventArgs e)
        {
            // Ticks each item in the adapter's present list and redraws the rows.
            if (_managerAdapter == null)
                return;
            foreach (var item in _managerAdapter.ManagerDataList)
            {
                item.IsChecked = true;
            }
            _managerAdapter.NotifyDataSetChanged();
        }

        private void ActionDeselectAllTextViewClick(object sender, System.EventArgs e)
        {
            // Clears each tick in the adapter's present list and redraws the rows. It returns
            // early while the records are still loading.
            if (_managerAdapter == null)
                return;
            foreach (var item in _managerAdapter.ManagerDataList)
            {
                item.IsChecked = false;
            }
            _managerAdapter.NotifyDataSetChanged();
        }

        private void ActionCancelImageViewClick(object sender, System.EventArgs e)
        {
            // With the search handler attached, clearing the text fires it with empty input. That
            // re-enables Apply and hides this icon.
            FindManagerEditText.Text = string.Empty;
        }

        private void ActionApplyButtonClick(object sender, System.EventArgs e)
        {
            if (_managerDataList == null)
                return;
            List<string> empIdList = new List<string>();
            // Example: ticking EmpIds 7 and 19 gives "7,19". If nothing is ticked, a toast asks
            // for a manager and the dialog stays open. The remark is passed untrimmed.
            bool isanyChecked = _managerDataList.Any(x => x.IsChecked == true);
            if (isanyChecked)
            {
                foreach (var item in _managerDataList)
                {
                    if (item.IsChecked == true)
                    {
                        empIdList.Add(item.EmpId.ToString());
                    }
                }
                var stringEmpIdList = string.Join(",", empIdList);

                if (DialogButtonApplyClickListener != null)
                {
                    // Runs before Dismiss, while the dialog is still on screen.
                    DialogButtonApplyClickListener.OnTriggerButtonApplyClickListener(stringEmpIdList, EditTextRemark.Text);
                }
                Dismiss();
            }
            else
            {
                ToastWrapper.ShowToast(Activity, "Please select at least one manager.");
            }
        }

        private void ActionFindManagerEditTextAfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            string searchText = e.Editable.ToString();

            // A non-empty search dims and disables Apply, so picks are only sent once the search
            // is cleared. Clearing it restores the button and hides the cancel icon.
            if (searchText.Length == 0)
            {
                ApplyButton.Alpha = 1f;
                ApplyButton.Enabled = true;
                CancelImageView.Visibility = ViewStates.Gone;
            }
            else
            {
                ApplyButton.Alpha = 0.5f;
                ApplyButton.Enabled = false;
                CancelImageView.Visibility = ViewStates.Visible;
            }
            // Keeps managers whose first or last name contains the text, ignoring case: "an" keeps
            // Anna Lee and Dan Ford. Empty text keeps the whole list.
            _managerAdapter.FilterList(_managerDataList.Where(x => x.FirstName.ToLower().Contains(searchText.ToLower()) || x.LastName.ToLower().Contains(searchText.ToLower())).ToList());
        }
        #endregion ----------------- Action Events -----------------

        #region  ----------------- Adapter Listener  -----------------

        /// <summary>
        /// position refers to the adapter's ManagerDataList, which may be a filtered subset. The
        /// matching entry in the full list is therefore found by EmpId. Example: if the search
        /// shows only Dan (EmpId 40), position 0 sets the tick on the EmpId 40 record, and the loop
        /// breaks at the first match.
        /// </summary>
        public void OnCheckBoxClick(int position, bool isChecked)
        {
            foreach (var item in _managerDataList)
            {
                if (item.EmpId == _managerAdapter.ManagerDataList[position].EmpId)
                {
                    item.IsChecked = isChecked;
                    break;
                }
            }
            _managerAdapter.NotifyDataSetChanged();
        }
        #endregion  ----------------- Adapter Listener  -----------------

        #region  ----------------- Callback Listener -----------------

        /// <summary>
        /// The opener implements this. empIdList is the comma-separated EmpIds of the ticked
        /// managers, and remark is the text exactly as typed.
        /// </summary>
        public interface IDialogButtonApplyClickListener
        {
            void OnTriggerButtonApplyClickListener(string empIdList, string remark);
        }
        #endregion  ----------------- Callback Listener -----------------
    }
}
