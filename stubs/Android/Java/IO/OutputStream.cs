// Stand-in for Mono.Android's Java.IO.OutputStream: a java.io.OutputStream in the Java VM.
using System;
using Android.Runtime;

namespace Java.IO
{
    /// <summary>
    /// Not abstract, unlike Mono.Android's OutputStream, so GetObject wraps a Java stream in this
    /// class itself instead of an Invoker; only Close, Flush and Write(byte[], int, int) are bound.
    /// </summary>
    [Register ("java/io/OutputStream", DoNotGenerateAcw = true)]
    public class OutputStream : Java.Lang.Object
    {
        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref {
            get { return JNIEnv.FindClass ("java/io/OutputStream", ref java_class_handle); }
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override Type ThresholdType {
            get { return typeof (OutputStream); }
        }

        protected OutputStream (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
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

        static IntPtr id_flush;
        [Register ("flush", "()V", "")]
        public virtual unsafe void Flush ()
        {
            if (id_flush == IntPtr.Zero)
                id_flush = JNIEnv.GetMethodID (class_ref, "flush", "()V");
            JNIEnv.CallVoidMethod (Handle, id_flush, null);
        }

        static IntPtr id_write_arrayBII;
        [Register ("write", "([BII)V", "")]
        public virtual unsafe void Write (byte[] b, int off, int len)
        {
            if (id_write_arrayBII == IntPtr.Zero)
                id_write_arrayBII = JNIEnv.GetMethodID (class_ref, "write", "([BII)V");
            IntPtr native_b = JNIEnv.NewArray (b);
            try {
                JValue* __args = stackalloc JValue [3];
                __args [0] = new JValue (native_b);
                __args [1] = new JValue (off);
                __args [2] = new JValue (len);
                JNIEnv.CallVoidMethod (Handle, id_write_arrayBII, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_b);
            }
        }
    }
}
