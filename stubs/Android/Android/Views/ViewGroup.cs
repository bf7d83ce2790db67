// Stand-in for Mono.Android's Android.Views.ViewGroup: a view holding child views in order.
// FindViewById searches the subtree; layout params only describe drawing and are kept as given.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public class ViewGroup : View, IViewParent
    {
        readonly List<View> children = new List<View>();

        public ViewGroup(Context context)
            : base(context)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
        }

        internal IReadOnlyList<View> Children => children;

        /// <summary>
        /// The children a user sees (all, except in views that show one child at a time).
        /// </summary>
        internal virtual IEnumerable<View> ShownChildren => children;

        public int ChildCount => children.Count;

        public View GetChildAt(int index)
        {
            return index >= 0 && index < children.Count ? children[index] : null;
        }

        public int IndexOfChild(View child)
        {
            return children.IndexOf(child);
        }

        public virtual void AddView(View child)
        {
            AddView(child, -1);
        }

        public virtual void AddView(View child, int index)
        {
            if (child.Parent != null)
                throw new InvalidOperationException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            // An index past the end adds the child last here, where Android throws an
            // IndexOutOfBoundsException.
            if (index < 0 || index > children.Count)
                index = children.Count;
            children.Insert(index, child);
            child.Parent = this;
            OnChildAdded(child);
        }

        internal virtual void OnChildAdded(View child)
        {
        }

        public virtual void RemoveView(View view)
        {
            if (children.Remove(view))
                view.Parent = null;
        }

        public virtual void RemoveAllViews()
        {
            foreach (View child in children)
                child.Parent = null;
            children.Clear();
        }

        /// <summary>
        /// Does nothing here; on Android the request sets a flag on this group and passes up to its
        /// parent.
        /// </summary>
        public void RequestDisallowInterceptTouchEvent(bool disallowIntercept)
        {
        }

        public virtual bool OnInterceptTouchEvent(MotionEvent ev)
        {
            return false;
        }

        internal override View FindViewTraversal(int id)
        {
            if (Id == id)
                return this;
            foreach (View child in children.ToList())
            {
                View found = child.FindViewTraversal(id);
                if (found != null)
                    return found;
            }
            return null;
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public LayoutParams(LayoutParams source)
                : this(source.Width, source.Height)
            {
            }

            public int Width { get; set; }

            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height)
                : base(width, height)
            {
            }

            /// <summary>
            /// With a MarginLayoutParams source only width and height are copied here, where
            /// Android's constructor for one copies its margins too.
            /// </summary>
            public MarginLayoutParams(LayoutParams source)
                : base(source)
            {
            }

            public int RightMargin { get; set; }

            public int BottomMargin { get; set; }
        }
    }

    public interface IViewParent : IJavaObject
    {
        IViewParent Parent { get; }

        void RequestDisallowInterceptTouchEvent(bool disallowIntercept);
    }
}
