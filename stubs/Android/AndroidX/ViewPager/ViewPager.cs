// Stand-in for Xamarin.AndroidX.ViewPager: a pager shows one page of its adapter at a time. It
// instantiates the current page and its neighbours (the adapter's InstantiateItem puts each
// page's view in the pager), destroys the others, and reports page changes (PageSelected).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Java.Lang;

namespace AndroidX.ViewPager.Widget
{
    public abstract class PagerAdapter : Java.Lang.Object
    {
        protected PagerAdapter()
        {
        }

        public abstract int Count { get; }

        public abstract bool IsViewFromObject(View view, Java.Lang.Object @object);

        public virtual Java.Lang.Object InstantiateItem(ViewGroup container, int position)
        {
            throw new NotSupportedException("Required method instantiateItem was not overridden");
        }

        public virtual void DestroyItem(ViewGroup container, int position, Java.Lang.Object @object)
        {
            throw new NotSupportedException("Required method destroyItem was not overridden");
        }

        public virtual ICharSequence GetPageTitleFormatted(int position)
        {
            return null;
        }

        public virtual void StartUpdate(ViewGroup container)
        {
        }

        public virtual void FinishUpdate(ViewGroup container)
        {
        }
    }

    public class ViewPager : ViewGroup
    {
        PagerAdapter adapter;
        int current;
        readonly Dictionary<int, Java.Lang.Object> items = new Dictionary<int, Java.Lang.Object>();
        bool populatePosted;

        public ViewPager(Context context)
            : base(context)
        {
        }

        public ViewPager(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        /// <summary>
        /// Any value is kept here, whereas AndroidX raises values below 1 to 1.
        /// </summary>
        public int OffscreenPageLimit { get; set; } = 1;

        public PagerAdapter Adapter
        {
            get => adapter;
            set
            {
                if (adapter != null)
                {
                    adapter.StartUpdate(this);
                    foreach (var pair in items.ToList())
                        adapter.DestroyItem(this, pair.Key, pair.Value);
                    adapter.FinishUpdate(this);
                    items.Clear();
                    RemoveAllViews();
                }
                adapter = value;
                current = 0;
                PostPopulate();
                AdapterChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        internal event EventHandler AdapterChanged;

        public int CurrentItem
        {
            get => current;
            set => SetCurrentItem(value, true);
        }

        public event EventHandler<PageSelectedEventArgs> PageSelected;

        /// <summary>
        /// smoothScroll is ignored, so the page changes without animation, unlike AndroidX.
        /// </summary>
        public void SetCurrentItem(int item, bool smoothScroll)
        {
            if (adapter == null || adapter.Count == 0)
                return;
            item = System.Math.Max(0, System.Math.Min(item, adapter.Count - 1));
            if (item == current)
                return;
            current = item;
            PageSelected?.Invoke(this, new PageSelectedEventArgs(item));
            PostPopulate();
        }

        /// <summary>
        /// In this stub touches are swallowed and never turn pages. In AndroidX a horizontal drag
        /// swipes between pages.
        /// </summary>
        public override bool OnTouchEvent(MotionEvent e)
        {
            return true;
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            return false;
        }

        void PostPopulate()
        {
            if (populatePosted)
                return;
            populatePosted = true;
            new Handler().Post(() =>
            {
                populatePosted = false;
                Populate();
            });
        }

        /// <summary>
        /// Keeps the pages within OffscreenPageLimit of the current one instantiated.
        /// </summary>
        void Populate()
        {
            if (adapter == null)
                return;
            int count = adapter.Count;
            int first = System.Math.Max(0, current - OffscreenPageLimit);
            int last = System.Math.Min(count - 1, current + OffscreenPageLimit);
            adapter.StartUpdate(this);
            foreach (var pair in items.ToList())
            {
                if (pair.Key < first || pair.Key > last)
                {
                    items.Remove(pair.Key);
                    adapter.DestroyItem(this, pair.Key, pair.Value);
                }
            }
            for (int i = first; i <= last; i++)
            {
                if (!items.ContainsKey(i))
                    items[i] = adapter.InstantiateItem(this, i);
            }
            // AndroidX also calls SetPrimaryItem on the adapter for the current page. This stub
            // makes no such call, so a fragment page's visibility hint is never set.
            adapter.FinishUpdate(this);
        }

        /// <summary>
        /// The current page's views.
        /// </summary>
        internal override IEnumerable<View> ShownChildren
        {
            get
            {
                if (adapter == null || !items.TryGetValue(current, out Java.Lang.Object item))
                    return Enumerable.Empty<View>();
                return Children.Where(v => adapter.IsViewFromObject(v, item));
            }
        }

        public class PageSelectedEventArgs : EventArgs
        {
            public PageSelectedEventArgs(int position)
            {
                Position = position;
            }

            public int Position { get; }
        }
    }
}
