/*
 * Shows team members as checkbox rows in a RecyclerView and forwards each tap to a listener with
 * the row's position and the box's checked state. OnBindViewHolder shows first and last name
 * joined by a space together with the member's IsChecked. FilterList swaps in another list and
 * rebinds, so positions reported by taps refer to whichever list is current.
 */
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace Trigger.Droid
{
    public class TeamMembersAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Static so the nested view holder can reach it; each newly constructed adapter replaces
        /// it for every holder.
        /// </summary>
        public static ITeamMemberCheckBoxClickListener TeamMemberCheckBoxClickListener { get; set; }

        public List<SparkTeamMember> SparkTeamMemberList { get; set; }

        public TeamMembersAdapter(List<SparkTeamMember> sparkTeamMemberList, ITeamMemberCheckBoxClickListener teamMemberCheckBoxClickListener)
        {
            // Initialization
            SparkTeamMemberList = sparkTeamMemberList;
            TeamMemberCheckBoxClickListener = teamMemberCheckBoxClickListener;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.card_checkbox, parent, false);

            DimensionsElementViewHolder dimensionsElementViewHolder = new DimensionsElementViewHolder(itemView);
            return dimensionsElementViewHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            SparkTeamMember sparkTeamMember = SparkTeamMemberList[position];

            if (holder is DimensionsElementViewHolder dimensionsElementViewHolder)
            {
                dimensionsElementViewHolder.ElementCheckBox.Text = string.Join(" ", sparkTeamMember.FirstName, sparkTeamMember.LastName);
                // Set on every bind so a recycled row shows the current member's state rather than
                // the previous one's.
                dimensionsElementViewHolder.ElementCheckBox.Checked = sparkTeamMember.IsChecked;
            }
        }

        public override int ItemCount => SparkTeamMemberList.Count;

        public class DimensionsElementViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
        {
            public CheckBox ElementCheckBox { get; set; }

            public DimensionsElementViewHolder(View itemView) : base(itemView)
            {
                ElementCheckBox = itemView.FindViewById<CheckBox>(Resource.Id.checkbox);

                ElementCheckBox.SetOnClickListener(this);
                // Taps on the box or anywhere on the row both reach OnClick.
                itemView.SetOnClickListener(this);
            }

            public void OnClick(View v)
            {
                TeamMemberCheckBoxClickListener.OnTeamMemberCheckBoxClick(AbsoluteAdapterPosition, ElementCheckBox.Checked);
            }
        }

        /// <summary>
        /// Replaces the list reference without copying; the dialog passes a subset of its own
        /// member objects, so IsChecked changes stay shared with its full list.
        /// </summary>
        public void FilterList(List<SparkTeamMember> sparkTeamMemberList)
        {
            SparkTeamMemberList = sparkTeamMemberList;
            NotifyDataSetChanged();
        }
    }
}
