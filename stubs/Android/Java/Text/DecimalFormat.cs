// Stand-in for Mono.Android's Java.Text.DecimalFormat: a java.text.DecimalFormat in the Java VM.
using System;
using Android.Runtime;

namespace Java.Text
{
    [Register ("java/text/DecimalFormat", DoNotGenerateAcw = true)]
    public class DecimalFormat : NumberFormat
    {
        internal static new IntPtr java_class_handle;
        internal static new IntPtr class_ref {
            get { return JNIEnv.FindClass ("java/text/DecimalFormat", ref java_class_handle); }
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override Type ThresholdType {
            get { return typeof (DecimalFormat); }
        }

        /// <summary>
        /// This wrapping constructor is the only one, so instances come only from JNI, such as
        /// NumberFormat.GetInstance; Mono.Android also has public DecimalFormat() and
        /// DecimalFormat(string).
        /// </summary>
        protected DecimalFormat (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        static IntPtr id_applyPattern_Ljava_lang_String_;
        [Register ("applyPattern", "(Ljava/lang/String;)V", "")]
        public virtual unsafe void ApplyPattern (string pattern)
        {
            if (id_applyPattern_Ljava_lang_String_ == IntPtr.Zero)
                id_applyPattern_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "applyPattern", "(Ljava/lang/String;)V");
            IntPtr native_pattern = JNIEnv.NewString (pattern);
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_pattern);
                JNIEnv.CallVoidMethod (Handle, id_applyPattern_Ljava_lang_String_, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_pattern);
            }
        }
    }
}
