// Stand-in for Mono.Android's Android.Provider: the content provider contracts the apps name
// (contacts phone data, MediaStore files, openable columns) as URIs and column names.
using Uri = Android.Net.Uri;

namespace Android.Provider
{
    public sealed class ContactsContract : Java.Lang.Object
    {
        public static class CommonDataKinds
        {
            public static class Phone
            {
                public const string ContentItemType = "vnd.android.cursor.item/phone_v2";
            }
        }
    }

    public static class OpenableColumns
    {
        public const string DisplayName = "_display_name";
        public const string Size = "_size";
    }

    public sealed class MediaStore : Java.Lang.Object
    {
        public static class IMediaColumns
        {
            public const string DisplayName = "_display_name";
            public const string MimeType = "mime_type";
            public const string RelativePath = "relative_path";
        }

        public static class Files
        {
            public static Uri GetContentUri(string volumeName)
            {
                return Uri.Parse("content://media/" + volumeName + "/file");
            }
        }

        public static class Images
        {
            public static class ImageColumns
            {
                public const string Data = "_data";
            }
        }
    }
}
