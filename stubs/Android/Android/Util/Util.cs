// Stand-in for Mono.Android's Android.Util: the screen's display metrics (a fixed 1080x1920
// phone at density 3), dimension conversion and Log's stack trace text.
using System;

namespace Android.Util
{
    public class DisplayMetrics : Java.Lang.Object
    {
        public int WidthPixels { get; set; } = 1080;

        public int HeightPixels { get; set; } = 1920;

        public float Density { get; set; } = 3f;

        public float ScaledDensity { get; set; } = 3f;

        public float Xdpi { get; set; } = 480f;
    }

    public enum ComplexUnitType
    {
        Dip = 1,
        Sp = 2,
        Pt = 3,
        In = 4,
        Mm = 5,
    }

    public class TypedValue : Java.Lang.Object
    {
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            switch (unit)
            {
                case ComplexUnitType.Dip: return value * metrics.Density;
                case ComplexUnitType.Sp: return value * metrics.ScaledDensity;
                case ComplexUnitType.Pt: return value * metrics.Xdpi / 72f;
                case ComplexUnitType.In: return value * metrics.Xdpi;
                case ComplexUnitType.Mm: return value * metrics.Xdpi / 25.4f;
                default: return value;
            }
        }
    }

    public sealed class Log : Java.Lang.Object
    {
        /// <summary>
        /// The throwable's type, message and stack trace.
        /// </summary>
        public static string GetStackTraceString(Java.Lang.Throwable tr)
        {
            return tr?.ToString() ?? "";
        }
    }
}
