/*
 * Lets the user tick one or more managers from the stored ManagerData records, search them by name
 * and add a remark, then reports the choice to the listener given to the constructor. OnCreateView
 * binds the views and starts SetAdapter, which loads and sorts the records and builds a
 * ManagerAdapter. Only after that does SetAdapter hook up the search box. Checkbox changes come
 * back through OnCheckBoxClick and are copied onto _managerDataList by EmpId. Apply later scans
 * that list and sends the checked EmpIds as one comma-separated string, together with the remark
 * text, then closes the dialog.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.Button;
using Java.Lang;
using System;
using System.Collections.Generic;
using System.Linq;
using PCLStorage;

namespace Trigger.Droid
{
    /// <summary>
    /// As ManagerAdapter.IAdapterCheckBoxClickListener, the dialog receives each checkbox change
    /// from the adapter through OnCheckBoxClick.
    /// </summary>
    public class SelectSparkManagerFragmentDialog : AndroidX.Fragment.App.DialogFragment, ManagerAdapter.IAdapterCheckBoxClickListener
    {
        #region ---------------- Properties ----------------
        /// <summary>
        /// Gets the selection on Apply. When it is null, Apply still closes the dialog, but the
        /// selection goes nowhere.
        /// </summary>
        public IDialogButtonApplyClickListener DialogButtonApplyClickListener { get; set; }
        #endregion ---------------- Properties ----------------

        #region ---------------- Constructor ----------------
        public SelectSparkManagerFragmentDialog(IDialogButtonApplyClickListener dialogButtonApplyClickListener)
        {
            DialogButtonApplyClickListener = dialogButtonApplyClickListener;
        }
        #endregion ---------------- Constructor ----------------

        #region   ---------------- Declaration ----------------

        View RootView;
        EditText FindManagerEditText;
        ImageView CancelImageView;
        TextView SelectAllTextView;
        TextView DeselectAllTextView;
        RecyclerView ManagerRecyclerView;
        MaterialButton ApplyButton;
        EditText EditTextRemark;

        /// <summary>
        /// The full manager list, sorted by first name. Searches filter from it, and Apply reads
        /// checked state from it rather than from the adapter.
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
            // SetAdapter is async void and runs after OnCreateView returns, so until the records
            // load _managerAdapter is null and the select-all, deselect-all and apply handlers
            // do nothing if tapped.
            _managerDataList = await App.Database.GetAllRecord<ManagerData>();
            // Sorted ascending by FirstName with the default comparer, so Dan, Anna, Carl become
            // Anna, Carl, Dan.
            _managerDataList = _managerDataList.OrderBy(o => o.FirstName).ToList();

            _managerAdapter = new ManagerAdapter(_managerDataList, this);

            ManagerRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            ManagerRecyclerView.SetItemAnimator(new DefaultItemAnimator());
            ManagerRecyclerView.SetAdapter(_managerAdapter);

            // Attached only here, once _managerAdapter exists, because the search handler calls
            // FilterList on it without a null check.
            FindManagerEditText.AfterTextChanged += ActionFindManagerEditTextAfterTextChanged;
        }

        #region ---------------- Methods ----------------

        private void UIReference()
        {
            ManagerRecyclerView = RootView.FindViewById<RecyclerView>(Resource.Id.recyclerview_dialog_select_manager);
            FindManagerEditText = RootView.FindViewById<EditText>(Resource.Id.edittext_dialog_select_manager);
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
            // A remark that starts with a space is wiped whole. The empty text then fails this
            // test, so the handler does not loop.
            if (EditTextRemark.Text.ToString().StartsWith(" "))
            {
                EditTextRemark.Text = string.Empty;
            }
        }

        private void ActionSelectAllTextViewClick(object sender, System.EventArgs e)
        {
            // Ticks every item in the adapter's current list and redraws the rows.
            if (_managerAdapter == null) return;
            foreach (var item in _managerAdapter.ManagerDataList)
            {
                item.IsChecked = true;
            }
            _managerAdapter.NotifyDataSetChanged();
        }

        private void ActionDeselectAllTextViewClick(object sender, System.EventArgs e)
        {
            // Clears every tick in the adapter's current list and redraws the rows. Like
            // select-all, it does nothing before the records load.
            if (_managerAdapter == null) return;
            foreach (var item in _managerAdapter.ManagerDataList)
            {
                item.IsChecked = false;
            }
            _managerAdapter.NotifyDataSetChanged();
        }

        private void ActionCancelImageViewClick(object sender, System.EventArgs e)
        {
            // Once the search handler is attached, emptying the text fires it with an empty
            // string. That restores the Apply button and hides this icon again.
            FindManagerEditText.Text = string.Empty;
        }

        private void ActionApplyButtonClick(object sender, System.EventArgs e)
        {
            if (_managerDataList == null) return;
            List<string> empIdList = new List<string>();
            // Example: with EmpIds 12 and 40 ticked, the join gives "12,40". With nothing ticked,
            // a toast asks for a choice and the dialog stays open. The remark is passed exactly as
            // typed, untrimmed.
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
                    // The listener is called before Dismiss, while the dialog is still shown.
                    DialogButtonApplyClickListener.OnSparkButtonApplyClickListener(stringEmpIdList, EditTextRemark.Text);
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

            // While any search text is present, Apply is dimmed and disabled, so a selection can
            // only be sent with the search cleared. Emptying the box turns it back on.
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
            // A case-insensitive substring match on first or last name: "an" keeps Anna Lee and
            // Dan Ford. Empty text keeps every manager.
            _managerAdapter.FilterList(_managerDataList.Where(x => x.FirstName.ToLower().Contains(searchText.ToLower()) || x.LastName.ToLower().Contains(searchText.ToLower())).ToList());
        }
        #endregion ----------------- Action Events -----------------

        #region  ----------------- Adapter Listener -----------------

        /// <summary>
        /// position indexes the adapter's ManagerDataList, which can differ from _managerDataList
        /// during a search. The record is therefore matched by EmpId, not by index. Example: if the
        /// search shows only Dan (EmpId 40), position 0 updates the EmpId 40 entry in the full
        /// list, and the loop stops at the first match.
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

        #endregion  ----------------- Adapter Listener -----------------
        #region  ----------------- Callback Listener -----------------

        /// <summary>
        /// Implemented by whoever opens the dialog. empIdList holds the comma-separated EmpIds of
        /// the ticked managers, and remarks holds the raw remark text.
        /// </summary>
        public interface IDialogButtonApplyClickListener
        {
            void OnSparkButtonApplyClickListener(string empIdList, string remarks);
        }
        #endregion  ----------------- Callback Listener -----------------
    }
}
