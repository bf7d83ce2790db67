/*
 * Shows a list of work locations where each row's selected state mirrors its model's IsSelected
 * flag, and forwards row taps, as adapter positions, to a listener in a static property. The
 * adapter never changes IsSelected itself, so a new selection shows only after the models are
 * updated and the rows are bound again.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using System.Collections.Generic;

namespace Trigger.Droid
{
    public class WorkLocationAdapter : RecyclerView.Adapter
    {
        public List<WorkLocationModel> WorkLocationList { get; set; }
        /// <summary>
        /// Static so the nested holder can call it without an adapter reference; each new adapter
        /// replaces it for all instances.
        /// </summary>
        public static IAdapterItemClickListener mAdapterItemClicklListner { get; set; }
        public WorkLocationAdapter(List<WorkLocationModel> workLocation, IAdapterItemClickListener adapterItemClicklListner)
        {
            WorkLocationList = workLocation;
            mAdapterItemClicklListner = adapterItemClicklListner;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = null;
            var id = Resource.Layout.item_work_location;
            itemView = LayoutInflater.From(parent.Context)
                   .Inflate(id, parent, false);

            AdapterWorkLocationViewHolder vh = new AdapterWorkLocationViewHolder(itemView);
            return vh;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            WorkLocationModel workLocation = WorkLocationList[position];
            var customHolder = holder as WorkLocationAdapter.AdapterWorkLocationViewHolder;
            customHolder.TextViewWorkLocation.Text = workLocation.WorkLocation;
            // Selected is set in both cases because holders are recycled; without the false branch
            // a reused row would keep an earlier row's selection.
            if (workLocation.IsSelected)
            {
                customHolder.ItemView.Selected = true;
            }
            else
            {
                customHolder.ItemView.Selected = false;
            }

        }

        public override int ItemCount
        {
            get { return WorkLocationList.Count; }
        }

        public class AdapterWorkLocationViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
        {

            public TextView TextViewWorkLocation { get; set; }
            public AdapterWorkLocationViewHolder(View itemView) : base(itemView)
            {
                // Locate and cache view references:
                TextViewWorkLocation = itemView.FindViewById<TextView>(Resource.Id.tvLocation);
                // The holder itself is the row's click listener, so the whole row is tappable; the
                // position is read at tap time and can be -1 when the holder has no current
                // position.
                itemView.SetOnClickListener(this);
            }

            public void OnClick(View v)
            {
                if (mAdapterItemClicklListner != null)
                {
                    mAdapterItemClicklListner.OnItemClick(AbsoluteAdapterPosition);
                }
            }
        }
        public interface IAdapterItemClickListener
        {
            void OnItemClick(int position);
        }
    }
}
