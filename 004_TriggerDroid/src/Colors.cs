/*
 * Resolves color and color-state-list resource ids. On API 23 and above it uses the resource
 * overloads that take a theme; below that it uses the older overloads, which take none.
 */
using Android.Content;
using Android.OS;
using Android.Content.Res;
using Android.Graphics;

namespace Trigger.Droid
{
    public static class Colors
    {
        /// <summary>
        /// textColor is a resource id, not a color value; on API 23 and above the result follows
        /// the context's current theme.
        /// </summary>
        public static Color GetColor(Context context, int textColor)
        {
            if ((int)Build.VERSION.SdkInt >= 23)
            {
                return context.Resources.GetColor(textColor, context.Theme);
            }
            else
            {
                return context.Resources.GetColor(textColor);
            }
        }

        public static ColorStateList GetColorStateList(Context context, int textColor)
        {
            if ((int)Build.VERSION.SdkInt >= 23)
            {
                return context.Resources.GetColorStateList(textColor, context.Theme);
            }
            else
            {
                return context.Resources.GetColorStateList(textColor);
            }
        }
    }
}
