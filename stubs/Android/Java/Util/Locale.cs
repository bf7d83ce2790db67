// Stand-in for Mono.Android's Java.Util.Locale: a java.util.Locale in the Java VM.
using System;
using Android.Runtime;

namespace Java.Util
{
    [Register ("java/util/Locale", DoNotGenerateAcw = true)]
    public sealed class Locale : Java.Lang.Object
    {
        internal static IntPtr java_class_handle;
        internal static IntPtr class_ref {
            get { return JNIEnv.FindClass ("java/util/Locale", ref java_class_handle); }
        }

        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override Type ThresholdType {
            get { return typeof (Locale); }
        }

        /// <summary>
        /// Only this internal wrapping constructor exists; Mono.Android's Locale also has public
        /// Locale(string) constructors.
        /// </summary>
        internal Locale (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        static IntPtr US_jfieldId;
        [Register ("US")]
        public static Locale Us {
            get {
                if (US_jfieldId == IntPtr.Zero)
                    US_jfieldId = JNIEnv.GetStaticFieldID (class_ref, "US", "Ljava/util/Locale;");
                return global::Java.Lang.Object.GetObject<Locale> (JNIEnv.GetStaticObjectField (class_ref, US_jfieldId), JniHandleOwnership.TransferLocalRef);
            }
        }
    }
}
