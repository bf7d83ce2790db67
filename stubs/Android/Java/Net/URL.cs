// Stand-in for Mono.Android's Java.Net.URL: a java.net.URL in the Java VM.
using System;
using Android.Runtime;

namespace Java.Net
{
    /// <summary>
    /// Only the string constructor, OpenConnection and OpenStream are bound; Mono.Android's URL has
    /// more constructors and methods, such as GetHost and ToExternalForm.
    /// </summary>
    [Register ("java/net/URL", DoNotGenerateAcw = true)]
    public sealed class URL : Java.Lang.Object
    {
        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref {
            get { return JNIEnv.FindClass ("java/net/URL", ref java_class_handle); }
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override Type ThresholdType {
            get { return typeof (URL); }
        }

        internal URL (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        static IntPtr id_ctor_Ljava_lang_String_;
        [Register (".ctor", "(Ljava/lang/String;)V", "")]
        public unsafe URL (string spec) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            IntPtr native_spec = JNIEnv.NewString (spec);
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_spec);
                if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
                    id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;)V");
                SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_spec);
            }
        }

        static IntPtr id_openConnection;
        [Register ("openConnection", "()Ljava/net/URLConnection;", "")]
        public unsafe URLConnection OpenConnection ()
        {
            if (id_openConnection == IntPtr.Zero)
                id_openConnection = JNIEnv.GetMethodID (class_ref, "openConnection", "()Ljava/net/URLConnection;");
            return global::Java.Lang.Object.GetObject<URLConnection> (JNIEnv.CallObjectMethod (Handle, id_openConnection, null), JniHandleOwnership.TransferLocalRef);
        }

        static IntPtr id_openStream;
        [Register ("openStream", "()Ljava/io/InputStream;", "")]
        public unsafe System.IO.Stream OpenStream ()
        {
            if (id_openStream == IntPtr.Zero)
                id_openStream = JNIEnv.GetMethodID (class_ref, "openStream", "()Ljava/io/InputStream;");
            return InputStreamInvoker.FromJniHandle (JNIEnv.CallObjectMethod (Handle, id_openStream, null), JniHandleOwnership.TransferLocalRef);
        }
    }
}
