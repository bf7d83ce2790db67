/*
 * Static helpers shared across the app. They keep string settings in a private shared-preferences
 * file, post a persistent status-bar notification, show a simple message dialog and read or write
 * DB_Group and DB_Group_EXT rows with SQLite. Every database helper opens its own SQLiteConnection
 * per call, to Constant.DBPath or to a path the caller gives. The single-row helpers rethrow
 * failures, while the path-based list readers and ExistGroupData turn any exception into null or
 * false. The nested JsoupServerCall task fetches the app's Google Play page in the background,
 * compares the version listed there with the installed one, and then sets a MainActivity button's
 * icon on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using System.IO;
using Android.Widget;
using Android.Net;
using Mono.Data.Sqlite;
using System.Linq.Expressions;
using SQLite;
using Android.Graphics;
using System.Threading;
using Android.Media;
using MediaPlayer = Android.Media.MediaPlayer;
using Java.Lang;
using SMSConveyPro.Constants;
using Android.App;
using Android.OS;
using Org.Jsoup;

namespace SMSConveyPro
{
    public class Function
    {
        /// <summary>
        /// Returns "" rather than null for a missing key, so callers can compare the result
        /// directly. For example, "ISCreateDB" reads as "" until CreateDataBase has stored "Y".
        /// </summary>
        public static string ReadData(Context context, string key)
        {
            var pref = context.GetSharedPreferences("BRAVELIN", FileCreationMode.Private);

            
            if (!pref.Contains(key))
            {
                return "";
            }

            return pref.GetString(key, string.Empty);
        }

        /// <summary>
        /// Commit writes synchronously and blocks until the value is stored, unlike Apply.
        /// </summary>
        public static void WriteData(Context context, string key, string value)
        {
            var pref = context.GetSharedPreferences("BRAVELIN", FileCreationMode.Private);

            var editor = pref.Edit();
            editor.PutString(key, value);
            editor.Commit();
        }

        /// <summary>
        /// Posts or replaces the single ongoing notification that uses tag "SMSConvey" and id 1,
        /// and tapping it opens an activity of the given type. Passing isRuning as false adds a
        /// sub-text for the stopped state. Any exception is shown in a dialog instead of
        /// propagating.
        /// </summary>
        public static void SendNotification(Context context, Type type, bool isRuning = true)
        {
            try
            {
                Intent resultIntent = new Intent(context, type);

                // UpdateCurrent keeps the pending intent usable for every tap on the
                // notification.
                PendingIntent pendingIntent = PendingIntent.GetActivity(context, 0, resultIntent, PendingIntentFlags.UpdateCurrent);
                NotificationManager notificationManager = context.GetSystemService(Context.NotificationService) as NotificationManager;

                // channelId and channelName identify the channel used on Android 8 and newer.
                string channelId = "smsconvey";
                string channelName = "bravelin";

                Notification.Builder notification = new Notification.Builder(context);
                // Notification channels exist only from API 26 (O), where a notification without a
                // channel is not shown. Creating an existing channel id again does not add a
                // second channel.
                if (Build.VERSION.SdkInt >= BuildVersionCodes.O)
                {
                    notificationManager.CreateNotificationChannel(new NotificationChannel(channelId, channelName, NotificationImportance.Default));
                    notification.SetChannelId(channelId);
                }
                notification.SetSmallIcon(Resource.Drawable.conveysmsicon);
                notification.SetContentIntent(pendingIntent);
                // With AutoCancel false and SetOngoing true, the notification survives a tap and
                // cannot be swiped away.
                notification.SetAutoCancel(false);


                notification.SetOngoing(true);
                notification.SetDefaults(NotificationDefaults.Lights);
                notification.SetContentTitle("SMSConvey");
                notification.SetContentText("클릭하면 설정화면으로 이동합니다.");

                if (!isRuning)
                {
                    notification.SetSubText("(동작 중지중....)");
                }

                // Every call uses the same tag and id, so each call replaces the previous
                // notification instead of adding another.
                notificationManager.Notify("SMSConvey", 1, notification.Build());
            }
            catch (System.Exception ex)
            {
                OpenDialogAction(context, "에러", ex.Message);
            }
        }

        /// <summary>
        /// The dialog's whole content is a single TextView with no buttons, so the user closes it
        /// with the back key.
        /// </summary>
        public static void OpenDialogAction(Android.Content.Context context, string title, string content)
        {
            Android.App.Dialog dialog = new Android.App.Dialog(context);

            TextView textView = new TextView(context);
            textView.Text = content;

            dialog.SetContentView(textView);
            dialog.SetTitle(title);
            dialog.Show();
        }

        #region  DB 작업
        /// <summary>
        /// Creates the database file at Constant.DBPath. The "ISCreateDB" flag is written only when
        /// that succeeds; an IOException is shown as a toast and leaves the flag unset.
        /// </summary>
        public static void CreateDataBase(Context context)
        {
            try
            {
                SqliteConnection.CreateFile(Constant.DBPath);

                WriteData(context, "ISCreateDB", "Y");
            }
            catch (IOException ex)
            {
                var text = string.Format("The database failed to create - reason {0}", ex.Message);
                var duration = ToastLength.Long;
                var toast = Toast.MakeText(context, text, duration);
                toast.Show();
            }
        }

        /// <summary>
        /// Only the name "DB_Group" is recognised, and any other name does nothing. sqlite-net's
        /// CreateTable creates the table from the class mapping, or adds missing columns to a table
        /// that already exists.
        /// </summary>
        public static void CreateTable(string tableName)
        {
            try
            {
                // The second SQLiteConnection argument makes sqlite-net store DateTime values as
                // ticks; every helper here passes true.
                var db = new SQLiteConnection(Constant.DBPath, true);

                if (tableName == "DB_Group")
                    db.CreateTable<DB_Group>();
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Exceptions reach the caller unchanged, so a failed insert surfaces in the code that
        /// called it, such as SaveEvent.
        /// </summary>
        public static void InsertData(DB_Group data)
        {
            try
            {
                var db = new SQLiteConnection(Constant.DBPath, true);

                db.Insert(data);
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// sqlite-net's Update finds the row by the type's primary key. The object should therefore
        /// come from an earlier lookup, as SaveEvent's does through GetGroupData.
        /// </summary>
        public static void UpdateData(DB_Group data)
        {
            try
            {
                var db = new SQLiteConnection(Constant.DBPath, true);

                db.Update(data);
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Looks the row up first and deletes it only if it exists, so an unknown key is ignored
        /// without error.
        /// </summary>
        public static void DeleteData(int key)
        {
            try
            {

                var item = GetGroupData(key);

                if (item != null)
                {
                    var db = new SQLiteConnection(Constant.DBPath, true);

                    db.Delete(item);
                }
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// sqlite-net turns the Where lambda into SQL. FirstOrDefault gives null when no row has
        /// that ID; for example, key 42 on an empty table returns null.
        /// </summary>
        public static DB_Group GetGroupData(int key)
        {
            DB_Group item = null;

            try
            {
                var db = new SQLiteConnection(Constant.DBPath, true);

                item = db.Table<DB_Group>().Where(c => c.ID == key).FirstOrDefault();
            }
            catch (System.Exception)
            {
                throw;
            }

            return item;
        }

        /// <summary>
        /// Reads every DB_Group row in the database at path. An empty table gives an empty list,
        /// and any failure, such as a missing table, gives null, so callers must tell null from
        /// empty.
        /// </summary>
        public static List<DB_Group> GetGroupData(string path)
        {
            List<DB_Group> items = new List<DB_Group>();

            try
            {
                var db = new SQLiteConnection(path, true);

                var table = db.Table<DB_Group>();

                items = table.ToList();
            }
            catch (System.Exception)
            {
                return null;
            }

            return items;
        }

        /// <summary>
        /// GetTableInfo lists the columns of DB_Group, and an empty list means that table is absent
        /// from the file. Errors while opening or querying the file also give false.
        /// </summary>
        public static bool ExistGroupData(string path)
        {
            bool result = false;

            try
            {
                var db = new SQLiteConnection(path, true);

                var table = db.GetTableInfo("DB_Group");

                if (table == null || table.Count == 0)
                    result = false;
                else
                    result = true;
            }
            catch (System.Exception)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Same contract as the DB_Group list reader: an empty list when there are no rows, and
        /// null on any failure.
        /// </summary>
        public static List<DB_Group_EXT> GetGroupExtData(string path)
        {
            List<DB_Group_EXT> items = new List<DB_Group_EXT>();

            try
            {
                var db = new SQLiteConnection(path, true);

                var table = db.Table<DB_Group_EXT>();

                items = table.ToList();
            }
            catch (System.Exception)
            {
                return null;
            }

            return items;
        }

        /// <summary>
        /// Looks up one DB_Group_EXT row by ID in Constant.DBPath. It returns null when the row is
        /// absent and rethrows any exception.
        /// </summary>
        public static DB_Group_EXT GetGroupExtData(int key)
        {
            DB_Group_EXT item = null;

            try
            {
                var db = new SQLiteConnection(Constant.DBPath, true);

                item = db.Table<DB_Group_EXT>().Where(c => c.ID == key).FirstOrDefault();
            }
            catch (System.Exception)
            {
                throw;
            }

            return item;
        }

        private int findNumberRecords(string path)
        {
            try
            {
                var db = new SQLiteAsyncConnection(path, true);

                return 0;
            }
            catch (SQLiteException)
            {
                return -1;
            }
        }

        #endregion

        #region Sms Service 작업

        /// <summary>
        /// DoInBackground runs off the UI thread and returns "Y" or "N". OnPostExecute then
        /// receives that value on the UI thread and sets the icon of googlePlayButton on the
        /// MainActivity given to the constructor.
        /// </summary>
        public class JsoupServerCall : AsyncTask
        {
            private readonly MainActivity activity;

            public JsoupServerCall(MainActivity activity)
            {
                this.activity = activity;
            }

            protected override Java.Lang.Object DoInBackground(params Java.Lang.Object[] @params)
            {
                try
                {
                    // Fetches the store page with a 30-second timeout and keeps only the page's
                    // visible text.
                    var doc = Jsoup.Connect("https://play.google.com/store/apps/details?id=kr.bravelin.SMSConvey&hl=en")
                    .Timeout(30000)
                    .UserAgent("Mozilla/5.0 (Windows; U; WindowsNT 5.1; en-US; rv1.8.1.6) Gecko/20070725 Firefox/2.0.0.6")
                    .Referrer("http://www.google.com")
                    .Get()
                    .Text();

                    // Takes the first word after the first "Current Version" text on the page. If
                    // the marker is absent, parts[1] throws and the result is "N".
                    var parts = doc.Split(new string[] { "Current Version" }, StringSplitOptions.None);
                    // For example, text containing "Current Version 1.2.3 Requires" gives "1.2.3".
                    var latestVersion = parts[1].Trim().Split(' ')[0];

                    var packageInfo = activity.PackageManager.GetPackageInfo(activity.PackageName, Android.Content.PM.PackageInfoFlags.Activities);
                    var currentVersion = packageInfo.VersionName;

                    string result = "N";

                    // Any difference counts as an update, with no ordering of version numbers. For
                    // example, a listed "1.2.3" against an installed "1.2.4" still gives "Y".
                    if (latestVersion.Trim() != currentVersion.Trim())
                    {
                        result = "Y";
                    }

                    return result;
                }
                catch
                {
                    // Any failure, such as no network or a changed page layout, reports that there
                    // is no update.
                    return "N";
                }
            }

            protected override void OnPostExecute(Java.Lang.Object result)
            {
                base.OnPostExecute(result);

                // Both background paths return a string, so result here is either "Y" or "N".
                if (result.ToString() == "Y")
                {
                    Toast.MakeText(activity, "업데이트 항목이 있습니다.\r\n우측상단[↓] 버튼으로 업데이트 해주세요.", ToastLength.Long).Show();
                    activity.googlePlayButton.SetImageResource(Resource.Drawable.freeupdateicon);
                }
                else
                {
                    activity.googlePlayButton.SetImageResource(Resource.Drawable.updatechecked);
                }
            }
        }
        #endregion
    }
}
