// Stand-in for Mono.Android's Android.OS.Handler: posts work, now or after a delay, onto the UI
// thread's queue (the only looper here).
using System;
using Java.Lang;

namespace Android.OS
{
    public class Handler : Java.Lang.Object
    {
        public Handler()
            : this(Looper.MainLooper)
        {
        }

        public Handler(Looper looper)
        {
            Looper = looper;
        }

        public Looper Looper { get; }

        public bool Post(Action action)
        {
            return PostDelayed(action, 0);
        }

        public bool PostDelayed(Action action, long delayMillis)
        {
            Looper.Queue.Enqueue(_ => action(), null, delayMillis);
            return true;
        }

        public bool PostDelayed(IRunnable r, long delayMillis)
        {
            Looper.Queue.Enqueue(_ => r.Run(), null, delayMillis);
            return true;
        }
    }
}
