// Stand-in for Mono.Android's Java.Text.NumberFormat: a java.text.NumberFormat in the Java VM.
using System;
using Android.Runtime;

namespace Java.Text
{
    /// <summary>
    /// Not abstract, unlike Mono.Android's NumberFormat, so a Java format with no registered class
    /// nearer than this one is wrapped in NumberFormat itself, not an Invoker.
    /// </summary>
    [Register ("java/text/NumberFormat", DoNotGenerateAcw = true)]
    public class NumberFormat : Java.Lang.Object
    {
        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref {
            get { return JNIEnv.FindClass ("java/text/NumberFormat", ref java_class_handle); }
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override Type ThresholdType {
            get { return typeof (NumberFormat); }
        }

        protected NumberFormat (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        static IntPtr id_getInstance_Ljava_util_Locale_;
        [Register ("getInstance", "(Ljava/util/Locale;)Ljava/text/NumberFormat;", "")]
        public static unsafe NumberFormat GetInstance (Java.Util.Locale inLocale)
        {
            if (id_getInstance_Ljava_util_Locale_ == IntPtr.Zero)
                id_getInstance_Ljava_util_Locale_ = JNIEnv.GetStaticMethodID (class_ref, "getInstance", "(Ljava/util/Locale;)Ljava/text/NumberFormat;");
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (inLocale);
                return global::Java.Lang.Object.GetObject<NumberFormat> (JNIEnv.CallStaticObjectMethod (class_ref, id_getInstance_Ljava_util_Locale_, __args), JniHandleOwnership.TransferLocalRef);
            } finally {
                GC.KeepAlive (inLocale);
            }
        }

        static IntPtr id_format_J;
        [Register ("format", "(J)Ljava/lang/String;", "")]
        public unsafe string Format (long number)
        {
            if (id_format_J == IntPtr.Zero)
                id_format_J = JNIEnv.GetMethodID (class_ref, "format", "(J)Ljava/lang/String;");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (number);
            return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_format_J, __args), JniHandleOwnership.TransferLocalRef);
        }
    }
}
