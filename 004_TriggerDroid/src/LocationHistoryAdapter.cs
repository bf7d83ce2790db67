/*
 * Shows a member's history as rows of a formatted work date and a work location, plus a survey
 * icon that is active only when the row has a survey submission. The adapter keeps the caller's
 * list by reference and inflates one row layout for every item. Each holder caches its three views
 * and forwards icon taps, with the row's adapter position, to a listener held in a static field.
 */
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;
using System;
using System.Globalization;

namespace Trigger.Droid
{
    public class LocationHistoryAdapter : RecyclerView.Adapter
	{
        readonly List<GetTeamMemberHistoryData> TeamMemberHistoryDatas;
		/// <summary>
		/// Static so the nested holder, which keeps no adapter reference, can reach it; each new
		/// adapter replaces it for every instance.
		/// </summary>
		public static IAdapterItemClickListener _adapterItemClickListener;
		public LocationHistoryAdapter(List<GetTeamMemberHistoryData> memberHistoryDatas, IAdapterItemClickListener adapterItemClickListener)
        {
            TeamMemberHistoryDatas = memberHistoryDatas;
            _adapterItemClickListener = adapterItemClickListener;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
			View itemView = null;
			var id = Resource.Layout.history_item_layout;
			itemView = LayoutInflater.From(parent.Context).Inflate(id, parent, false);
			AdapterLocationHistoryViewHolder vh = new AdapterLocationHistoryViewHolder(itemView);
			return vh;
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
            GetTeamMemberHistoryData memberHistoryData = TeamMemberHistoryDatas[position];
			var customHolder = holder as AdapterLocationHistoryViewHolder;

            customHolder.DateTextview.Text = DateTimeFormat.ConvertDateTimeFormat(memberHistoryData.WorkDate,
                                              "yyyy-MM-dd'T'HH:mm:ss", "MM/dd/yyyy", CultureInfo.InvariantCulture);
			customHolder.LocationTextview.Text = memberHistoryData.WorkLocation;
			// Both branches set Enabled and Alpha because holders are recycled, so a row with id 0
			// must not keep the active icon of an earlier binding. A disabled view fires no Click,
			// so rows with id 0 never reach the listener.
			if (memberHistoryData.SurveySubmissionId != 0)
			{
				customHolder.SurveyImageview.Enabled = true;
				customHolder.SurveyImageview.Alpha = 1f;
			}
			else
			{
				customHolder.SurveyImageview.Enabled = false;
				customHolder.SurveyImageview.Alpha = 0.5f;
			}
		}

		public override int ItemCount
		{
			get { return TeamMemberHistoryDatas.Count; }
		}

		public class AdapterLocationHistoryViewHolder : RecyclerView.ViewHolder
		{
			public TextView DateTextview { get; set; }
			public TextView LocationTextview { get; set; }
			public ImageView SurveyImageview { get; set; }
			public AdapterLocationHistoryViewHolder(View itemView) : base(itemView)
			{
				// Locate and cache view references:

				DateTextview = itemView.FindViewById<TextView>(Resource.Id.tvDate);
				LocationTextview = itemView.FindViewById<TextView>(Resource.Id.tvLocation);
				SurveyImageview = itemView.FindViewById<ImageView>(Resource.Id.ivSurvey);

				SurveyImageview.Click += SurveyImageview_Click;
			}
			private void SurveyImageview_Click(object sender, EventArgs e)
			{
				if (_adapterItemClickListener != null)
				{
					// The position is read at tap time, so it follows the row's current place; it
					// can be -1 when the holder has no current position.
					_adapterItemClickListener.OnViewSurveyClick(AbsoluteAdapterPosition);
				}
			}
		}


		public interface IAdapterItemClickListener
		{ 
			void OnViewSurveyClick(int position);
		}


	}
}
