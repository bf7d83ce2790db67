// Stand-ins for the other Android-only libraries the apps use: Firebase Analytics (logged events
// and user properties are kept), RoundedImageView (an ImageView), Mono.Data.Sqlite's
// SqliteConnection.CreateFile, Xamarians.CropImage (there is no crop screen, so the image comes
// back as it was), and the resource classes of AppCenter Push and SQLite.Net that 002's
// resource designer writes its ids into.
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Widget;

namespace Firebase.Analytics
{
    public sealed class FirebaseAnalytics : Java.Lang.Object
    {
        static readonly FirebaseAnalytics instance = new FirebaseAnalytics();

        /// <summary>
        /// Every event logged, in order (name and parameters).
        /// </summary>
        public static List<KeyValuePair<string, Bundle>> Events { get; } = new List<KeyValuePair<string, Bundle>>();

        /// <summary>
        /// The user properties set.
        /// </summary>
        public static Dictionary<string, string> UserProperties { get; } = new Dictionary<string, string>();

        public static FirebaseAnalytics GetInstance(Context context)
        {
            return instance;
        }

        public void LogEvent(string name, Bundle @params)
        {
            lock (Events)
                Events.Add(new KeyValuePair<string, Bundle>(name, @params));
        }

        public void SetUserProperty(string name, string value)
        {
            lock (UserProperties)
                UserProperties[name] = value;
        }
    }
}

namespace ImageViews.Rounded
{
    public class RoundedImageView : ImageView
    {
        public RoundedImageView(Context context)
            : base(context)
        {
        }

        public RoundedImageView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }
    }
}

namespace Mono.Data.Sqlite
{
    public sealed class SqliteConnection
    {
        /// <summary>
        /// Creates an empty database file (an existing one is emptied).
        /// </summary>
        public static void CreateFile(string databaseFileName)
        {
            File.Create(databaseFileName).Close();
        }
    }
}

namespace Xamarians.CropImage
{
    public class CropImageService
    {
        public static CropImageService Instance { get; } = new CropImageService();

        public Task<CropResult> CropImage(string filePath)
        {
            return Task.FromResult(new CropResult { FilePath = filePath, IsSuccess = File.Exists(filePath) });
        }
    }

    public class CropResult
    {
        public string FilePath { get; set; }

        public bool IsSuccess { get; set; }
    }
}

namespace Microsoft.AppCenter.Push.Android
{
    public partial class Resource
    {
        public partial class Drawable
        {
            public static int ic_stat_notify_dot;
        }

        public partial class String
        {
            public static int library_name;
        }
    }
}

namespace SQLite.Net.Platform.XamarinAndroid
{
    public partial class Resource
    {
        public partial class String
        {
            public static int ApplicationName;

            public static int Hello;
        }
    }
}
