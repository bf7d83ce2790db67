// Stand-in for Mono.Android's Android.Views.Window: the top of an activity's or dialog's view
// tree (DecorView, holding the content frame). Window flags, sizes and backgrounds only draw.
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Widget;

namespace Android.Views
{
    public class Window : Java.Lang.Object
    {
        readonly FrameLayout decor;
        readonly FrameLayout content;

        internal Window(Context context)
        {
            Context = context;
            decor = new FrameLayout(context);
            content = new FrameLayout(context) { Id = Android.Resource.Id.Content };
            decor.AddView(content);
        }

        public Context Context { get; }

        public View DecorView => decor;

        internal ViewGroup Content => content;


        public WindowManagerLayoutParams Attributes { get; set; } = new WindowManagerLayoutParams();

        public bool RequestFeature(WindowFeatures featureId)
        {
            return true;
        }

        public void SetLayout(int width, int height)
        {
        }

        public void SetSoftInputMode(SoftInput mode)
        {
        }

        public void SetBackgroundDrawableResource(int resId)
        {
        }

        public void SetBackgroundDrawable(Drawable drawable)
        {
        }

        public void SetGravity(GravityFlags gravity)
        {
        }

        public void SetDimAmount(float amount)
        {
        }

        public void AddFlags(WindowManagerFlags flags)
        {
        }

        public void ClearFlags(WindowManagerFlags flags)
        {
        }

        public void SetFlags(WindowManagerFlags flags, WindowManagerFlags mask)
        {
        }

        public void SetStatusBarColor(Color color)
        {
        }

        public T FindViewById<T>(int id) where T : View
        {
            return decor.FindViewById<T>(id);
        }
    }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams()
            : base(MatchParent, MatchParent)
        {
        }

        public GravityFlags Gravity { get; set; }

        public float DimAmount { get; set; }

        public int WindowAnimations { get; set; }
    }

    public enum WindowFeatures
    {
        OptionsPanel = 0,
        NoTitle = 1,
        Progress = 2,
        ActionBar = 8,
    }

    [Flags]
    public enum WindowManagerFlags
    {
        DimBehind = 2,
        NotFocusable = 8,
        NotTouchable = 16,
        KeepScreenOn = 128,
        Fullscreen = 1024,
        Secure = 8192,
        TranslucentStatus = 67108864,
        DrawsSystemBarBackgrounds = int.MinValue,
    }

    [Flags]
    public enum SoftInput
    {
        StateUnspecified = 0,
        StateUnchanged = 1,
        StateHidden = 2,
        StateAlwaysHidden = 3,
        StateVisible = 4,
        StateAlwaysVisible = 5,
        AdjustUnspecified = 0,
        AdjustResize = 16,
        AdjustPan = 32,
        AdjustNothing = 48,
    }

    [Flags]
    public enum GravityFlags
    {
        NoGravity = 0,
        CenterHorizontal = 1,
        Left = 3,
        Right = 5,
        CenterVertical = 16,
        Center = 17,
        Top = 48,
        Bottom = 80,
        Start = 8388611,
        End = 8388613,
    }
}
