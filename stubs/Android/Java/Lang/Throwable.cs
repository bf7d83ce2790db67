// Stand-in for Mono.Android's Java.Lang.Throwable: a Java exception as a managed one. A Java
// exception that reaches a JNI call is cleared and thrown as the registered subclass for its class,
// with the Java message and a global reference to the Java throwable.
using System;
using Android.Runtime;

namespace Java.Lang
{
    [Register ("java/lang/Throwable", DoNotGenerateAcw = true)]
    public class Throwable : System.Exception, IJavaObject
    {
        IntPtr handle;

        public Throwable(IntPtr handle, JniHandleOwnership transfer)
            : base(JNIEnv.GetThrowableMessage(handle))
        {
            this.handle = JNIEnv.TakeGlobalRef(handle, transfer);
        }

        public IntPtr Handle => handle;

        static IntPtr java_class_handle;
        static IntPtr id_ctor_Ljava_lang_String_;

        /// <summary>
        /// A managed exception as a Java one (Xamarin's JavaProxyThrowable): a java.lang.Throwable
        /// whose message is the exception's text.
        /// </summary>
        public static unsafe Throwable FromException(System.Exception e)
        {
            if (e is Throwable throwable)
                return throwable;
            IntPtr klass = JNIEnv.FindClass("java/lang/Throwable", ref java_class_handle);
            if (id_ctor_Ljava_lang_String_ == IntPtr.Zero)
                id_ctor_Ljava_lang_String_ = JNIEnv.GetMethodID(klass, "<init>", "(Ljava/lang/String;)V");
            IntPtr message = JNIEnv.NewString(e.ToString());
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue(message);
                IntPtr instance = JNIEnv.StartCreateInstance(klass, id_ctor_Ljava_lang_String_, __args);
                JNIEnv.FinishCreateInstance(instance, klass, id_ctor_Ljava_lang_String_, __args);
                return new Throwable(instance, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef(message);
            }
        }

        public void Dispose()
        {
            if (handle != IntPtr.Zero) {
                JNIEnv.DeleteGlobalRef(handle);
                handle = IntPtr.Zero;
            }
        }
    }
}
