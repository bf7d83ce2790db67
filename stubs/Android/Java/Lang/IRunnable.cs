// Stand-in for Mono.Android's Java.Lang.IRunnable (java/lang/Runnable): a task to run.
using Android.Runtime;

namespace Java.Lang
{
    [Register ("java/lang/Runnable")]
    public interface IRunnable : IJavaObject
    {
        void Run();
    }
}
