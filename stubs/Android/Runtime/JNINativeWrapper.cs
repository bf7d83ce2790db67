// Stand-in for Mono.Android's Android.Runtime.JNINativeWrapper. Without generated Java callable
// wrappers nothing registers the n_* callbacks with Java, so the delegate is returned as it is.
using System;

namespace Android.Runtime
{
    public static class JNINativeWrapper
    {
        public static Delegate CreateDelegate(Delegate dlg)
        {
            return dlg;
        }
    }
}
