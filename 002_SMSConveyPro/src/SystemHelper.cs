/*
 * Converts a density-independent length to whole device pixels using the display density of the
 * given resources.
 */
using Android.App;
using Android.Content;
using Android.Net;

namespace SMSConveyPro
{
    public class SystemHelper
    {
        public static int ConvertDpToPixel(Android.Content.Res.Resources resource, int dp)
        {
            float scale = resource.DisplayMetrics.Density;
            // Adding 0.5 before truncating rounds to nearest for non-negative input, e.g. 3 dp at
            // density 1.5 gives 4.5 + 0.5 = 5 pixels.
            int pixel = (int)(dp * scale + 0.5);
            return pixel;
        }
    }
}
