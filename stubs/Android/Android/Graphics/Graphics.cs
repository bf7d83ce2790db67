// Stand-in for the rest of Mono.Android's Android.Graphics the apps touch: bitmaps (kept as the
// image file's bytes and its size read from the PNG/JPEG header; nothing is decoded or
// re-encoded), canvas, matrix, rect and typefaces, which only draw.
using System.IO;

namespace Android.Graphics
{
    public class Bitmap : Java.Lang.Object
    {
        internal Bitmap(byte[] data, int width, int height)
        {
            Data = data;
            Width = width;
            Height = height;
        }

        internal byte[] Data { get; }

        public int Width { get; }

        public int Height { get; }

        public static Bitmap CreateBitmap(int width, int height, Config config)
        {
            return new Bitmap(new byte[0], width, height);
        }

        public static Bitmap CreateBitmap(Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
        {
            // Only the matrix rotation is used, to swap width and height; x and y are ignored and
            // nothing is cropped or turned, where Android returns that region transformed.
            bool turned = m != null && (m.Rotation % 180) != 0;
            return new Bitmap(source.Data, turned ? height : width, turned ? width : height);
        }

        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            return new Bitmap(src.Data, dstWidth, dstHeight);
        }

        /// <summary>
        /// Writes the image (its original bytes).
        /// </summary>
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            // Format and quality are ignored and the file's bytes are written unchanged, so a PNG
            // stays PNG under Jpeg, where Android encodes the pixels.
            stream.Write(Data, 0, Data.Length);
            return true;
        }

        public enum CompressFormat
        {
            Jpeg = 0,
            Png = 1,
        }

        public sealed class Config : Java.Lang.Object
        {
            Config()
            {
            }

            public static Config Argb8888 { get; } = new Config();
        }
    }

    public class BitmapFactory : Java.Lang.Object
    {
        public static Bitmap DecodeFile(string pathName, Options opts)
        {
            if (!File.Exists(pathName))
                return null;
            byte[] data = File.ReadAllBytes(pathName);
            return Decode(data, opts);
        }

        static Bitmap Decode(byte[] data, Options opts)
        {
            if (!ReadSize(data, out int width, out int height))
                return null;
            if (opts != null)
            {
                opts.OutWidth = width;
                opts.OutHeight = height;
                if (opts.InJustDecodeBounds)
                    return null;
            }
            // InSampleSize is ignored, so the bitmap keeps the full size, where Android divides
            // both sides by it.
            return new Bitmap(data, width, height);
        }

        /// <summary>
        /// The size of a PNG (IHDR) or JPEG (first SOF segment) image.
        /// </summary>
        static bool ReadSize(byte[] d, out int width, out int height)
        {
            width = height = 0;
            if (d.Length > 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
            {
                width = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
                height = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
                return true;
            }
            if (d.Length > 4 && d[0] == 0xff && d[1] == 0xd8)
            {
                int i = 2;
                while (i + 9 < d.Length && d[i] == 0xff)
                {
                    int marker = d[i + 1];
                    int length = (d[i + 2] << 8) | d[i + 3];
                    if (marker >= 0xc0 && marker <= 0xcf && marker != 0xc4 && marker != 0xc8 && marker != 0xcc)
                    {
                        height = (d[i + 5] << 8) | d[i + 6];
                        width = (d[i + 7] << 8) | d[i + 8];
                        return true;
                    }
                    i += 2 + length;
                }
            }
            return false;
        }

        public class Options : Java.Lang.Object
        {
            public bool InJustDecodeBounds { get; set; }

            public int InSampleSize { get; set; }

            public int OutWidth { get; internal set; }

            public int OutHeight { get; internal set; }
        }
    }

    public class Canvas : Java.Lang.Object
    {
        public Canvas(Bitmap bitmap)
        {
            Width = bitmap.Width;
            Height = bitmap.Height;
        }

        public int Width { get; }

        public int Height { get; }
    }

    public class Matrix : Java.Lang.Object
    {
        internal float Rotation { get; private set; }

        public bool PreRotate(float degrees)
        {
            Rotation += degrees;
            return true;
        }
    }

    public class Rect : Java.Lang.Object
    {
        public int Left { get; set; }

        public int Top { get; set; }

        public int Right { get; set; }

        public int Bottom { get; set; }

        public void Set(int left, int top, int right, int bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }
    }

    public class Typeface : Java.Lang.Object
    {
        Typeface()
        {
        }

        public static Typeface Default { get; } = new Typeface();
    }
}
