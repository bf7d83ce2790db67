// Stand-in for Mono.Android's Android.Views.Window: the top of an activity's or dialog's view
// tree (DecorView, holding the content frame). Window sizes, backgrounds and the
// soft input mode only draw.
using System;
using Android.Content;
using Android.Widget;

namespace Android.Views
{
    public class Window : Java.Lang.Object
    {
        readonly FrameLayout decor;
        readonly FrameLayout content;

        internal Window(Context context)
        {
            decor = new FrameLayout(context);
            content = new FrameLayout(context) { Id = Android.Resource.Id.Content };
            decor.AddView(content);
        }

        public View DecorView => decor;

        internal ViewGroup Content => content;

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
    }

    public enum WindowFeatures
    {
        NoTitle = 1,
    }

    [Flags]
    public enum SoftInput
    {
        StateAlwaysHidden = 3,
        AdjustResize = 16,
        AdjustPan = 32,
    }
}
