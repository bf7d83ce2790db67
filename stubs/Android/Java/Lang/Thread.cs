// Stand-in for Mono.Android's Java.Lang.Thread: the process-wide handler for uncaught exceptions.
// There are no Java callable wrappers here, so the handler is kept on the managed side for the host
// to call.
using Android.Runtime;

namespace Java.Lang
{
    public partial class Thread : Object
    {
        public static IUncaughtExceptionHandler DefaultUncaughtExceptionHandler { get; set; }

        [Register ("java/lang/Thread$UncaughtExceptionHandler")]
        public interface IUncaughtExceptionHandler : IJavaObject
        {
            void UncaughtException(Thread t, Throwable e);
        }
    }
}
