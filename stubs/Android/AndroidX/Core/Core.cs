// Stand-in for Xamarin.AndroidX.Core: ContextCompat / ResourcesCompat (resource and permission
// helpers over the platform calls) and NestedScrollView.
using System;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Widget;

namespace AndroidX.Core.Content
{
    public class ContextCompat : Java.Lang.Object
    {
        public static int GetColor(Context context, int id)
        {
            return context.Resources.GetColor(id).ToArgb();
        }

        public static ColorStateList GetColorStateList(Context context, int id)
        {
            return context.Resources.GetColorStateList(id);
        }

        public static Drawable GetDrawable(Context context, int id)
        {
            return context.Resources.GetDrawable(id);
        }

        public static Permission CheckSelfPermission(Context context, string permission)
        {
            return context.CheckSelfPermission(permission);
        }

        public static void StartForegroundService(Context context, Intent intent)
        {
            context.StartService(intent);
        }
    }
}

namespace AndroidX.Core.Content.Res
{
    public class ResourcesCompat : Java.Lang.Object
    {
        public static Typeface GetFont(Context context, int id)
        {
            return Typeface.Default;
        }

        public static Drawable GetDrawable(global::Android.Content.Res.Resources res, int id, global::Android.Content.Res.Resources.Theme theme)
        {
            return res.GetDrawable(id);
        }

        public static int GetColor(global::Android.Content.Res.Resources res, int id, global::Android.Content.Res.Resources.Theme theme)
        {
            return res.GetColor(id).ToArgb();
        }
    }
}

namespace AndroidX.Core.Content.Resources
{
    /// <summary>
    /// The same helper under the namespace some callers use.
    /// </summary>
    public class ResourcesCompat : AndroidX.Core.Content.Res.ResourcesCompat
    {
    }
}

namespace AndroidX.Core.Widget
{
    public class NestedScrollView : FrameLayout
    {
        public NestedScrollView(Context context)
            : base(context)
        {
        }

        public NestedScrollView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public NestedScrollView(Context context, IAttributeSet attrs, int defStyleAttr)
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
}
