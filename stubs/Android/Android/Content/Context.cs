// Stand-in for Mono.Android's Android.Content.Context: access to the app's resources, data
// folder, preferences, system services, and to starting activities and services.
using System;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Net;
using Android.Views;

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        public const string ActivityService = "activity";
        public const string ConnectivityService = "connectivity";
        public const string InputMethodService = "input_method";
        public const string LayoutInflaterService = "layout_inflater";
        public const string NotificationService = "notification";

        static readonly Resources.Theme theme = new Resources.Theme();

        public Context()
        {
        }

        public Context(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public virtual Resources Resources => Resources.Instance;

        public virtual Resources.Theme Theme => theme;

        public virtual ContentResolver ContentResolver => new ContentResolver(this);

        public virtual string PackageName => ActivityThread.PackageName;

        public virtual PackageManager PackageManager => new PackageManager();

        public virtual Context ApplicationContext => ActivityThread.Application;

        public string GetString(int resId)
        {
            return Resources.GetString(resId);
        }

        public virtual Java.Lang.Object GetSystemService(string name)
        {
            switch (name)
            {
                case ActivityService: return new ActivityManager();
                case ConnectivityService: return new ConnectivityManager();
                case InputMethodService: return new Android.Views.InputMethods.InputMethodManager();
                case LayoutInflaterService: return LayoutInflater.From(this);
                case NotificationService: return new NotificationManager();
                default: return null;
            }
        }

        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            return SharedPreferences.Get(name);
        }

        public virtual void StartActivity(Intent intent)
        {
            ActivityThread.StartActivity(this, intent, -1, null);
        }

        public virtual ComponentName StartService(Intent service)
        {
            ActivityThread.StartService(this, service);
            return service.Component;
        }

        public virtual Permission CheckSelfPermission(string permission)
        {
            // Every permission is reported as granted in this stub, whereas Android returns Denied
            // for any permission the user has not granted the app.
            return Permission.Granted;
        }
    }

    public enum FileCreationMode
    {
        Private = 0,
    }
}
