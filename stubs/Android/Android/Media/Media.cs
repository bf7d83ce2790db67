// Stand-in for Mono.Android's Android.Media: image EXIF tags (none are read here, as if the
// image carried none) and the media player (nothing plays).
namespace Android.Media
{
    public class ExifInterface : Java.Lang.Object
    {
        public const string TagOrientation = "Orientation";

        public ExifInterface(string filename)
        {
        }

        public string GetAttribute(string tag)
        {
            return null;
        }

        public int GetAttributeInt(string tag, int defaultValue)
        {
            return defaultValue;
        }
    }

    public class MediaPlayer : Java.Lang.Object
    {
        public static MediaPlayer Create(Android.Content.Context context, int resid)
        {
            return new MediaPlayer();
        }

        public bool IsPlaying { get; private set; }

        public void Start()
        {
            IsPlaying = true;
        }

        public void Stop()
        {
            IsPlaying = false;
        }

        public void Release()
        {
            IsPlaying = false;
        }
    }
}
