/*
 * Reads a content uri's display name, its size in bytes and its full contents as a Base64 string,
 * each through the context's content resolver. The name and the size come from the first row of a
 * metadata query.
 */
using Android.Content;
using Android.Net;
using Android.Provider;
using System;
using System.IO;
using Uri = Android.Net.Uri;

namespace Trigger.Droid
{
    public static class FileUtility
    {
        public static string GetFileName(Context context,Uri uri)
        {
            var cursor = context.ContentResolver.Query(uri, null, null, null, null);
            int nameIndex = cursor.GetColumnIndex(OpenableColumns.DisplayName);
            cursor.MoveToFirst();
            return cursor.GetString(nameIndex);
        }

        public static long GetFileSize(Context context, Uri uri)
        {
            var cursor = context.ContentResolver.Query(uri, null, null, null, null);
            int sizeIndex = cursor.GetColumnIndex(OpenableColumns.Size);
            cursor.MoveToFirst();
            return cursor.GetLong(sizeIndex);
        }

        public static string ConvertUriToBase64String(Context context,Uri uri)
        {
            Stream stream = context.ContentResolver.OpenInputStream(uri);
            byte[] inArray;
            using(var memoryStream=new MemoryStream())
            {
                stream.CopyTo(memoryStream);
                // The whole content is held in memory, and Base64 adds a third to its length: a
                // 3,000,000-byte file, the largest IsValidFileSize allows, becomes a
                // 4,000,000-character string.
                inArray = memoryStream.ToArray();
            }
            return Convert.ToBase64String(inArray);
        }
    }
}
