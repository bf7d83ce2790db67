// Stand-ins for the Xamarin plugins the apps use: Plugin.Connectivity (online = the host's
// switch, ActivityThread.IsConnected) and Xamarin.Essentials' Platform (the activity on top),
// plus the plugin namespaces only imported.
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
    }
}

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static Activity CurrentActivity => ActivityThread.CurrentActivity;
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
    }
}

namespace PCLStorage
{
    public interface IFolder
    {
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
