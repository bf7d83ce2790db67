// Stand-ins for the Xamarin plugins the apps use: Plugin.Connectivity (online = the host's
// switch, ActivityThread.IsConnected), Plugin.CurrentActivity and Xamarin.Essentials' Platform
// (the activity on top), plus the plugin namespaces only imported.
using Android.App;

namespace Plugin.Connectivity.Abstractions
{
    public interface IConnectivity
    {
        bool IsConnected { get; }
    }
}

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        public static Abstractions.IConnectivity Current { get; } = new Connectivity();

        sealed class Connectivity : Abstractions.IConnectivity
        {
            public bool IsConnected => ActivityThread.IsConnected;
        }
    }
}

namespace Plugin.CurrentActivity
{
    public static class CrossCurrentActivity
    {
        public static ICurrentActivity Current { get; } = new CurrentActivity();

        sealed class CurrentActivity : ICurrentActivity
        {
            public Activity Activity => ActivityThread.CurrentActivity;

            public void Init(Activity activity, Android.OS.Bundle bundle)
            {
            }

            public void Init(Application application)
            {
            }
        }
    }

    public interface ICurrentActivity
    {
        Activity Activity { get; }

        void Init(Activity activity, Android.OS.Bundle bundle);

        void Init(Application application);
    }
}

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static Activity CurrentActivity => ActivityThread.CurrentActivity;

        /// <summary>
        /// Xamarin.Essentials follows the current activity itself here, so there is nothing to set up.
        /// </summary>
        public static void Init(Activity activity, Android.OS.Bundle bundle)
        {
        }

        public static void Init(Application application)
        {
        }

        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Android.Content.PM.Permission[] grantResults)
        {
        }
    }
}

namespace Plugin.Geolocator
{
    public static class CrossGeolocator
    {
    }
}

namespace Plugin.Permissions.Abstractions
{
    public enum PermissionStatus
    {
        Denied = 0,
        Granted = 2,
    }
}

namespace PCLStorage
{
    public interface IFolder
    {
        string Path { get; }
    }
}

namespace SignaturePad
{
    public class SignaturePadView : Android.Widget.RelativeLayout
    {
        public SignaturePadView(Android.Content.Context context)
            : base(context)
        {
        }
    }
}
