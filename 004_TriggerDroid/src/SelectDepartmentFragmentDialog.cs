/*
 * Lets the user tick departments from a locally stored list, sorted by name and narrowed by a
 * search box. On apply, it saves every row's checked state and reports the checked ids. SetAdapter
 * loads mDepartmentDataList and attaches the search handler. Because the adapter may show a
 * filtered subset, OnCheckBoxClick maps adapter positions back to the full list by id. Apply works
 * only with the search box empty, since the search handler disables it while text is present.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.Button;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Trigger.Droid
{
    public class SelectDepartmentFragmentDialog : AndroidX.Fragment.App.DialogFragment, DepartmentAdapter.IAdapterCheckBoxClickListener
    {
        private View mView;
        private RecyclerView mRecyclerViewDepartment;
        /// <summary>
        /// The full, name-sorted department list. Check states live on these objects, and apply
        /// reads them from here.
        /// </summary>
        private List<Department> mDepartmentDataList;
        private DepartmentAdapter mAdapterDepartment;
        private EditText mEditTextFindDepartment;
        private TextView mTextViewSelectAll;
        private TextView mTextViewDeselectAll;
        private MaterialButton mButtonApply;
        private ImageView mImageViewCancel;
        /// <summary>
        /// Receives the joined ids and the count; it is null-checked on use.
        /// </summary>
        public IDialogButtonApplyClickListener mDialogButtonApplyClickListener { get; set; }

        public interface IDialogButtonApplyClickListener
        {
            void OnButtonApplyClickListener(string departmentIds,
                                            int departmentCount);
        }

        public SelectDepartmentFragmentDialog()
        {
        }

        public SelectDepartmentFragmentDialog(IDialogButtonApplyClickListener dialogButtonApplyClickListener)
        {
            mDialogButtonApplyClickListener = dialogButtonApplyClickListener;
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
            // Touching outside cancels this dialog, so it can close without reporting anything.
            dialog.SetCanceledOnTouchOutside(true);
            return dialog;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            mView = inflater.Inflate(Resource.Layout.fragment_select_department, container, false);
            UIReference();
            UIClickEvents();
            SetAdapter();
            return mView;
        }

        public override void OnResume()
        {
            base.OnResume();
            var width = (int)(this.Resources.DisplayMetrics.WidthPixels * 0.9);
            var height = (int)(this.Resources.DisplayMetrics.HeightPixels * 0.9);
            this.Dialog.Window.SetLayout(width, height);
        }
        #endregion

        #region UI Click Events
        private void UIClickEvents()
        {
            // For example, with departments 3 and 8 checked out of five, the listener gets "3,8"
            // and 2. Every row is written back, so unticked rows are saved as unticked too.
            mButtonApply.Click += async (sender, e) =>
            {
                List<string> mDepartmentIdList = new List<string>();
                var departmentCount = 0;
                if (mDepartmentDataList.Any(x => x.isChecked))
                {
                    for (int i = 0; i < mDepartmentDataList.Count; i++)
                    {
                        if (mDepartmentDataList[i].isChecked)
                        {
                            departmentCount++;
                            mDepartmentIdList.Add(mDepartmentDataList[i].mstDepartmentId.ToString());
                        }
                        // Each update is awaited in turn, so the listener fires only after all
                        // rows are stored.
                        await App.Database.UpdateAsync(mDepartmentDataList[i]);
                    }

                    var departmentIds = string.Join(",", mDepartmentIdList);
                    this.mDialogButtonApplyClickListener?.OnButtonApplyClickListener(departmentIds, departmentCount);
                    Dismiss();
                }
                else
                {
                    // With nothing checked, no rows are saved and the dialog stays open.
                    ToastWrapper.ShowToast(Activity, "Please select at least one department");
                }
            };

            mTextViewSelectAll.Click += (sender, e) =>
            {
                // This works on whatever list the adapter currently holds rather than on
                // mDepartmentDataList.
                foreach (var item in mAdapterDepartment.mDepartmentDataList)
                {
                    item.isChecked = true;
                }
                mAdapterDepartment.NotifyDataSetChanged();
            };

            mTextViewDeselectAll.Click += (sender, e) =>
            {
                foreach (var item in mAdapterDepartment.mDepartmentDataList)
                {
                    item.isChecked = false;
                }
                mAdapterDepartment.NotifyDataSetChanged();
            };

            mImageViewCancel.Click += (sender, e) =>
            {
                // Clearing the text raises AfterTextChanged with an empty string. That handler
                // then restores the full list, re-enables apply and hides this icon.
                mEditTextFindDepartment.Text = string.Empty;
            };
        }
        #endregion

        #region Set Adapter
        private async Task SetAdapter()
        {
            mDepartmentDataList = await App.Database.GetAllRecord<Department>();
            mDepartmentDataList = mDepartmentDataList.OrderBy(o => o.department).ToList();
            mAdapterDepartment = new DepartmentAdapter(mDepartmentDataList, this);
            mRecyclerViewDepartment.SetLayoutManager(new LinearLayoutManager(Activity));
            mRecyclerViewDepartment.SetItemAnimator(new DefaultItemAnimator());
            mRecyclerViewDepartment.SetAdapter(mAdapterDepartment);
            // The search handler is attached only after the list is loaded, so filtering never
            // reads an unset list.
            mEditTextFindDepartment.AfterTextChanged += MEditTextFindDepartment_AfterTextChanged;
        }
        #endregion

        #region UI Reference 
        private void UIReference()
        {
            mRecyclerViewDepartment = mView.FindViewById<RecyclerView>(Resource.Id.recyclerViewDepartment);
            mEditTextFindDepartment = mView.FindViewById<EditText>(Resource.Id.editTextFindDepartment);
            mTextViewSelectAll = mView.FindViewById<TextView>(Resource.Id.textViewSelectAll);
            mTextViewDeselectAll = mView.FindViewById<TextView>(Resource.Id.textViewDeselectAll);
            mButtonApply = mView.FindViewById<MaterialButton>(Resource.Id.buttonApply);
            mImageViewCancel = mView.FindViewById<ImageView>(Resource.Id.imageViewCancel);
        }
        #endregion

        #region UIEventHandler
        private void MEditTextFindDepartment_AfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            // While any search text is present, apply is dimmed to half opacity and disabled.
            if (e.Editable.ToString().Length == 0)
            {
                mButtonApply.Alpha = 1.0f;
                mButtonApply.Enabled = true;
                mImageViewCancel.Visibility = ViewStates.Gone;
            }
            else
            {
                mButtonApply.Alpha = 0.5f;
                mButtonApply.Enabled = false;
                mImageViewCancel.Visibility = ViewStates.Visible;
            }

            // This is a case-insensitive substring match. Empty text matches every name and gives
            // back the full list.
            var filteredDepartments = mDepartmentDataList.Where(x => x.department.ToLower()
                                                                    .Contains(e.Editable.ToString().ToLower())).ToList();
            mAdapterDepartment.FilterList(filteredDepartments);
        }
        #endregion

        #region AdapterDepartment
        /// <summary>
        /// Sets the checked state of the department clicked in the adapter list.
        /// </summary>
        public void OnCheckBoxClick(int position, bool isChecked)
        {
            // position indexes the adapter's list, which may be filtered, so the matching
            // full-list item is found by mstDepartmentId. For example, a search showing only the
            // department with id 12 at position 0 updates the full-list row with id 12.
            foreach (var item in mDepartmentDataList)
            {
                if (item.mstDepartmentId == mAdapterDepartment.mDepartmentDataList[position].mstDepartmentId)
                {
                    item.isChecked = isChecked;
                    break;
                }
            }
            mAdapterDepartment.NotifyDataSetChanged();
        }
        #endregion
    }
}
