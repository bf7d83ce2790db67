using System;
using System.IO;
using Android.App;
using Android.Runtime;
using Firebase.Analytics;

namespace Trigger.Droid
{
    /// <summary>
    /// The app object, created before the first screen. It holds the app-wide services every
    /// screen reaches through its static members.
    /// </summary>
    [Application]
    public class App : Application
    {
        public static DbSqliteAsync Database { get; private set; }
        public static ApiCallHelper ApiCallHelper { get; private set; }
        public static RefreshAuthorityToken RefreshAuthorityToken { get; private set; }
        public static FirebaseAnalytics FirebaseAnalytics { get; private set; }

        public App(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// The environment must be configured before the API helper is used; the database file
        /// lives in the app's own files folder.
        /// </summary>
        public override void OnCreate()
        {
            base.OnCreate();
            EnvConfig.Configure();
            Database = new DbSqliteAsync(Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "trigger.db3"));
            ApiCallHelper = new ApiCallHelper();
            RefreshAuthorityToken = new RefreshAuthorityToken();
            FirebaseAnalytics = FirebaseAnalytics.GetInstance(this);
        }
    }
}
