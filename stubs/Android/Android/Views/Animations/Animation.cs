// Stand-in for Mono.Android's Android.Views.Animations: animations only draw, so loading one
// gives an object that does nothing.
using Android.Content;

namespace Android.Views.Animations
{
    public class Animation : Java.Lang.Object
    {
    }

    public static class AnimationUtils
    {
        public static Animation LoadAnimation(Context context, int id)
        {
            return new Animation();
        }
    }
}
