/*
 * Shows a list of filter elements as checkbox rows in a RecyclerView and passes each row tap back
 * to a listener. OnCreateViewHolder inflates the card_checkbox row, OnBindViewHolder copies the
 * element's Name and IsSelected into the box, and the nested view holder forwards clicks with the
 * row position and the box's current checked state. The adapter keeps the caller's own list, so
 * the listener can change items in it and ask for a rebind.
 */
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace Trigger.Droid
{
    public class DimensionsElementAdapter : RecyclerView.Adapter
    {
        public interface IAdapterCheckBoxClickListener
        {
            void OnCheckBoxClick(int position, bool isChecked);
        }

        /// <summary>
        /// Static so the nested view holder can reach it; each newly constructed adapter replaces
        /// it for every holder.
        /// </summary>
        public static IAdapterCheckBoxClickListener AdapterCheckBoxClickListener { get; set; }

        public List<GroupSparkFilterData> GroupSparkFilterDataList { get; set; }

        public DimensionsElementAdapter(List<GroupSparkFilterData> groupSparkFilterDataList, IAdapterCheckBoxClickListener adapterCheckBoxClickListener)
        {
            // Initialization
            GroupSparkFilterDataList = groupSparkFilterDataList;
            AdapterCheckBoxClickListener = adapterCheckBoxClickListener;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.card_checkbox, parent, false);

            DimensionsElementViewHolder dimensionsElementViewHolder = new DimensionsElementViewHolder(itemView);
            return dimensionsElementViewHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            GroupSparkFilterData groupSparkFilterData = GroupSparkFilterDataList[position];

            if (holder is DimensionsElementViewHolder dimensionsElementViewHolder)
            {
                dimensionsElementViewHolder.ElementCheckBox.Text = groupSparkFilterData.Name;
                // Set on every bind so a recycled row never keeps the checked state of the element
                // it showed before.
                dimensionsElementViewHolder.ElementCheckBox.Checked = groupSparkFilterData.IsSelected;
            }
        }

        public override int ItemCount => GroupSparkFilterDataList.Count;

        public class DimensionsElementViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
        {
            public CheckBox ElementCheckBox { get; set; }

            public DimensionsElementViewHolder(View itemView) : base(itemView)
            {
                ElementCheckBox = itemView.FindViewById<CheckBox>(Resource.Id.checkbox);

                ElementCheckBox.SetOnClickListener(this);
                // Both the box and the whole row report taps, so a tap anywhere on the row reaches
                // OnClick.
                itemView.SetOnClickListener(this);
            }

            public void OnClick(View v)
            {
                AdapterCheckBoxClickListener.OnCheckBoxClick(AbsoluteAdapterPosition, ElementCheckBox.Checked);
            }
        }
    }
}
