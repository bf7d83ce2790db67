/*
 * Lists ManagerData entries as rows with a full name and a checkbox, and reports each checkbox
 * change to a static listener with the row's adapter position and new state. Bind reads IsChecked
 * from the item, so the listener must store the change in the data for it to survive a rebind.
 * FilterList swaps in another list and redraws every row.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Newtonsoft.Json;

namespace Trigger.Droid
{
    public class ManagerAdapter : RecyclerView.Adapter
    {
        #region Properties
        /// <summary>
        /// Static, so all instances and holders share it, and the most recently constructed
        /// adapter's listener is the one called.
        /// </summary>
        public static IAdapterCheckBoxClickListener AdapterCheckBoxClickListener { get; set; }
        public List<ManagerData> ManagerDataList { get; set; }  
        #endregion
        public ManagerAdapter(List<ManagerData> managerDataList , IAdapterCheckBoxClickListener adapterCheckBoxClickListener)
        {
            ManagerDataList = managerDataList;
            AdapterCheckBoxClickListener = adapterCheckBoxClickListener;
        }
        public class AdapterDepartmentViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
        {
            public CheckBox ManagerCheckBox { get; set; }
            public TextView ManagerNameTextView { get; set; }
            public AdapterDepartmentViewHolder(View itemView) : base(itemView)
            {
                ManagerCheckBox = itemView.FindViewById<CheckBox>(Resource.Id.manager_checkBox);
                // The checkbox gets its own click listener so OnClick can tell a direct tick from
                // a tap on the rest of the row.
                ManagerCheckBox.SetOnClickListener(this);
                ManagerNameTextView = itemView.FindViewById<TextView>(Resource.Id.manager_textView);
                itemView.SetOnClickListener(this);
            }

            public void OnClick(View v)
            {
                // A CheckBox toggles itself before its click listener runs, so Checked already
                // holds the new value here.
                if (v.Id == Resource.Id.manager_checkBox)
                {
                    AdapterCheckBoxClickListener.OnCheckBoxClick(base.AbsoluteAdapterPosition, ManagerCheckBox.Checked);
                }
                else
                {
                    // A row tap flips the checkbox by hand and reports the result; an unchecked
                    // row becomes checked and true is sent.
                    if (ManagerCheckBox.Checked)
                    {
                        ManagerCheckBox.Checked = false;
                        AdapterCheckBoxClickListener.OnCheckBoxClick(base.AbsoluteAdapterPosition, false);
                    }
                    else
                    {
                        ManagerCheckBox.Checked = true;
                        AdapterCheckBoxClickListener.OnCheckBoxClick(base.AbsoluteAdapterPosition, true);
                    }
                }
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var id = Resource.Layout.layout_anual_report_leader_item;
            var itemView = LayoutInflater.From(parent.Context).Inflate(id, parent, false);
            AdapterDepartmentViewHolder viewHolder = new AdapterDepartmentViewHolder(itemView);
            return viewHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var item = ManagerDataList[position];
            var viewHolder = holder as AdapterDepartmentViewHolder;
            // The full name is FirstName, a space, then LastName.
            viewHolder.ManagerNameTextView.Text = item.FirstName + " " + item.LastName;
            viewHolder.ManagerCheckBox.Checked = item.IsChecked;
        }

        public override int ItemCount
        {
            get => ManagerDataList.Count;
        }

        public interface IAdapterCheckBoxClickListener
        {
            void OnCheckBoxClick(int position, bool isChecked);
        }

        /// <summary>
        /// Stores the given list itself rather than a copy, so positions reported after this call
        /// index into the new list.
        /// </summary>
        public void FilterList(List<ManagerData> managerDataList)
        {
            ManagerDataList = managerDataList;
            NotifyDataSetChanged();
        }
    }
}
