/*
 * Shows the available react types as a list of icons, one per ReactTypeData. Each view holder
 * receives the adapter's OnClick and OnLongClick delegates and passes them the tapped view and its
 * position. The adapter then raises ItemClick or ItemLongClick for whoever subscribed.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;
using Android.Widget;
using Square.Picasso;
using AndroidX.RecyclerView.Widget;

namespace Trigger.Droid
{
    class ReactAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Public, so callers can read or replace the list; ItemCount reads its Count each time.
        /// </summary>
        public List<ReactTypeData> ReactTypeDataList;
        public event EventHandler<ReactAdapterClickEventArgs> ItemClick;
        public event EventHandler<ReactAdapterClickEventArgs> ItemLongClick;
        private Context _context;

        public ReactAdapter(Context context, List<ReactTypeData> reactTypeData)
        {
            ReactTypeDataList = reactTypeData;
            _context = context;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = null;

            int id = Resource.Layout.ReactDialogTemplate;
            itemView = LayoutInflater.From(parent.Context).
                        Inflate(id, parent, false);

            // The holder is given the adapter's private callbacks and not the events, so
            // subscribers added after the holder is created are still reached.
            ReactAdapterViewHolder vh = new ReactAdapterViewHolder(itemView, OnClick, OnLongClick);
            return vh;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder viewHolder, int position)
        {
            ReactTypeData reactTypeData = ReactTypeDataList[position];
            var holder = viewHolder as ReactAdapterViewHolder;

            // Each icon is loaded from ReactTypeImgPath and resized to 30x30.
            Picasso.With(_context).Load(reactTypeData.ReactTypeImgPath).Resize(30, 30).Into(holder.ReactImageView);
        }

        public override int ItemCount
        {
            get
            {
                return ReactTypeDataList.Count;
            }
        }

        /// <summary>
        /// Raises ItemClick only when there are subscribers; otherwise the tap is ignored.
        /// </summary>
        void OnClick(ReactAdapterClickEventArgs args)
        {
            ItemClick?.Invoke(this, args);
        }

        void OnLongClick(ReactAdapterClickEventArgs args)
        {
            ItemLongClick?.Invoke(this, args);
        }

    }

    /// <summary>
    /// Binds the react icon and wires tap and long press on the whole row to the given callbacks.
    /// </summary>
    public class ReactAdapterViewHolder : RecyclerView.ViewHolder
    {
        public ImageView ReactImageView { get; set; }
        public ReactAdapterViewHolder(View itemView, Action<ReactAdapterClickEventArgs> clickListener,
                               Action<ReactAdapterClickEventArgs> longClickListener) : base(itemView)
        {
            ReactImageView = itemView.FindViewById<ImageView>(Resource.Id.del_react_id);

            // The position is read when the event fires, so it follows moves made after binding.
            itemView.Click += (sender, e) => clickListener(new ReactAdapterClickEventArgs { View = itemView, Position = AbsoluteAdapterPosition });
            itemView.LongClick += (sender, e) => longClickListener(new ReactAdapterClickEventArgs { View = itemView, Position = AbsoluteAdapterPosition });
        }

    }

    /// <summary>
    /// Carries the tapped row view and its adapter position to ItemClick and ItemLongClick
    /// subscribers.
    /// </summary>
    public class ReactAdapterClickEventArgs : EventArgs
    {
        public View View { get; set; }
        public int Position { get; set; }
    }
}
