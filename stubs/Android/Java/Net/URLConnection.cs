// Stand-in for Mono.Android's Java.Net.URLConnection: a java.net.URLConnection in the Java VM.
using System;
using Android.Runtime;

namespace Java.Net
{
    /// <summary>
    /// Unlike Mono.Android, neither this class nor Connect is abstract, so GetObject wraps
    /// connections in this class, not an Invoker.
    /// </summary>
    [Register ("java/net/URLConnection", DoNotGenerateAcw = true)]
    public class URLConnection : Java.Lang.Object
    {
        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref {
            get { return JNIEnv.FindClass ("java/net/URLConnection", ref java_class_handle); }
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override Type ThresholdType {
            get { return typeof (URLConnection); }
        }

        protected URLConnection (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        static IntPtr id_connect;
        [Register ("connect", "()V", "")]
        public virtual unsafe void Connect ()
        {
            if (id_connect == IntPtr.Zero)
                id_connect = JNIEnv.GetMethodID (class_ref, "connect", "()V");
            JNIEnv.CallVoidMethod (Handle, id_connect, null);
        }
    }
}
