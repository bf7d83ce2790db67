/*
 * Lists assessment years as rows and marks the one whose IsSelectedYear is true by setting its
 * text view's Selected state. A row tap only reports its adapter position to a static listener.
 * The adapter changes no IsSelectedYear flag, so moving the highlight needs the list updated and
 * the rows rebound.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Interop;
using System.Collections.Generic;

namespace Trigger.Droid
{
    public class YearAdapter : AndroidX.RecyclerView.Widget.RecyclerView.Adapter
    {
        /// <summary>
        /// Holds the caller's list rather than a copy, so changes made to it show up after a notify
        /// call.
        /// </summary>
        private readonly List<AssessmentYear> mAssessmentYearList;
        public YearAdapter(List<AssessmentYear> assessmentYearList, IAdapterItemClickListener adapterItemClicklListner)
        {
            mAssessmentYearList = assessmentYearList;
            mAdapterItemClicklListner = adapterItemClicklListner;
        }
        /// <summary>
        /// Static, so every instance and holder shares it, and each constructor call overwrites it.
        /// </summary>
        public static IAdapterItemClickListener mAdapterItemClicklListner { get; set; }

        public override AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = null;
            var id = Resource.Layout.layout_year_item;
            itemView = LayoutInflater.From(parent.Context).Inflate(id, parent, false);
            AdapterYearViewHolder viewHolder = new AdapterYearViewHolder(itemView);
            return viewHolder;
        }

        public override void OnBindViewHolder(AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder holder, int position)
        {
            var item = mAssessmentYearList[position];
            var viewHolder = holder as AdapterYearViewHolder;
            // Selected is set on every bind, so a recycled row only shows the highlight for the
            // selected year.
            if(item.IsSelectedYear)
            {
                viewHolder.mTextViewYearName.Selected = true;
            }
            else
            {
                viewHolder.mTextViewYearName.Selected = false;
            }
            // The label is the AssessedYear string as given, with no formatting.
            viewHolder.mTextViewYearName.Text = item.AssessedYear;
        }

        public override int ItemCount
        {
            get => mAssessmentYearList.Count;
        }

        public class AdapterYearViewHolder : AndroidX.RecyclerView.Widget.RecyclerView.ViewHolder, View.IOnClickListener
        {
            public TextView mTextViewYearName { get; set; }
            public AdapterYearViewHolder(View itemView) : base(itemView)
            {
                mTextViewYearName = itemView.FindViewById<TextView>(Resource.Id.year_textView);
                itemView.SetOnClickListener(this);
            }

            public void OnClick(View v)
            {
                  // A tap with no listener set does nothing.
                  if(mAdapterItemClicklListner != null)
                mAdapterItemClicklListner.OnItemClick(base.AbsoluteAdapterPosition);
            }
        }

        public interface IAdapterItemClickListener
        {
            void OnItemClick(int position);
        }
    }
}
