// Stand-in for Mono.Android's Java.IO.BufferedInputStream: a java.io.BufferedInputStream in the Java VM.
using System;
using Android.Runtime;

namespace Java.IO
{
    [Register ("java/io/BufferedInputStream", DoNotGenerateAcw = true)]
    public class BufferedInputStream : InputStream
    {
        internal static new IntPtr java_class_handle;
        internal static new IntPtr class_ref {
            get { return JNIEnv.FindClass ("java/io/BufferedInputStream", ref java_class_handle); }
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override Type ThresholdType {
            get { return typeof (BufferedInputStream); }
        }

        protected BufferedInputStream (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        static IntPtr id_ctor_Ljava_io_InputStream_;
        [Register (".ctor", "(Ljava/io/InputStream;)V", "")]
        public unsafe BufferedInputStream (System.IO.Stream @in) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Unlike the Mono.Android binding, neither constructor returns early when a Java peer
            // already exists. A C# subclass still gets a plain java.io.BufferedInputStream rather
            // than its own Java type.
            IntPtr native_in = InputStreamAdapter.ToLocalJniHandle (@in);
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_in);
                if (id_ctor_Ljava_io_InputStream_ == IntPtr.Zero)
                    id_ctor_Ljava_io_InputStream_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/io/InputStream;)V");
                SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_io_InputStream_, __args), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_io_InputStream_, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_in);
            }
        }

        static IntPtr id_ctor_Ljava_io_InputStream_I;
        [Register (".ctor", "(Ljava/io/InputStream;I)V", "")]
        public unsafe BufferedInputStream (System.IO.Stream @in, int size) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            IntPtr native_in = InputStreamAdapter.ToLocalJniHandle (@in);
            try {
                JValue* __args = stackalloc JValue [2];
                __args [0] = new JValue (native_in);
                __args [1] = new JValue (size);
                if (id_ctor_Ljava_io_InputStream_I == IntPtr.Zero)
                    id_ctor_Ljava_io_InputStream_I = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/io/InputStream;I)V");
                SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_io_InputStream_I, __args), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_io_InputStream_I, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_in);
            }
        }
    }
}
