// Stand-in for Mono.Android's layout containers (LinearLayout, RelativeLayout, FrameLayout,
// HorizontalScrollView, ViewFlipper, ViewSwitcher) and the image and progress
// views: plain views, since arranging children only matters for drawing. LayoutParams keep what
// they are given.
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context)
            : base(context)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public Orientation Orientation { get; set; }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height)
                : base(width, height)
            {
            }
        }
    }

    /// <summary>
    /// Only Vertical is defined, while Android also has Horizontal as 0, so a new LinearLayout's
    /// Orientation here is the unnamed 0, which in Android means horizontal.
    /// </summary>
    public enum Orientation
    {
        Vertical = 1,
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context)
            : base(context)
        {
        }

        public RelativeLayout(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context)
            : base(context)
        {
        }

        public FrameLayout(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }
    }

    public class HorizontalScrollView : FrameLayout
    {
        public HorizontalScrollView(Context context)
            : base(context)
        {
        }

        public HorizontalScrollView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }
    }

    /// <summary>
    /// Shows one child at a time (ViewFlipper, ViewSwitcher).
    /// </summary>
    public class ViewAnimator : FrameLayout
    {
        int displayed;

        public ViewAnimator(Context context)
            : base(context)
        {
        }

        public ViewAnimator(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public int DisplayedChild
        {
            get => displayed;
            set => displayed = ChildCount == 0 ? 0 : value >= ChildCount ? 0 : value < 0 ? ChildCount - 1 : value;
        }

        public View CurrentView => GetChildAt(displayed);

        public virtual void ShowNext()
        {
            DisplayedChild = displayed + 1;
        }

        public virtual void ShowPrevious()
        {
            DisplayedChild = displayed - 1;
        }

        internal override System.Collections.Generic.IEnumerable<View> ShownChildren
        {
            get
            {
                View current = CurrentView;
                if (current != null)
                    yield return current;
            }
        }
    }

    public class ViewFlipper : ViewAnimator
    {
        public ViewFlipper(Context context)
            : base(context)
        {
        }

        public ViewFlipper(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }
    }

    public class ViewSwitcher : ViewAnimator
    {
        public ViewSwitcher(Context context)
            : base(context)
        {
        }

        public ViewSwitcher(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }
    }

    public class ImageView : View
    {
        public ImageView(Context context)
            : base(context)
        {
        }

        public ImageView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        /// <summary>
        /// What the view shows: "@drawable/name", an image URL (Picasso), "bitmap", or null.
        /// </summary>
        internal string Image { get; set; }

        public Android.Graphics.Drawables.Drawable Drawable { get; private set; }

        public virtual void SetImageResource(int resId)
        {
            string name = Android.Content.Res.ResourceTable.Name("drawable", resId) ?? Android.Content.Res.ResourceTable.Name("mipmap", resId);
            Image = resId == 0 ? null : "@drawable/" + (name ?? resId.ToString());
            Drawable = resId == 0 ? null : new Android.Graphics.Drawables.Drawable(resId);
        }

        public void SetImageDrawable(Android.Graphics.Drawables.Drawable drawable)
        {
            // A drawable whose ResourceId is 0 clears the image here, whereas Android shows any
            // drawable it is given.
            SetImageResource(drawable?.ResourceId ?? 0);
        }

        internal override void ApplyAttributes(XmlAttributeSet attrs)
        {
            base.ApplyAttributes(attrs);
            string src = attrs.Get("src") ?? attrs.Get("srcCompat");
            if (src != null && (src.StartsWith("@drawable/") || src.StartsWith("@mipmap/")))
                Image = "@drawable/" + src.Substring(src.IndexOf('/') + 1);
        }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context)
            : base(context)
        {
            Clickable = true;
        }

        public ImageButton(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            Clickable = true;
        }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context)
            : base(context)
        {
        }

        public ProgressBar(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        /// <summary>
        /// Progress is stored as given, with no clamp to the range 0 through Max as Android
        /// applies.
        /// </summary>
        public int Progress { get; set; }

        public int Max { get; set; } = 100;

        internal override void ApplyAttributes(XmlAttributeSet attrs)
        {
            base.ApplyAttributes(attrs);
            if (int.TryParse(attrs.Get("progress"), out int progress))
                Progress = progress;
            if (int.TryParse(attrs.Get("max"), out int max))
                Max = max;
        }
    }
}
