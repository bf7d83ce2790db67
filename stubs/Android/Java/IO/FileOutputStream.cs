// Stand-in for Mono.Android's Java.IO.FileOutputStream: a java.io.FileOutputStream in the Java VM.
using System;
using Android.Runtime;

namespace Java.IO
{
    [Register ("java/io/FileOutputStream", DoNotGenerateAcw = true)]
    public class FileOutputStream : OutputStream
    {
        internal static new IntPtr java_class_handle;
        internal static new IntPtr class_ref {
            get { return JNIEnv.FindClass ("java/io/FileOutputStream", ref java_class_handle); }
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override Type ThresholdType {
            get { return typeof (FileOutputStream); }
        }

        protected FileOutputStream (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        static IntPtr id_ctor_Ljava_lang_String_;
        [Register (".ctor", "(Ljava/lang/String;)V", "")]
        public unsafe FileOutputStream (string name) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Neither constructor checks for an existing Java handle before creating one, unlike
            // the Mono.Android binding. They also ignore the runtime type, so a C# subclass gets a
            // plain java.io.FileOutputStream.
            IntPtr native_name = JNIEnv.NewString (name);
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_name);
                if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
                    id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;)V");
                SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_name);
            }
        }

        static IntPtr id_ctor_Ljava_io_FileDescriptor_;
        [Register (".ctor", "(Ljava/io/FileDescriptor;)V", "")]
        public unsafe FileOutputStream (FileDescriptor fdObj) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (fdObj);
                if (id_ctor_Ljava_io_FileDescriptor_ == IntPtr.Zero)
                    id_ctor_Ljava_io_FileDescriptor_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/io/FileDescriptor;)V");
                SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_io_FileDescriptor_, __args), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_io_FileDescriptor_, __args);
            } finally {
                GC.KeepAlive (fdObj);
            }
        }
    }
}
