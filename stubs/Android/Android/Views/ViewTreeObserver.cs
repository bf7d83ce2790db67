// Stand-in for Mono.Android's Android.Views.ViewTreeObserver: global layout listeners. Nothing is
// laid out here, so no listener is ever called.
using Android.Runtime;

namespace Android.Views
{
    public sealed class ViewTreeObserver : Java.Lang.Object
    {
        public void RemoveOnGlobalLayoutListener(IOnGlobalLayoutListener victim)
        {
        }

        public interface IOnGlobalLayoutListener : IJavaObject
        {
            void OnGlobalLayout();
        }
    }
}
