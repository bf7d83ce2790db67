/*
 * Helpers for choosing, checking and opening attachments. One builds a system document-picker
 * request limited to office, text and PDF MIME types. The others check a chosen item's type and
 * byte size, or open a web address in another app. The type check maps the item's MIME type back
 * to an extension and matches it against the fixed extension list.
 */
using System.Linq;
using Android.Content;
using Android.Net;
using Android.Webkit;
using AndroidX.Fragment.App;

namespace Trigger.Droid
{
    public static class AttachmentUtility
    {
        /// <summary>
        /// A new array is returned on each call, so a caller that edits it can't change the list
        /// seen by later checks.
        /// </summary>
        public static string[] FileExtensionList()
        {
            string[] validFileExtentions = { "xls", "xlsx", "rtf",  "doc", "docx", "ppt", "pptx",  "txt", "pdf" };
            return validFileExtentions;
        }

        public static Intent OpenDocumentIntent()
        {
            var intent = new Intent(Intent.ActionOpenDocument);
            intent.AddCategory(Intent.CategoryOpenable);
            // The wildcard type is set so that the extra MIME list below decides which items the
            // picker offers.
            intent.SetType("*/*");
            string[] mimeTypes = new string[]{ "text/plain",                                              //txt
                                               "application/vnd.ms-excel",                                //xls
                                               "application/rtf",                                         //rtf
                                               "application/msword",                                      // doc
                                               "application/vnd.openxmlformats-officedocument.wordprocessingml.document", //.docx
                                               "application/vnd.ms-powerpoint",
                                               "application/vnd.openxmlformats-officedocument.presentationml.presentation", //.ppt  , x=pptx
                                               "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet", //.xlsx
                                               "text/richtext",                                              //.rtf
                                               "application/x-rtf", //rtf
                                               "application/pdf"};                                             //pdf


            intent.PutExtra(Intent.ExtraMimeTypes, mimeTypes);

            return intent;
        }

        public static bool IsValidFile(FragmentActivity activity,  Uri uri)
        {
            ContentResolver contentResolver = activity.ContentResolver;
            MimeTypeMap mime = MimeTypeMap.Singleton;
            // The MIME type from the resolver is turned back into an extension, so
            // "application/pdf" gives "pdf". An unknown type gives null, which matches no list
            // entry, so the check returns false.
            var fileExtension = mime.GetExtensionFromMimeType(contentResolver.GetType(uri));
            return FileExtensionList().Any(x => x == fileExtension?.ToLower());
        }

        public static bool IsValidFileSize(long fileSize)
        {
            // The limit is in bytes and inclusive: 3,000,000 passes and 3,000,001 fails.
            return fileSize <= 3000000L;
        }
        public static void OpenCloudUrl(Context context, string cloudUrl)
        {
            var uri = Android.Net.Uri.Parse(cloudUrl).NormalizeScheme();
            context.StartActivity(new Android.Content.Intent(Android.Content.Intent.ActionView, uri));
        }
    }
}
