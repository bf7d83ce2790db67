/*
 * Shows TeamAssessmentYear entries as rows of year labels, marking the label selected for the
 * entry flagged IsSelectedYear. Taps go from the holder, which is its own click listener, to the
 * static AdapterItemClicklListner with the row's adapter position.
 */
using System.Collections.Generic;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace Trigger.Droid
{
    public class TeamYearAdapter : RecyclerView.Adapter
    {
        private readonly List<TeamAssessmentYear> _teamAssessmentYearList;
        /// <summary>
        /// Static, so every TeamYearAdapter and holder share one listener, and each constructor
        /// replaces it.
        /// </summary>
        public static IAdapterItemClickListener AdapterItemClicklListner { get; set; }

        public TeamYearAdapter(List<TeamAssessmentYear> teamAssessmentYearList, IAdapterItemClickListener adapterItemClicklListner)
        {
            _teamAssessmentYearList = teamAssessmentYearList;
            AdapterItemClicklListner = adapterItemClicklListner;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View view = null;
            int layoutId = Resource.Layout.layout_teamYear_adapter;
            view = LayoutInflater.From(parent.Context).Inflate(layoutId, parent, false);
            var viewHolder = new TeamYearAdapterViewHolder(view);
            return viewHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var year = _teamAssessmentYearList[position];
            var viewHolder = holder as TeamYearAdapterViewHolder;

            if (year.IsSelectedYear)
            {
                viewHolder.YearNameTextView.Selected = true;
            }

            viewHolder.YearNameTextView.Text = year.AssessedYear;
        }

        /// <summary>
        /// With no GetItemViewType override, all rows share the default view type.
        /// </summary>
        public override int ItemCount
        {
            get { return _teamAssessmentYearList.Count; }
        }

        public class TeamYearAdapterViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
        {
            public TextView YearNameTextView { get; set; }

            public TeamYearAdapterViewHolder(View itemView) : base(itemView)
            {
                YearNameTextView = itemView.FindViewById<TextView>(Resource.Id.textView_teamYear_name);

                itemView.SetOnClickListener(this);
            }

            /// <summary>
            /// Does nothing without a listener; otherwise it passes AbsoluteAdapterPosition, which
            /// can be -1 while the holder is detached from its item.
            /// </summary>
            public void OnClick(View v)
            {
                if (AdapterItemClicklListner != null)
                {
                    AdapterItemClicklListner.OnItemClick(AbsoluteAdapterPosition);
                }
            }
        }

        public interface IAdapterItemClickListener
        {
            void OnItemClick(int position);
        }
    }
}
