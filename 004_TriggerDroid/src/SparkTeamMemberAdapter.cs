/*
 * Binds a list of SparkTeamMember records to RecyclerView rows that show the member's full name
 * and a checkbox, and reports taps through a listener instead of changing the records itself. Each
 * row's view holder handles clicks on both the checkbox and the whole row, and FilterList swaps in
 * a new list and redraws.
 */
using static Android.Views.View;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using System.Collections.Generic;

namespace Trigger.Droid
{
    public class SparkTeamMemberAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Static, so each new adapter replaces the listener for the rows of every adapter; the
        /// nested view holder reads it without holding a reference to its adapter.
        /// </summary>
        public static IAdapterCheckBoxClickListener AdapterCheckBoxClickListener
        {
            get; set;
        }
        public List<SparkTeamMember> SparkTeamMemberData { get; set; }

        public SparkTeamMemberAdapter(List<SparkTeamMember> sparkTeamMemberData, IAdapterCheckBoxClickListener adapterCheckBoxClickListener)
        {
            SparkTeamMemberData = sparkTeamMemberData;
            AdapterCheckBoxClickListener = adapterCheckBoxClickListener;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var resource = Resource.Layout.managers;
            var itemView = LayoutInflater.From(parent.Context).Inflate(resource, parent, false);
            var vh = new AdapterDepartmentViewHolder(itemView);
            return vh;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var obj = SparkTeamMemberData[position];
            var adapterViewHolder = holder as AdapterDepartmentViewHolder;
            adapterViewHolder.ManagerNameTextView.Text = obj.FirstName + " " + obj.LastName;
            // Checkbox state comes only from IsChecked, so a tap whose new state the listener does
            // not store is undone the next time the row is bound.
            adapterViewHolder.ManagerCheckBox.Checked = obj.IsChecked;
        }

        public override int ItemCount => SparkTeamMemberData.Count;

        public void FilterList(List<SparkTeamMember> sparkTeamMemberData)
        {
            SparkTeamMemberData = sparkTeamMemberData;
            NotifyDataSetChanged();
        }

        public class AdapterDepartmentViewHolder : RecyclerView.ViewHolder, IOnClickListener
        {
            public CheckBox ManagerCheckBox { get; set; }
            public TextView ManagerNameTextView { get; set; }

            public AdapterDepartmentViewHolder(View itemView) : base(itemView)
            {
                ManagerCheckBox = itemView.FindViewById<CheckBox>(Resource.Id.chkManager);
                ManagerCheckBox.SetOnClickListener(this);
                ManagerNameTextView = itemView.FindViewById<TextView>(Resource.Id.txtManagerName);
                itemView.SetOnClickListener(this);

            }

            public void OnClick(View v)
            {
                // A checkbox tap has already toggled the box, so its new state is reported as is,
                // with the row's position in this adapter's current list.
                if (v.Id == Resource.Id.chkManager)
                {
                    AdapterCheckBoxClickListener.OnCheckBoxClick(AbsoluteAdapterPosition, ManagerCheckBox.Checked);
                }
                else
                {
                    // A tap elsewhere on the row toggles the box by hand and reports the new
                    // state, so both kinds of tap behave alike.
                    if (ManagerCheckBox.Checked)
                    {
                        ManagerCheckBox.Checked = false;
                        AdapterCheckBoxClickListener.OnCheckBoxClick(AbsoluteAdapterPosition, false);
                    }
                    else
                    {
                        ManagerCheckBox.Checked = true;
                        AdapterCheckBoxClickListener.OnCheckBoxClick(AbsoluteAdapterPosition, true);
                    }
                }
            }
        }

        public interface IAdapterCheckBoxClickListener
        {
            void OnCheckBoxClick(int position, bool isChecked);
        }
    }
}
