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

        public Configuration Configuration { get; } = new Configuration();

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
            return (int)Math.Round(GetDimension(id));
        }

        public int GetDimensionPixelOffset(int id)
        {
            return (int)GetDimension(id);
        }

        public int GetInteger(int id)
        {
            return ResourceTable.GetInteger(id);
        }

        public bool GetBoolean(int id)
        {
            return ResourceTable.GetBoolean(id);
        }

        public Drawable GetDrawable(int id)
        {
            return new Drawable(id);
        }

        public Drawable GetDrawable(int id, Theme theme)
        {
            return GetDrawable(id);
        }

        public int GetIdentifier(string name, string defType, string defPackage)
        {
            return ResourceTable.Id(defType, name);
        }

        public string GetResourceEntryName(int resid)
        {
            foreach (string kind in new[] { "id", "layout", "string", "drawable", "color" })
            {
                string name = ResourceTable.Name(kind, resid);
                if (name != null)
                    return name;
            }
            throw new NotFoundException("Resource ID #0x" + resid.ToString("x"));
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

    public class Configuration : Java.Lang.Object
    {
        public UiMode UiMode { get; set; } = UiMode.NightNo | UiMode.TypeNormal;
    }

    [Flags]
    public enum UiMode
    {
        NightMask = 48,
        NightNo = 16,
        NightYes = 32,
        TypeNormal = 1,
    }

    public class ColorStateList : Java.Lang.Object
    {
        public ColorStateList(Color color)
        {
            DefaultColor = color.ToArgb();
        }

        public int DefaultColor { get; }

        public static ColorStateList ValueOf(Color color)
        {
            return new ColorStateList(color);
        }
    }
}
