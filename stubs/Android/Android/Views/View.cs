// Stand-in for Mono.Android's Android.Views.View: a node of the view tree. It keeps its state
// (id, visibility, enabled, selected, tag, layout params) and raises its events (Click,
// LongClick, and touches to its touch listener) when the host acts on it; nothing is drawn, so
// calls that only draw keep nothing.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views.Animations;

namespace Android.Views
{
    public class View : Java.Lang.Object
    {
        public const int NoId = -1;

        IOnClickListener clickListener;
        ViewTreeObserver observer;

        public View(Context context)
        {
            Context = context;
        }

        /// <summary>
        /// attrs is ignored here; the inflater applies the attributes after construction through
        /// ApplyAttributes, so they overwrite what a subclass constructor set, where on Android the
        /// constructor reads them itself.
        /// </summary>
        public View(Context context, IAttributeSet attrs)
            : this(context)
        {
        }

        public View(Context context, IAttributeSet attrs, int defStyleAttr)
            : this(context)
        {
        }

        public Context Context { get; }

        public virtual int Id { get; set; } = NoId;

        public virtual ViewStates Visibility { get; set; }

        public virtual bool Enabled { get; set; } = true;

        public virtual bool Selected { get; set; }

        public bool Clickable { get; set; }

        public bool IsFocused { get; private set; }

        /// <summary>
        /// The window's token (there is no window manager here).
        /// </summary>
        public IBinder WindowToken => null;

        public object Tag { get; set; }

        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        public IViewParent Parent { get; internal set; }

        /// <summary>
        /// The top of the tree this view is in.
        /// </summary>
        public View RootView
        {
            get
            {
                View v = this;
                while (v.Parent is View p)
                    v = p;
                return v;
            }
        }

        /// <summary>
        /// True when this view and every ancestor are visible.
        /// </summary>
        public bool IsShown
        {
            get
            {
                // A visible view with no parent counts as shown here, where Android's IsShown is
                // false for a view not attached to a window.
                for (View v = this; v != null; v = v.Parent as View)
                {
                    if (v.Visibility != ViewStates.Visible)
                        return false;
                }
                return true;
            }
        }

        public ViewTreeObserver ViewTreeObserver => observer ??= new ViewTreeObserver();

        // Geometry: nothing is measured or drawn, so sizes stay 0 and these keep their values only.
        public float Alpha { get; set; } = 1;
        public float Rotation { get; set; }
        public float TranslationY { get; set; }
        public int Width => 0;
        public int Height => 0;
        public int Right => 0;
        public int Bottom => 0;
        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }
        public Drawable Background { get; set; }
        public bool HorizontalScrollBarEnabled { get; set; }
        public int ScrollX { get; set; }
        public int ScrollY { get; set; }

        public void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left;
            PaddingTop = top;
            PaddingRight = right;
            PaddingBottom = bottom;
        }

        /// <summary>
        /// These two leave Background as it is, where Android replaces it with a drawable of the
        /// color or resource.
        /// </summary>
        public virtual void SetBackgroundColor(Color color)
        {
        }

        public virtual void SetBackgroundResource(int resid)
        {
        }

        public void Invalidate()
        {
        }

        public void StartAnimation(Animation animation)
        {
        }

        public virtual void ScrollTo(int x, int y)
        {
            ScrollX = x;
            ScrollY = y;
        }

        /// <summary>
        /// Focus is taken whatever the view's focusable, enabled or visible state, and true is
        /// returned; Android refuses a view that cannot take focus and returns false.
        /// </summary>
        public bool RequestFocus()
        {
            View root = RootView;
            ClearFocusIn(root);
            IsFocused = true;
            return true;
        }

        static void ClearFocusIn(View v)
        {
            if (v.IsFocused)
                v.ClearFocus();
            if (v is ViewGroup g)
            {
                foreach (View child in g.Children)
                    ClearFocusIn(child);
            }
        }

        public void ClearFocus()
        {
            if (!IsFocused)
                return;
            IsFocused = false;
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)FindViewById(id);
        }

        public View FindViewById(int id)
        {
            return id == NoId ? null : FindViewTraversal(id);
        }

        internal virtual View FindViewTraversal(int id)
        {
            return Id == id ? this : null;
        }

        public static View Inflate(Context context, int resource, ViewGroup root)
        {
            return LayoutInflater.From(context).Inflate(resource, root);
        }

        public event EventHandler Click
        {
            add
            {
                if (!(clickListener is ClickDispatcher dispatcher))
                    clickListener = dispatcher = new ClickDispatcher();
                dispatcher.Handler += value;
                Clickable = true;
            }
            remove
            {
                if (clickListener is ClickDispatcher dispatcher)
                    dispatcher.Handler -= value;
            }
        }

        public event EventHandler<LongClickEventArgs> LongClick;

        IOnTouchListener touchListener;

        public void SetOnClickListener(IOnClickListener l)
        {
            clickListener = l;
            Clickable = true;
        }

        public void SetOnTouchListener(IOnTouchListener l)
        {
            touchListener = l;
        }

        /// <summary>
        /// A click: the click listener (or the Click handlers) run.
        /// </summary>
        public virtual bool PerformClick()
        {
            if (clickListener == null)
                return false;
            clickListener.OnClick(this);
            return true;
        }

        public virtual bool PerformLongClick()
        {
            bool handled = false;
            if (LongClick != null)
            {
                var e = new LongClickEventArgs(true);
                LongClick(this, e);
                handled |= e.Handled;
            }
            return handled;
        }

        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            if (touchListener != null && Enabled && touchListener.OnTouch(this, e))
                return true;
            return OnTouchEvent(e);
        }

        public virtual bool OnTouchEvent(MotionEvent e)
        {
            // An Up alone clicks here, with no Down before it; Android clicks only on the Up of a
            // press that began with a Down on the view.
            if (e.Action == MotionEventActions.Up && Enabled && (Clickable || clickListener != null))
                return PerformClick();
            return Clickable;
        }

        sealed class ClickDispatcher : Java.Lang.Object, IOnClickListener
        {
            public EventHandler Handler;

            public void OnClick(View v)
            {
                Handler?.Invoke(v, EventArgs.Empty);
            }
        }

        public interface IOnClickListener : IJavaObject
        {
            void OnClick(View v);
        }

        public interface IOnTouchListener : IJavaObject
        {
            bool OnTouch(View v, MotionEvent e);
        }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled)
            {
                Handled = handled;
            }

            public bool Handled { get; set; }
        }

        public class TouchEventArgs : EventArgs
        {
        }

        /// <summary>
        /// Applies the layout XML attributes the platform understands (id, visibility, enabled ...);
        /// subclasses add theirs (text, checked, src ...).
        /// </summary>
        internal virtual void ApplyAttributes(XmlAttributeSet attrs)
        {
            string id = attrs.Get("id");
            if (id != null)
                Id = LayoutInflater.ResolveId(id);
            switch (attrs.Get("visibility"))
            {
                case "invisible": Visibility = ViewStates.Invisible; break;
                case "gone": Visibility = ViewStates.Gone; break;
            }
            if (attrs.Get("enabled") == "false")
                Enabled = false;
            if (attrs.Get("clickable") == "true")
                Clickable = true;
            else if (attrs.Get("clickable") == "false")
                Clickable = false;
            if (attrs.Get("selected") == "true")
                Selected = true;
            string tag = attrs.Get("tag");
            if (tag != null)
                Tag = new Java.Lang.String(Android.Content.Res.ResourceTable.ResolveText(tag));
            // The size the parent lays the view out with, as an inflated view has it.
            string width = attrs.Get("layout_width"), height = attrs.Get("layout_height");
            // Android builds layout params only under a parent, of that parent's kind, and
            // requires both sizes; here either size gives MarginLayoutParams, a missing one
            // becomes WrapContent, and margins are not read.
            if (width != null || height != null)
                LayoutParameters = new ViewGroup.MarginLayoutParams(LayoutSize(width), LayoutSize(height));
        }

        int LayoutSize(string value)
        {
            switch (value)
            {
                case null:
                case "wrap_content":
                    return ViewGroup.LayoutParams.WrapContent;
                case "match_parent":
                case "fill_parent":
                    return ViewGroup.LayoutParams.MatchParent;
                default:
                    return (int)Android.Content.Res.ResourceTable.ParseDimension(value, Context.Resources.DisplayMetrics.Density);
            }
        }
    }

    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8,
    }
}
