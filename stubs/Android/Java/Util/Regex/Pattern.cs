// Stand-in for Mono.Android's Java.Util.Regex.Pattern: a compiled java.util.regex.Pattern in the Java VM.
using System;
using Android.Runtime;

namespace Java.Util.Regex
{
    /// <summary>
    /// Only Compile is bound here, along with the handle constructor; Mono.Android's Pattern also
    /// binds Matcher, Split, Flags and the pattern's other methods.
    /// </summary>
    [Register ("java/util/regex/Pattern", DoNotGenerateAcw = true)]
    public sealed class Pattern : Java.Lang.Object
    {
        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref {
            get { return JNIEnv.FindClass ("java/util/regex/Pattern", ref java_class_handle); }
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override Type ThresholdType {
            get { return typeof (Pattern); }
        }

        internal Pattern (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        static IntPtr id_compile_Ljava_lang_String_;
        [Register ("compile", "(Ljava/lang/String;)Ljava/util/regex/Pattern;", "")]
        public static unsafe Pattern Compile (string regex)
        {
            if (id_compile_Ljava_lang_String_ == IntPtr.Zero)
                id_compile_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "compile", "(Ljava/lang/String;)Ljava/util/regex/Pattern;");
            IntPtr native_regex = JNIEnv.NewString (regex);
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_regex);
                return global::Java.Lang.Object.GetObject<Pattern> (JNIEnv.CallStaticObjectMethod (class_ref, id_compile_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (native_regex);
            }
        }
    }
}
