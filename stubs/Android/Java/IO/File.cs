// Stand-in for Mono.Android's Java.IO.File: a java.io.File in the Java VM.
using System;
using Android.Runtime;

namespace Java.IO
{
    [Register ("java/io/File", DoNotGenerateAcw = true)]
    public class File : Java.Lang.Object
    {
        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref {
            get { return JNIEnv.FindClass ("java/io/File", ref java_class_handle); }
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override Type ThresholdType {
            get { return typeof (File); }
        }

        protected File (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        static IntPtr id_ctor_Ljava_lang_String_;
        [Register (".ctor", "(Ljava/lang/String;)V", "")]
        public unsafe File (string pathname) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // The Mono.Android binding skips creation when the object already has a Java handle,
            // and it creates the subclass's own Java type for a C# subclass. Both constructors
            // here always build a plain java.io.File.
            IntPtr native_pathname = JNIEnv.NewString (pathname);
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_pathname);
                if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
                    id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;)V");
                SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_pathname);
            }
        }

        static IntPtr id_ctor_Ljava_lang_String_Ljava_lang_String_;
        [Register (".ctor", "(Ljava/lang/String;Ljava/lang/String;)V", "")]
        public unsafe File (string parent, string child) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            IntPtr native_parent = JNIEnv.NewString (parent);
            IntPtr native_child = JNIEnv.NewString (child);
            try {
                JValue* __args = stackalloc JValue [2];
                __args [0] = new JValue (native_parent);
                __args [1] = new JValue (native_child);
                if (id_ctor_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
                    id_ctor_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Ljava/lang/String;Ljava/lang/String;)V");
                SetHandle (JNIEnv.StartCreateInstance (class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Ljava_lang_String_Ljava_lang_String_, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_parent);
                JNIEnv.DeleteLocalRef (native_child);
            }
        }

        static IntPtr id_getAbsolutePath;
        public virtual unsafe string AbsolutePath {
            [Register ("getAbsolutePath", "()Ljava/lang/String;", "")]
            get {
                if (id_getAbsolutePath == IntPtr.Zero)
                    id_getAbsolutePath = JNIEnv.GetMethodID (class_ref, "getAbsolutePath", "()Ljava/lang/String;");
                // This is always a virtual call here. The binding makes a non-virtual call when
                // the object is a C# subclass.
                return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_getAbsolutePath, null), JniHandleOwnership.TransferLocalRef);
            }
        }
    }
}
