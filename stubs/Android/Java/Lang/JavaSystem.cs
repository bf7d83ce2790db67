// Stand-in for Mono.Android's Java.Lang.JavaSystem (java.lang.System): Exit ends the app's
// process, not the host's.
using Android.App;

namespace Java.Lang
{
    public sealed class JavaSystem : Object
    {
        public static void Exit(int status)
        {
            ActivityThread.KillProcess();
        }
    }
}
