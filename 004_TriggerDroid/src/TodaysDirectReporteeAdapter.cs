/*
 * Lists today's direct reportees, each row showing an avatar that is either a loaded photo or the
 * person's initials, the full name and, when a work location is known, the location with a
 * date-time text. OnBindViewHolder chooses between photo and initials per row, and the holder
 * forwards taps on the view-history icon, with the row's adapter position, to a listener in a
 * static field. The adapter keeps the caller's list by reference and reads it on every count and
 * bind.
 */
using System;
using System.Collections.Generic;
using ImageViews.Rounded;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Square.Picasso;

namespace Trigger.Droid
{
    public class TodaysDirectReporteeAdapter : RecyclerView.Adapter
    {
        readonly List<TodaysDirectReporteeData> TodaysDirectReporteeList;
        /// <summary>
        /// Static so the nested holder, which keeps no adapter reference, can reach it; each
        /// construction replaces it for all instances.
        /// </summary>
        public static TodaysDirectReporteeAdapter.IAdapterItemClickListener _adapterItemClickListener;
        Context _context;
        public TodaysDirectReporteeAdapter(Context context, List<TodaysDirectReporteeData> directReporteeData, TodaysDirectReporteeAdapter.IAdapterItemClickListener adapterItemClickListener)
        {
            _context = context;
            TodaysDirectReporteeList = directReporteeData;
            _adapterItemClickListener = adapterItemClickListener;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = null;
            int id = Resource.Layout.layout_notificationScreen;
            itemView = LayoutInflater.From(parent.Context).Inflate(id, parent, false);
            AdapterNotificationViewHolder vh = new AdapterNotificationViewHolder(itemView);
            return vh;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            TodaysDirectReporteeData item = TodaysDirectReporteeList[position];
            AdapterNotificationViewHolder customHolder = holder as TodaysDirectReporteeAdapter.AdapterNotificationViewHolder;

            // Initials avatar, e.g. "Jane" and "Doe" give "JD"; an empty or null first or last
            // name adds no letter.
            customHolder.EmployeeNameTextView.Text = NameUtility.Initials(item.FirstName, item.LastName);
            // With no image path the initials cover the photo; the image view is cleared, so a
            // recycled holder does not hold an earlier photo underneath.
            if (string.IsNullOrEmpty(item.EmpImagePath))
            {
                // Cancels a pending load for this view first, so a photo requested by an earlier
                // binding cannot land after the initials are shown.
                Picasso.With(_context).CancelRequest(customHolder.EmployeeImageView);
                customHolder.EmployeeImageView.SetImageDrawable(null);
                customHolder.EmployeeNameTextView.Visibility = ViewStates.Visible;
            }
            else
            {
                customHolder.EmployeeNameTextView.Visibility = ViewStates.Gone;
                Picasso.With(_context).Load(item.EmpImagePath).Resize(300, 300).CenterCrop().Into(customHolder.EmployeeImageView);
            }

            // string.Join treats null elements as empty, so a null last name gives "Jane " with a
            // trailing space and two null names give a single space.
            string employeeFullName = string.Join(" ", item.FirstName, item.LastName);
            customHolder.NameTextview.Text = employeeFullName;
            // The text is set even when the branch below hides it.
            customHolder.DateTiemTextview.Text = DateTimeSpan.GetDateTimeSpan(item.WorkDate, false);
            // Only null hides the location row and the date; an empty string still shows both,
            // with an empty location text. Both branches set both visibilities since holders are
            // recycled.
            if (item.WorkLocation != null)
            {
                customHolder.LocationLinearLayout.Visibility = ViewStates.Visible;
                customHolder.DateTiemTextview.Visibility = ViewStates.Visible;
                customHolder.LocationTextview.Text = item.WorkLocation;
            }
            else
            {
                customHolder.LocationLinearLayout.Visibility = ViewStates.Gone;
                customHolder.DateTiemTextview.Visibility = ViewStates.Gone;
            }
        }

        public override int ItemCount
        {
            get { return TodaysDirectReporteeList.Count; }
        }

        public class AdapterNotificationViewHolder : RecyclerView.ViewHolder
        {
            public TextView NameTextview { get; set; }
            public TextView LocationTextview { get; set; }
            public TextView DateTiemTextview { get; set; }
			public RoundedImageView EmployeeImageView { get; set; }
			public TextView EmployeeNameTextView { get; set; }
            public ImageView LocationHistoryImageView { get; set; }
            public LinearLayout LocationLinearLayout { get; set; }

            /// <summary>
            /// Views are looked up and the click handler attached once per inflated row, so
            /// rebinding a recycled holder adds no second subscription.
            /// </summary>
            public AdapterNotificationViewHolder(View itemView) : base(itemView)
            {
				// Locate and cache view references:

				EmployeeImageView = itemView.FindViewById<RoundedImageView>(Resource.Id.civProfilePic);
				EmployeeNameTextView = itemView.FindViewById<TextView>(Resource.Id.tvEmployeeName); //emp profile pic as text

				NameTextview = itemView.FindViewById<TextView>(Resource.Id.tvName);
                LocationTextview = itemView.FindViewById<TextView>(Resource.Id.tvLocation);
                DateTiemTextview = itemView.FindViewById<TextView>(Resource.Id.tvDateTime);
                LocationHistoryImageView = itemView.FindViewById<ImageView>(Resource.Id.ivViewHistory);
                LocationLinearLayout = itemView.FindViewById<LinearLayout>(Resource.Id.locationLL);

                LocationHistoryImageView.Click += LocationHistoryImageView_Click;
            }

            private void LocationHistoryImageView_Click(object sender, EventArgs e)
            {
                if (_adapterItemClickListener != null)
                {
                    // The position is read at tap time, so it matches the row's current place; it
                    // can be -1 when the holder has no current position.
                    _adapterItemClickListener.OnViewHistoryClick(AbsoluteAdapterPosition);
                }
            }
        }

        public interface IAdapterItemClickListener
        {
            void OnViewHistoryClick(int position);
        }
    }
}
