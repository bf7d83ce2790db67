// Stand-in for Mono.Android's Android.App.Service: a background component the platform creates
// on StartService and keeps (ActivityThread.Services) until the app stops.
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    public abstract class Service : Context
    {
        protected Service()
        {
        }

        internal int StartId { get; set; }

        public virtual void OnCreate()
        {
        }

        [return: GeneratedEnum]
        public virtual StartCommandResult OnStartCommand(Intent intent, [GeneratedEnum] StartCommandFlags flags, int startId)
        {
            return StartCommandResult.Sticky;
        }

        public abstract IBinder OnBind(Intent intent);

        public virtual void OnDestroy()
        {
        }
    }

    [Flags]
    public enum StartCommandFlags
    {
    }

    public enum StartCommandResult
    {
        Sticky = 1,
    }
}
