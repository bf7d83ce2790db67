// Stand-in for Mono.Android's Android.Provider: the content provider contracts the apps name
// (contacts phone data, SMS, MediaStore files, openable columns) as URIs and column names.
using Uri = Android.Net.Uri;

namespace Android.Provider
{
    public sealed class ContactsContract : Java.Lang.Object
    {
        public const string Authority = "com.android.contacts";

        public static class CommonDataKinds
        {
            public static class Phone
            {
                public const string ContentItemType = "vnd.android.cursor.item/phone_v2";
                public const string ContentType = "vnd.android.cursor.dir/phone_v2";
                public const string Number = "data1";
                public const string NormalizedNumber = "data4";
                public const string Type = "data2";
                public const string DisplayName = "display_name";
                public const string ContactId = "contact_id";

                public static Uri ContentUri => Uri.Parse("content://com.android.contacts/data/phones");
            }
        }

        public static class Contacts
        {
            public static Uri ContentUri => Uri.Parse("content://com.android.contacts/contacts");

            public static class InterfaceConsts
            {
                public const string Id = "_id";
                public const string DisplayName = "display_name";
                public const string HasPhoneNumber = "has_phone_number";
            }
        }
    }

    public sealed class Telephony : Java.Lang.Object
    {
        public static class Sms
        {
            public static Uri ContentUri => Uri.Parse("content://sms");

            public static class Intents
            {
                public const string SmsReceivedAction = "android.provider.Telephony.SMS_RECEIVED";

                /// <summary>
                /// The message an SMS_RECEIVED broadcast carries (address and body extras).
                /// </summary>
                public static Android.Telephony.SmsMessage[] GetMessagesFromIntent(Android.Content.Intent intent)
                {
                    return new[] { new Android.Telephony.SmsMessage(intent.GetStringExtra("address"), intent.GetStringExtra("body"), intent.GetLongExtra("date", 0)) };
                }
            }

            public static class Inbox
            {
                public static Uri ContentUri => Uri.Parse("content://sms/inbox");
            }
        }

        public static class TextBasedSmsColumns
        {
            public const string Address = "address";
            public const string Body = "body";
            public const string Date = "date";
            public const string Type = "type";
            public const string Read = "read";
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
            public const string Size = "_size";
            public const string Data = "_data";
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
                public const string DisplayName = "_display_name";
            }
        }
    }
}
