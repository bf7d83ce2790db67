// Stand-in for Mono.Android's Android.Content.Res.Resources: the app's strings, colours,
// dimensions and arrays, read from its Resources/values/*.xml by resource id.
using System;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;

namespace Android.Content.Res
{
    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources Instance = new Resources();

        public Resources()
        {
            DisplayMetrics = new DisplayMetrics();
        }

        public DisplayMetrics DisplayMetrics { get; }

        /// <summary>
        /// Returns the app's resources, where Android's holds only framework ones.
        /// </summary>
        public static Resources System => Instance;

        public string GetString(int id)
        {
            return ResourceTable.GetString(id);
        }

        public string[] GetStringArray(int id)
        {
            return ResourceTable.GetStringArray(id);
        }

        public Color GetColor(int id)
        {
            return new Color(ResourceTable.GetColor(id));
        }

        public Color GetColor(int id, Theme theme)
        {
            return GetColor(id);
        }

        public ColorStateList GetColorStateList(int id)
        {
            return new ColorStateList(GetColor(id));
        }

        public ColorStateList GetColorStateList(int id, Theme theme)
        {
            return GetColorStateList(id);
        }

        public float GetDimension(int id)
        {
            return ResourceTable.GetDimension(id, DisplayMetrics.Density);
        }

        public int GetDimensionPixelSize(int id)
        {
            // Rounds halves to even and may give 0, where Android rounds halves up and keeps
            // nonzero sizes at least one pixel.
            return (int)Math.Round(GetDimension(id));
        }

        public Drawable GetDrawable(int id)
        {
            return new Drawable(id);
        }

        public class Theme : Java.Lang.Object
        {
        }

        public class NotFoundException : Exception
        {
            public NotFoundException(string message)
                : base(message)
            {
            }
        }
    }

    public class ColorStateList : Java.Lang.Object
    {
        public ColorStateList(Color color)
        {
            DefaultColor = color.ToArgb();
        }

        public int DefaultColor { get; }
    }
}
