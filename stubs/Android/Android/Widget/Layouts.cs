// Stand-in for Mono.Android's layout containers (LinearLayout, RelativeLayout, FrameLayout,
// ScrollView, HorizontalScrollView, Space, ViewFlipper, ViewSwitcher) and the image and progress
// views: plain views, since arranging children only matters for drawing. LayoutParams keep what
// they are given.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class LinearLayout : ViewGroup
    {
        public const int Horizontal = 0;
        public const int Vertical = 1;

        public LinearLayout(Context context)
            : base(context)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
        }

        protected LinearLayout(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public Orientation Orientation { get; set; }

        public float WeightSum { get; set; }

        public void SetGravity(GravityFlags gravity)
        {
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height)
                : base(width, height)
            {
            }

            public LayoutParams(int width, int height, float weight)
                : base(width, height)
            {
                Weight = weight;
            }

            public LayoutParams(ViewGroup.LayoutParams source)
                : base(source)
            {
            }

            public float Weight { get; set; }

            public GravityFlags Gravity { get; set; }
        }
    }

    public enum Orientation
    {
        Horizontal = 0,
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

        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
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

            public void AddRule(LayoutRules verb)
            {
            }

            public void AddRule(LayoutRules verb, int subject)
            {
            }
        }
    }

    public enum LayoutRules
    {
        LeftOf = 0,
        RightOf = 1,
        Above = 2,
        Below = 3,
        AlignParentLeft = 9,
        AlignParentTop = 10,
        AlignParentRight = 11,
        AlignParentBottom = 12,
        CenterInParent = 13,
        CenterHorizontal = 14,
        CenterVertical = 15,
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

        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
        }

        protected FrameLayout(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height)
                : base(width, height)
            {
            }

            public LayoutParams(int width, int height, GravityFlags gravity)
                : base(width, height)
            {
                Gravity = gravity;
            }

            public LayoutParams(ViewGroup.LayoutParams source)
                : base(source)
            {
            }

            public GravityFlags Gravity { get; set; }
        }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context)
            : base(context)
        {
        }

        public ScrollView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public void SmoothScrollTo(int x, int y)
        {
            ScrollTo(x, y);
        }

        public bool FullScroll(FocusSearchDirection direction)
        {
            return true;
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

        public HorizontalScrollView(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
        }

        public void SmoothScrollTo(int x, int y)
        {
            ScrollTo(x, y);
        }

        public bool FullScroll(FocusSearchDirection direction)
        {
            return true;
        }
    }

    public enum FocusSearchDirection
    {
        Backward = 1,
        Forward = 2,
        Left = 17,
        Up = 33,
        Right = 66,
        Down = 130,
    }

    public class Space : View
    {
        public Space(Context context)
            : base(context)
        {
        }

        public Space(Context context, IAttributeSet attrs)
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

        public void SetInAnimation(Context context, int resourceID)
        {
        }

        public void SetOutAnimation(Context context, int resourceID)
        {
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

        public View NextView => GetChildAt(DisplayedChild == 0 ? 1 : 0);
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

        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
        }

        protected ImageView(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// What the view shows: "@drawable/name", an image URL (Picasso), "bitmap", or null.
        /// </summary>
        internal string Image { get; set; }

        public Android.Graphics.Drawables.Drawable Drawable { get; private set; }

        public Android.Content.Res.ColorStateList ImageTintList { get; set; }

        public virtual void SetImageResource(int resId)
        {
            string name = Android.Content.Res.ResourceTable.Name("drawable", resId) ?? Android.Content.Res.ResourceTable.Name("mipmap", resId);
            Image = resId == 0 ? null : "@drawable/" + (name ?? resId.ToString());
            Drawable = resId == 0 ? null : new Android.Graphics.Drawables.Drawable(resId);
        }

        public void SetImageBitmap(Android.Graphics.Bitmap bm)
        {
            Image = bm == null ? null : "bitmap";
        }

        public void SetImageDrawable(Android.Graphics.Drawables.Drawable drawable)
        {
            Drawable = drawable;
            Image = drawable == null ? null : drawable.ResourceId != 0 ? "@drawable/" + Android.Content.Res.ResourceTable.Name("drawable", drawable.ResourceId) : "drawable";
        }

        public void SetImageURI(Android.Net.Uri uri)
        {
            Image = uri?.ToString();
        }

        public void SetScaleType(ScaleType scaleType)
        {
        }

        public void SetColorFilter(Android.Graphics.Color color)
        {
        }

        internal override void ApplyAttributes(XmlAttributeSet attrs)
        {
            base.ApplyAttributes(attrs);
            string src = attrs.Get("src") ?? attrs.Get("srcCompat");
            if (src != null && (src.StartsWith("@drawable/") || src.StartsWith("@mipmap/")))
                Image = "@drawable/" + src.Substring(src.IndexOf('/') + 1);
        }

        public enum ScaleType
        {
            Matrix = 0,
            FitXy = 1,
            FitStart = 2,
            FitCenter = 3,
            FitEnd = 4,
            Center = 5,
            CenterCrop = 6,
            CenterInside = 7,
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

        public ProgressBar(Context context, IAttributeSet attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
        }

        public int Progress { get; set; }

        public int Max { get; set; } = 100;

        public int SecondaryProgress { get; set; }

        public bool Indeterminate { get; set; }

        public Android.Content.Res.ColorStateList ProgressTintList { get; set; }

        public Android.Graphics.Drawables.Drawable ProgressDrawable { get; set; }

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
