// Stand-in for Mono.Android's Android.App.Application: the app object the platform creates
// (the app's [Application] subclass, if it has one) before the first activity.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.App
{
    public class Application : Context
    {
        public Application()
        {
        }

        protected Application(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public static Context Context => ActivityThread.Application;

        public virtual void OnCreate()
        {
        }
    }
}
