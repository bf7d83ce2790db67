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
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.RecyclerView.Widget
{
    public class RecyclerView : ViewGroup
    {
        public const int NoPosition = -1;
        public const int ScrollStateIdle = 0;
        public const int ScrollStateDragging = 1;
        public const int ScrollStateSettling = 2;

        Adapter adapter;
        LayoutManager layout;
        ItemAnimator animator = new DefaultItemAnimator();
        readonly List<OnScrollListener> scrollListeners = new List<OnScrollListener>();
        readonly List<ItemDecoration> decorations = new List<ItemDecoration>();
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

        public RecyclerView(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
        }

        protected RecyclerView(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public bool HasFixedSize { get; set; }

        public int ScrollState { get; private set; }

        public void SetHasFixedSize(bool hasFixedSize)
        {
            HasFixedSize = hasFixedSize;
        }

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

        public LayoutManager GetLayoutManager()
        {
            return layout;
        }

        public void SetItemAnimator(ItemAnimator animator)
        {
            this.animator = animator;
        }

        public ItemAnimator GetItemAnimator()
        {
            return animator;
        }

        public void AddItemDecoration(ItemDecoration decor)
        {
            decorations.Add(decor);
        }

        public void RemoveItemDecoration(ItemDecoration decor)
        {
            decorations.Remove(decor);
        }

        public int ItemDecorationCount => decorations.Count;

        public void AddOnScrollListener(OnScrollListener listener)
        {
            scrollListeners.Add(listener);
        }

        public void RemoveOnScrollListener(OnScrollListener listener)
        {
            scrollListeners.Remove(listener);
        }

        public void ClearOnScrollListeners()
        {
            scrollListeners.Clear();
        }

        public void ScrollToPosition(int position)
        {
            layout?.ScrollToPosition(position);
        }

        public void SmoothScrollToPosition(int position)
        {
            layout?.ScrollToPosition(position);
        }

        public ViewHolder FindViewHolderForAdapterPosition(int position)
        {
            return position >= 0 && position < holders.Count ? holders[position] : null;
        }

        public ViewHolder FindViewHolderForLayoutPosition(int position)
        {
            return FindViewHolderForAdapterPosition(position);
        }

        public ViewHolder GetChildViewHolder(View child)
        {
            return holders.FirstOrDefault(h => h.ItemView == child);
        }

        public int GetChildAdapterPosition(View child)
        {
            return GetChildViewHolder(child)?.AbsoluteAdapterPosition ?? NoPosition;
        }

        public int GetChildLayoutPosition(View child)
        {
            return GetChildAdapterPosition(child);
        }

        /// <summary>
        /// The row views' holders, in order (for the host).
        /// </summary>
        internal IReadOnlyList<ViewHolder> Holders => holders;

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
                holder.ItemId = adapter.HasStableIds ? adapter.GetItemId(i) : NoPosition;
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
            ScrollState = ScrollStateDragging;
            foreach (OnScrollListener l in scrollListeners.ToList())
                l.OnScrollStateChanged(this, ScrollStateDragging);
            foreach (OnScrollListener l in scrollListeners.ToList())
                l.OnScrolled(this, 0, dy);
            ScrollState = ScrollStateIdle;
            foreach (OnScrollListener l in scrollListeners.ToList())
                l.OnScrollStateChanged(this, ScrollStateIdle);
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height)
                : base(width, height)
            {
            }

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

            protected Adapter(IntPtr javaReference, JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }

            public abstract int ItemCount { get; }

            public bool HasStableIds { get; set; }

            public abstract ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType);

            public abstract void OnBindViewHolder(ViewHolder holder, int position);

            public virtual void OnBindViewHolder(ViewHolder holder, int position, IList<Java.Lang.Object> payloads)
            {
                OnBindViewHolder(holder, position);
            }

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
            public void NotifyItemChanged(int position) => Changed();
            public void NotifyItemChanged(int position, Java.Lang.Object payload) => Changed();
            public void NotifyItemInserted(int position) => Changed();
            public void NotifyItemRemoved(int position) => Changed();
            public void NotifyItemMoved(int fromPosition, int toPosition) => Changed();
            public void NotifyItemRangeChanged(int positionStart, int itemCount) => Changed();
            public void NotifyItemRangeInserted(int positionStart, int itemCount) => Changed();
            public void NotifyItemRangeRemoved(int positionStart, int itemCount) => Changed();
        }

        public abstract class ViewHolder : Java.Lang.Object
        {
            protected ViewHolder(View itemView)
            {
                ItemView = itemView ?? throw new ArgumentNullException(nameof(itemView), "itemView may not be null");
            }

            protected ViewHolder(IntPtr javaReference, JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }

            public View ItemView { get; }

            internal int Position { get; set; } = NoPosition;

            public int AdapterPosition => Position;

            public int AbsoluteAdapterPosition => Position;

            public int BindingAdapterPosition => Position;

            public int LayoutPosition => Position;

            public int OldPosition => NoPosition;

            public long ItemId { get; internal set; } = NoPosition;

            public int ItemViewType { get; internal set; }

            public bool IsRecyclable { get; private set; } = true;

            public void SetIsRecyclable(bool recyclable)
            {
                IsRecyclable = recyclable;
            }
        }

        public abstract class LayoutManager : Java.Lang.Object
        {
            internal RecyclerView RecyclerView { get; set; }

            internal int FirstVisible { get; set; }

            public int ChildCount => RecyclerView?.ChildCount ?? 0;

            public int ItemCount => RecyclerView?.adapter?.ItemCount ?? 0;

            public View GetChildAt(int index)
            {
                return RecyclerView?.GetChildAt(index);
            }

            public virtual void ScrollToPosition(int position)
            {
                FirstVisible = Math.Max(0, position);
            }

            public virtual bool CanScrollVertically() => true;

            public virtual bool CanScrollHorizontally() => false;
        }

        public class State : Java.Lang.Object
        {
            public int ItemCount { get; internal set; }
        }

        public abstract class ItemDecoration : Java.Lang.Object
        {
            public virtual void GetItemOffsets(Rect outRect, View view, RecyclerView parent, State state)
            {
            }

            public virtual void OnDraw(Canvas c, RecyclerView parent, State state)
            {
            }

            public virtual void OnDrawOver(Canvas c, RecyclerView parent, State state)
            {
            }
        }

        public abstract class ItemAnimator : Java.Lang.Object
        {
            public long AddDuration { get; set; }

            public long RemoveDuration { get; set; }

            public long ChangeDuration { get; set; }

            public long MoveDuration { get; set; }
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
        public bool SupportsChangeAnimations { get; set; } = true;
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
            Orientation = orientation;
            ReverseLayout = reverseLayout;
        }

        public int Orientation { get; set; }

        public bool ReverseLayout { get; set; }

        public bool StackFromEnd { get; set; }

        public int FindFirstVisibleItemPosition() => ItemCount == 0 ? RecyclerView.NoPosition : Math.Min(FirstVisible, ItemCount - 1);

        public int FindFirstCompletelyVisibleItemPosition() => FindFirstVisibleItemPosition();

        public int FindLastVisibleItemPosition() => ItemCount - 1;

        public int FindLastCompletelyVisibleItemPosition() => ItemCount - 1;

        public void ScrollToPositionWithOffset(int position, int offset)
        {
            ScrollToPosition(position);
        }

        public override bool CanScrollVertically() => Orientation == Vertical;

        public override bool CanScrollHorizontally() => Orientation == Horizontal;
    }

    public class GridLayoutManager : LinearLayoutManager
    {
        public GridLayoutManager(Context context, int spanCount)
            : base(context)
        {
            SpanCount = spanCount;
        }

        public GridLayoutManager(Context context, int spanCount, int orientation, bool reverseLayout)
            : base(context, orientation, reverseLayout)
        {
            SpanCount = spanCount;
        }

        public int SpanCount { get; set; }
    }

    public class DividerItemDecoration : RecyclerView.ItemDecoration
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        public DividerItemDecoration(Context context, int orientation)
        {
        }

        public void SetDrawable(Drawable drawable)
        {
        }
    }
}
