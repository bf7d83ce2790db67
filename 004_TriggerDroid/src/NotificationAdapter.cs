/*
 * Binds the notification list that NotificationActivity owns and appends to. Each row shows its
 * message, a relative time counted from the stamp in local time, and a background chosen by
 * MarkAs. Clicks go from each row's view holder to a listener held in a static field, which gets
 * the row's adapter position back and uses it as an index into the same list.
 */
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace Trigger.Droid
{
    /// <summary>
    /// Binds the notification rows: message and how long ago it came; a row not yet read keeps
    /// the highlighted background.
    /// </summary>
    public class NotificationAdapter : RecyclerView.Adapter
    {
        readonly Context _context;
        /// <summary>
        /// The very list the activity appends to, so ItemCount and binding see the new rows once
        /// NotifyDataSetChanged is called.
        /// </summary>
        readonly List<Notification> NotificationList;
        /// <summary>
        /// Static so the nested holder can reach it; it is shared by every instance, and each new
        /// adapter replaces it, so the last adapter created gets every click.
        /// </summary>
        public static IAdapterItemClickListener _adapterItemClickListener;

        public NotificationAdapter(Context context, List<Notification> notificationList, IAdapterItemClickListener adapterItemClickListener)
        {
            _context = context;
            NotificationList = notificationList;
            _adapterItemClickListener = adapterItemClickListener;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.item_notification, parent, false);
            return new AdapterNotificationViewHolder(itemView);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            Notification item = NotificationList[position];
            var customHolder = holder as AdapterNotificationViewHolder;
            customHolder.MessageTextView.Text = item.Message;
            // The server stamps notifications in UTC; the span is counted from local time.
            customHolder.DateTimeTextView.Text = DateTimeSpan.GetDateTimeSpan(item.CreatedDtStamp.ToLocalTime(), true);
            // Both cases are set because RecyclerView reuses row views, which would otherwise keep
            // the colour of the row they showed before.
            customHolder.ItemView.SetBackgroundColor(Colors.GetColor(_context, item.MarkAs ? Resource.Color.white : Resource.Color.NotificationRowsColor));
        }

        public override int ItemCount
        {
            get { return NotificationList.Count; }
        }

        /// <summary>
        /// The holder itself is the click listener for the whole row.
        /// </summary>
        public class AdapterNotificationViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
        {
            public TextView MessageTextView { get; set; }
            public TextView DateTimeTextView { get; set; }

            public AdapterNotificationViewHolder(View itemView) : base(itemView)
            {
                MessageTextView = itemView.FindViewById<TextView>(Resource.Id.textViewMessage);
                DateTimeTextView = itemView.FindViewById<TextView>(Resource.Id.tvDateTime);
                // One listener covers the whole row, so a tap anywhere on it counts.
                itemView.SetOnClickListener(this);
            }

            public void OnClick(View v)
            {
                // With no listener set, taps are ignored.
                if (_adapterItemClickListener != null)
                {
                    // The row's position in this adapter, which the listener uses as an index into
                    // the notification list.
                    _adapterItemClickListener.OnItemClick(AbsoluteAdapterPosition);
                }
            }
        }

        public interface IAdapterItemClickListener
        {
            void OnItemClick(int position);
        }
    }
}
