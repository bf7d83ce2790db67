/*
 * Lists departments as rows with a name and a checkbox, and reports ticks through a static
 * IAdapterCheckBoxClickListener. FilterList replaces the whole backing list and redraws every row.
 * The holder listens on both the checkbox and the row. A click on the checkbox reports the state
 * the box has just toggled to. A click elsewhere on the row flips the box in code and then reports
 * the new state. Binding reads each Department's isChecked, so the displayed ticks follow the data
 * whenever rows are rebound.
 */
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace Trigger.Droid
{
    public class DepartmentAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Static: each new adapter replaces it for every holder, including holders created by
        /// other adapter instances.
        /// </summary>
        public static IAdapterCheckBoxClickListener mAdapterCheckBoxClickListener { get; set; }
        /// <summary>
        /// Replaced wholesale by FilterList; binding and ItemCount always read the current
        /// reference.
        /// </summary>
        public List<Department> mDepartmentDataList { get; set; }

        public DepartmentAdapter(List<Department> departmentDataList,
            IAdapterCheckBoxClickListener adapterCheckBoxClickListener)
        {
            mDepartmentDataList = departmentDataList;
            mAdapterCheckBoxClickListener = adapterCheckBoxClickListener;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = null;
            var id = Resource.Layout.spinnerdepartment_adapter;
            itemView = LayoutInflater.From(parent.Context).Inflate(id, parent, false);
            var vh = new AdapterDepartmentViewHolder(itemView);
            return vh;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var department = mDepartmentDataList[position];
            var departmentSpinnerHolder = holder as AdapterDepartmentViewHolder;
            departmentSpinnerHolder.mTextViewDepartmentName.Text = department.department;
            // Binding only reads isChecked. Clicks do not write it here, so the tick survives a
            // rebind only if the listener updates the data.
            departmentSpinnerHolder.mCheckBoxDepartment.Checked = department.isChecked;
        }

        public override int ItemCount => mDepartmentDataList.Count;

        /// <summary>
        /// Swaps in a new list, for example a filtered subset, and NotifyDataSetChanged rebinds
        /// every visible row against it.
        /// </summary>
        public void FilterList(List<Department> departmentDataList)
        {
            mDepartmentDataList = departmentDataList;
            NotifyDataSetChanged();
        }

        public class AdapterDepartmentViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
        {
            public TextView mTextViewDepartmentName { get; set; }
            public CheckBox mCheckBoxDepartment { get; set; }

            public AdapterDepartmentViewHolder(View itemView) : base(itemView)
            {
                mTextViewDepartmentName = itemView.FindViewById<TextView>(Resource.Id.textViewDepartmentName);
                mCheckBoxDepartment = itemView.FindViewById<CheckBox>(Resource.Id.checkBoxDepartment);
                mCheckBoxDepartment.SetOnClickListener(this);
                itemView.SetOnClickListener(this);
            }

            /// <summary>
            /// One handler serves both the checkbox and the row, told apart by the clicked view's
            /// id.
            /// </summary>
            public void OnClick(View v)
            {
                // By the time this runs, the checkbox has already toggled itself, so Checked is
                // the new state and is passed on as it is.
                if (v.Id == Resource.Id.checkBoxDepartment)
                {
                    if (mCheckBoxDepartment.Checked)
                        mAdapterCheckBoxClickListener.OnCheckBoxClick(AbsoluteAdapterPosition, true);
                    else mAdapterCheckBoxClickListener.OnCheckBoxClick(AbsoluteAdapterPosition, false);
                }
                else
                {
                    // A tap elsewhere on the row does not touch the checkbox, so the code flips it
                    // and reports the resulting state.
                    if (mCheckBoxDepartment.Checked)
                    {
                        mCheckBoxDepartment.Checked = false;
                        mAdapterCheckBoxClickListener.OnCheckBoxClick(AbsoluteAdapterPosition, false);
                    }
                    else
                    {
                        mCheckBoxDepartment.Checked = true;
                        mAdapterCheckBoxClickListener.OnCheckBoxClick(AdapterPosition, true);
                    }
                }
            }
        }

        /// <summary>
        /// Receives the row position and the checkbox state after the click.
        /// </summary>
        public interface IAdapterCheckBoxClickListener
        {
            void OnCheckBoxClick(int position, bool isChecked);
        }
    }
}
