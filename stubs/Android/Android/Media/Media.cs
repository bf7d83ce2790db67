// Stand-in for Mono.Android's Android.Media: image EXIF tags (none are read here, as if the
// image carried none) and the media player, which the apps only name.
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
    }

    public class MediaPlayer : Java.Lang.Object
    {
    }
}
