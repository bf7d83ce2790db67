// Stand-in for Mono.Android's Java.IO.InputStream: a java.io.InputStream in the Java VM.
using System;
using Android.Runtime;

namespace Java.IO
{
    /// <summary>
    /// Not abstract, unlike Mono.Android's InputStream, so GetObject wraps a Java stream in this
    /// class itself instead of an InputStreamInvoker; only Close and Read(byte[]) are bound.
    /// </summary>
    [Register ("java/io/InputStream", DoNotGenerateAcw = true)]
    public class InputStream : Java.Lang.Object
    {
        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref {
            get { return JNIEnv.FindClass ("java/io/InputStream", ref java_class_handle); }
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override Type ThresholdType {
            get { return typeof (InputStream); }
        }

        protected InputStream (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        static IntPtr id_close;
        [Register ("close", "()V", "")]
        public virtual unsafe void Close ()
        {
            if (id_close == IntPtr.Zero)
                id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
            JNIEnv.CallVoidMethod (Handle, id_close, null);
        }

        static IntPtr id_read_arrayB;
        /// <summary>
        /// Reads into b through a Java byte[] copy; returns the count read, or -1 at the end.
        /// </summary>
        [Register ("read", "([B)I", "")]
        public virtual unsafe int Read (byte[] b)
        {
            if (id_read_arrayB == IntPtr.Zero)
                id_read_arrayB = JNIEnv.GetMethodID (class_ref, "read", "([B)I");
            IntPtr native_b = JNIEnv.NewArray (b);
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_b);
                int __ret = JNIEnv.CallIntMethod (Handle, id_read_arrayB, __args);
                JNIEnv.CopyArray (native_b, b);
                return __ret;
            } finally {
                JNIEnv.DeleteLocalRef (native_b);
            }
        }
    }
}
