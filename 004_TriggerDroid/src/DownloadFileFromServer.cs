/*
 * Downloads a file from a web address on a background thread and saves it in the public Downloads
 * folder. It saves through MediaStore on API 29 and above, or to a direct file path below that.
 * Any failure during the download or the save gives a null result, which OnPostExecute reports to
 * the IDownloadResponse callback as false; a saved file gives true. Callers pass the address as
 * the first execute argument.
 */
using Android.OS;
using Java.IO;
using Java.Net;
using System;
using System.IO;
using Android.Content;
using Uri = Android.Net.Uri;
using Environment = Android.OS.Environment;
using OS = Android.OS;
using Android.Net;
using Android.Database;
using Android.Provider;

namespace Trigger.Droid
{
    public class DownloadFileFromServer :AsyncTask<string,string,string>
    {
        private readonly Context _context;
        /// <summary>
        /// This may be null, and completion is then not reported.
        /// </summary>
        private  readonly IDownloadResponse _downloadResponse;

        public DownloadFileFromServer(Context context,IDownloadResponse downloadResponse)
        {
            _context = context;
            _downloadResponse = downloadResponse;
        }
        protected override void OnPreExecute()
        {
            base.OnPreExecute();
        }

        /// <summary>
        /// Runs on the UI thread and reports completion, and whether the file was saved: a failed
        /// download gives a null result.
        /// </summary>
        protected override void OnPostExecute(string result)
        {
            _downloadResponse?.DownloadProcessFinished(result != null);
        }

        protected override string RunInBackground(params string[] @params)
        {
            try
            {
                string fileName = Path.GetFileName(@params[0]);
                URL url = new URL(@params[0]);
                URLConnection connection = url.OpenConnection();
                connection.Connect();

                // Each save method reads this stream to its end and then closes it.
                InputStream input = new BufferedInputStream(url.OpenStream());

                if ((int)Build.VERSION.SdkInt >= 29)
                {
                    SavePDFFile(fileName, input);

                }
                else
                {
                    SavePDFFileOlderVersion(fileName, input);
                }
                return fileName;
            }
            catch (Exception)
            {
            }
            // Reached only when the download or the save failed.
            return null;
        }

        private void SavePDFFile(string fileName, InputStream input)
        {
            ContentResolver resolver = null;
            Uri itemUri = null;
            try
            {
                var directory = Environment.DirectoryDownloads;
                ContentValues contentValues = new ContentValues();
                // The new entry is named after the download, typed as PDF whatever its name, and
                // placed under Downloads through the relative path.
                contentValues.Put(MediaStore.IMediaColumns.DisplayName, fileName);
                contentValues.Put(MediaStore.IMediaColumns.MimeType, "application/pdf");
                contentValues.Put(MediaStore.IMediaColumns.RelativePath, directory);
                
                resolver = _context.ContentResolver;
                var collection = MediaStore.Files.GetContentUri("external");
                // Insert creates the MediaStore row and returns its content uri, which both the
                // write below and the cleanup after a failure use.
                itemUri = resolver.Insert(collection, contentValues);

                var pfd = _context.ContentResolver.OpenFileDescriptor(itemUri, "w");

                int count;
                OutputStream output = new FileOutputStream(pfd.FileDescriptor);
                var data = new byte[4096];
                // Copies in 4096-byte chunks until Read returns -1 at the end of the stream. A
                // 10,000-byte file takes three reads, of 4096, 4096 and 1808 bytes.
                while ((count = input.Read(data)) != -1)
                {
                    output.Write(data, 0, count);
                }
                output.Flush();
                output.Close();
                input.Close();

                pfd.Close();
                contentValues.Clear();
                _context.ContentResolver.Update(itemUri, contentValues, null,null);
            }
            catch (Exception )
            {
                // Removes the partly written entry so no empty or cut-short file stays in
                // Downloads, then rethrows so that RunInBackground returns null.
                resolver.Delete(itemUri, null, null);
                throw;
            }
        }

        private void SavePDFFileOlderVersion(string fileName, InputStream input)
        {
            string path = Environment.GetExternalStoragePublicDirectory(Environment.DirectoryDownloads).AbsolutePath;
            // An existing file with the same name in Downloads is replaced, because
            // FileOutputStream truncates it when opening.
            string filePath = System.IO.Path.Combine(path, fileName);
            try
            {
                OutputStream output = new FileOutputStream(filePath);
                int count;
                byte[] data = new byte[4096];
                while ((count = input.Read(data)) != -1)
                {
                    output.Write(data, 0, count);
                }
                output.Flush();
                output.Close();
                input.Close();

            }
            catch (Exception)
            {
                throw;
            }
        }

        public interface IDownloadResponse
        {
            /// <summary>
            /// isDownloaded is true only when RunInBackground returned a file name.
            /// </summary>
            void DownloadProcessFinished(bool isDownloaded);
        }
    }
}
