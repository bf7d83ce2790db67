// Stand-in for Xamarin.AndroidX.RecyclerView: a list that asks its adapter for a view holder per
// item (ItemCount, GetItemViewType, OnCreateViewHolder, OnBindViewHolder) and binds every item,
// so the rows are real child views. Adapter notifications rebind the rows on the UI thread's
// next turn (holders of the same view type are reused, as on Android); scroll listeners hear
// the host's scrolls. Decorations, animators and layout managers only arrange and draw.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Util;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
    public class RecyclerView : ViewGroup
    {
        public const int NoPosition = -1;
        public const int ScrollStateIdle = 0;
        public const int ScrollStateDragging = 1;

        Adapter adapter;
        LayoutManager layout;
        readonly List<OnScrollListener> scrollListeners = new List<OnScrollListener>();
        List<ViewHolder> holders = new List<ViewHolder>();
        bool layoutPosted;

        public RecyclerView(Context context)
            : base(context)
        {
        }

        public RecyclerView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public bool HasFixedSize { get; set; }

        public void SetAdapter(Adapter adapter)
        {
            this.adapter?.Detach(this);
            this.adapter = adapter;
            adapter?.Attach(this);
            holders = new List<ViewHolder>();
            RemoveAllViews();
            RequestRebind();
        }

        public Adapter GetAdapter()
        {
            return adapter;
        }

        public void SetLayoutManager(LayoutManager layout)
        {
            this.layout = layout;
            if (layout != null)
                layout.RecyclerView = this;
            RequestRebind();
        }

        /// <summary>
        /// This is empty in this stub, so the animator is dropped. AndroidX stores it and animates
        /// item changes with it.
        /// </summary>
        public void SetItemAnimator(ItemAnimator animator)
        {
        }

        /// <summary>
        /// This is empty in this stub. AndroidX keeps the decoration and calls its GetItemOffsets
        /// and drawing methods on each layout and draw.
        /// </summary>
        public void AddItemDecoration(ItemDecoration decor)
        {
        }

        public void AddOnScrollListener(OnScrollListener listener)
        {
            scrollListeners.Add(listener);
        }

        /// <summary>
        /// This jumps at once and tells no scroll listener. AndroidX animates the scroll and
        /// reports it to the listeners.
        /// </summary>
        public void SmoothScrollToPosition(int position)
        {
            layout?.ScrollToPosition(position);
        }

        internal void RequestRebind()
        {
            if (layoutPosted)
                return;
            layoutPosted = true;
            new Handler().Post(() =>
            {
                layoutPosted = false;
                Rebind();
            });
        }

        /// <summary>
        /// Binds every item, reusing the holder at the same position when its view type matches.
        /// </summary>
        void Rebind()
        {
            if (adapter == null || layout == null)
                return;
            List<ViewHolder> old = holders;
            var bound = new List<ViewHolder>();
            int count = adapter.ItemCount;
            for (int i = 0; i < count; i++)
            {
                int type = adapter.GetItemViewType(i);
                ViewHolder holder = i < old.Count && old[i].ItemViewType == type ? old[i] : null;
                if (holder == null)
                {
                    holder = adapter.OnCreateViewHolder(this, type);
                    holder.ItemViewType = type;
                }
                holder.Position = i;
                bound.Add(holder);
            }
            holders = bound;
            RemoveAllViews();
            foreach (ViewHolder holder in bound)
            {
                (holder.ItemView.Parent as ViewGroup)?.RemoveView(holder.ItemView);
                if (!(holder.ItemView.LayoutParameters is LayoutParams))
                    holder.ItemView.LayoutParameters = new LayoutParams(holder.ItemView.LayoutParameters ?? new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent));
                AddView(holder.ItemView);
            }
            for (int i = 0; i < bound.Count && i < adapter.ItemCount; i++)
                adapter.OnBindViewHolder(bound[i], i);
        }

        /// <summary>
        /// A user's scroll to the given position (the list's end if negative): the scroll
        /// listeners hear it as on a device (dragging, scrolled, idle).
        /// </summary>
        internal void ScrollBy(int position)
        {
            int count = adapter?.ItemCount ?? 0;
            int target = position < 0 ? Math.Max(0, count - 1) : Math.Min(position, Math.Max(0, count - 1));
            int from = layout?.FirstVisible ?? 0;
            if (layout != null)
                layout.FirstVisible = target;
            int dy = (target - from) * 100;
            if (dy == 0)
                dy = 1;
            foreach (OnScrollListener l in scrollListeners.ToList())
                l.OnScrollStateChanged(this, ScrollStateDragging);
            foreach (OnScrollListener l in scrollListeners.ToList())
                l.OnScrolled(this, 0, dy);
            foreach (OnScrollListener l in scrollListeners.ToList())
                l.OnScrollStateChanged(this, ScrollStateIdle);
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(ViewGroup.LayoutParams source)
                : base(source)
            {
            }
        }

        public abstract class Adapter : Java.Lang.Object
        {
            readonly List<RecyclerView> views = new List<RecyclerView>();

            protected Adapter()
            {
            }

            public abstract int ItemCount { get; }

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public virtual long GetItemId(int position)
            {
                return NoPosition;
            }

            public virtual int GetItemViewType(int position)
            {
                return 0;
            }

            public virtual void OnAttachedToRecyclerView(RecyclerView recyclerView)
            {
            }

            public virtual void OnDetachedFromRecyclerView(RecyclerView recyclerView)
            {
            }

            internal void Attach(RecyclerView view)
            {
                views.Add(view);
                OnAttachedToRecyclerView(view);
            }

            internal void Detach(RecyclerView view)
            {
                views.Remove(view);
                OnDetachedFromRecyclerView(view);
            }

            void Changed()
            {
                foreach (RecyclerView v in views)
                    v.RequestRebind();
            }

            public void NotifyDataSetChanged() => Changed();
            /// <summary>
            /// In this stub this rebinds every item, while AndroidX rebinds only the item at the
            /// given position.
            /// </summary>
            public void NotifyItemChanged(int position) => Changed();
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView)
            {
                ItemView = itemView ?? throw new ArgumentNullException(nameof(itemView), "itemView may not be null");
            }

            public View ItemView { get; }

            internal int Position { get; set; } = NoPosition;

            public int AdapterPosition => Position;

            public int AbsoluteAdapterPosition => Position;

            public int ItemViewType { get; internal set; }
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
            internal RecyclerView RecyclerView { get; set; }

            internal int FirstVisible { get; set; }

            public int ChildCount => RecyclerView?.ChildCount ?? 0;

            public int ItemCount => RecyclerView?.adapter?.ItemCount ?? 0;

            public virtual void ScrollToPosition(int position)
            {
                FirstVisible = Math.Max(0, position);
            }
        }

        public class State : Java.Lang.Object
        {
        }

        public abstract class ItemDecoration : Java.Lang.Object
        {
            public virtual void GetItemOffsets(Rect outRect, View view, RecyclerView parent, State state)
            {
            }

            public virtual void OnDrawOver(Canvas c, RecyclerView parent, State state)
            {
            }
        }

        public abstract class ItemAnimator : Java.Lang.Object
        {
        }

        public abstract class OnScrollListener : Java.Lang.Object
        {
            public virtual void OnScrolled(RecyclerView recyclerView, int dx, int dy)
            {
            }

            public virtual void OnScrollStateChanged(RecyclerView recyclerView, int newState)
            {
            }
        }
    }

    public abstract class SimpleItemAnimator : RecyclerView.ItemAnimator
    {
    }

    public class DefaultItemAnimator : SimpleItemAnimator
    {
    }

    public class LinearLayoutManager : RecyclerView.LayoutManager
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        public LinearLayoutManager(Context context)
            : this(context, Vertical, false)
        {
        }

        public LinearLayoutManager(Context context, int orientation, bool reverseLayout)
        {
            // Any orientation is accepted here. AndroidX throws IllegalArgumentException for
            // values other than Horizontal and Vertical.
            Orientation = orientation;
            ReverseLayout = reverseLayout;
        }

        public int Orientation { get; set; }

        public bool ReverseLayout { get; set; }

        public int FindFirstVisibleItemPosition() => ItemCount == 0 ? RecyclerView.NoPosition : Math.Min(FirstVisible, ItemCount - 1);
    }

    public class GridLayoutManager : LinearLayoutManager
    {
        public GridLayoutManager(Context context, int spanCount)
            : base(context)
        {
            // Any span count is accepted here. AndroidX throws IllegalArgumentException when it is
            // below 1.
            SpanCount = spanCount;
        }

        public int SpanCount { get; set; }
    }

    public class DividerItemDecoration : RecyclerView.ItemDecoration
    {
        /// <summary>
        /// In this stub both arguments are ignored and nothing is drawn. AndroidX draws the theme's
        /// list divider between items.
        /// </summary>
        public DividerItemDecoration(Context context, int orientation)
        {
        }
    }
}
