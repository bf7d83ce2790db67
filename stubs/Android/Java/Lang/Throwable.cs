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

        public void Dispose()
        {
            if (handle != IntPtr.Zero) {
                JNIEnv.DeleteGlobalRef(handle);
                handle = IntPtr.Zero;
            }
        }
    }
}
