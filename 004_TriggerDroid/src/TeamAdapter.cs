/*
 * Shows TeamData entries as rows of team names, marking the name selected for entries flagged
 * IsSelected. Taps go from the holder, which is registered as its item view's click listener, to
 * the static AdapterItemClicklListner with the row's adapter position.
 */
using System.Collections.Generic;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace Trigger.Droid
{
    public class TeamAdapter : RecyclerView.Adapter
    {
        private readonly List<TeamData> _teamDataList;
        /// <summary>
        /// Static, so every TeamAdapter and holder share one listener, and each constructor
        /// overwrites it.
        /// </summary>
        public static IAdapterItemClickListener AdapterItemClicklListner { get; set; }

        public TeamAdapter(List<TeamData> teamDataList, IAdapterItemClickListener adapterItemClicklListner)
        {
            _teamDataList = teamDataList;
            AdapterItemClicklListner = adapterItemClicklListner;
        }

        /// <summary>
        /// viewType is ignored, and every row inflates layout_team_adapter.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View view = null;
            int layoutId = Resource.Layout.layout_team_adapter;
            view = LayoutInflater.From(parent.Context).Inflate(layoutId, parent, false);
            var viewHolder = new TeamYearAdapterViewHolder(view);
            return viewHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var team = _teamDataList[position];
            var viewHolder = holder as TeamYearAdapterViewHolder;

            if (team.IsSelected)
            {
                viewHolder.TeamNameTextView.Selected = true;
            }

            viewHolder.TeamNameTextView.Text = team.Team;
        }

        public override int ItemCount
        {
            get { return _teamDataList.Count; }
        }

        public override long GetItemId(int position)
        {
            // Ids are positions, and each position reports its own view type number.
            return position;
        }

        public override int GetItemViewType(int position)
        {
            return position;
        }

        public class TeamYearAdapterViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
        {
            public TextView TeamNameTextView { get; set; }
            public TeamYearAdapterViewHolder(View itemView) : base(itemView)
            {
                TeamNameTextView = itemView.FindViewById<TextView>(Resource.Id.textView_team_name);
                itemView.SetOnClickListener(this);
            }

            /// <summary>
            /// Does nothing without a listener; otherwise it passes AbsoluteAdapterPosition, which
            /// is -1 when the holder no longer maps to an item.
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
