// Stand-in for Mono.Android's Java.IO.FileWriter: a java.io.FileWriter in the Java VM.
using System;
using Android.Runtime;

namespace Java.IO
{
    /// <summary>
    /// Derives straight from Java.Lang.Object, unlike Mono.Android's FileWriter, which derives from
    /// OutputStreamWriter and Writer; only the File constructor is bound.
    /// </summary>
    [Register ("java/io/FileWriter", DoNotGenerateAcw = true)]
    public class FileWriter : Java.Lang.Object
    {
        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref {
            get { return JNIEnv.FindClass ("java/io/FileWriter", ref java_class_handle); }
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override Type ThresholdType {
            get { return typeof (FileWriter); }
        }

        protected FileWriter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        static IntPtr id_ctor_Ljava_io_File_;
        [Register (".ctor", "(Ljava/io/File;)V", "")]
        public unsafe FileWriter (File file) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (file);
                if (id_ctor_Ljava_io_File_ == IntPtr.Zero)
                    id_ctor_Ljava_io_File_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/io/File;)V");
                SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_io_File_, __args), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_io_File_, __args);
            } finally {
                GC.KeepAlive (file);
            }
        }

        static IntPtr id_append_Ljava_lang_CharSequence_;
        /// <summary>
        /// Unlike Mono.Android's Append, which returns the Writer for chaining, this one returns
        /// nothing and drops the Writer reference Java returns.
        /// </summary>
        [Register ("append", "(Ljava/lang/CharSequence;)Ljava/io/Writer;", "")]
        public virtual unsafe void Append (string csq)
        {
            if (id_append_Ljava_lang_CharSequence_ == IntPtr.Zero)
                id_append_Ljava_lang_CharSequence_ = JNIEnv.GetMethodID (class_ref, "append", "(Ljava/lang/CharSequence;)Ljava/io/Writer;");
            IntPtr native_csq = JNIEnv.NewString (csq);
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_csq);
                JNIEnv.DeleteLocalRef (JNIEnv.CallObjectMethod (Handle, id_append_Ljava_lang_CharSequence_, __args));
            } finally {
                JNIEnv.DeleteLocalRef (native_csq);
            }
        }

        static IntPtr id_flush;
        [Register ("flush", "()V", "")]
        public virtual unsafe void Flush ()
        {
            if (id_flush == IntPtr.Zero)
                id_flush = JNIEnv.GetMethodID (class_ref, "flush", "()V");
            JNIEnv.CallVoidMethod (Handle, id_flush, null);
        }

        static IntPtr id_close;
        [Register ("close", "()V", "")]
        public virtual unsafe void Close ()
        {
            if (id_close == IntPtr.Zero)
                id_close = JNIEnv.GetMethodID (class_ref, "close", "()V");
            JNIEnv.CallVoidMethod (Handle, id_close, null);
        }
    }
}
