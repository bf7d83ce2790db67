// Stand-in for Mono.Android's Android.OS.IBinder: the handle a bound service returns. Nothing
// binds to services here.
using Android.Runtime;

namespace Android.OS
{
    public interface IBinder : IJavaObject
    {
    }
}
