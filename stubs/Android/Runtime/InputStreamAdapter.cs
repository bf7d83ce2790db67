// Stand-in for Mono.Android's Android.Runtime.InputStreamAdapter: a managed Stream handed to Java as
// a java.io.InputStream. A stream that came from Java is passed back as its own Java object; any
// other stream is read to its end into a java.io.ByteArrayInputStream (no Java callable wrappers here).
using System;
using System.IO;

namespace Android.Runtime
{
    public static class InputStreamAdapter
    {
        static IntPtr java_class_handle;
        static IntPtr id_ctor_arrayB;

        public static unsafe IntPtr ToLocalJniHandle(Stream value)
        {
            if (value == null)
                return IntPtr.Zero;
            if (value is InputStreamInvoker invoker)
                return JNIEnv.ToLocalJniHandle(invoker.BaseInputStream);
            var bytes = new MemoryStream();
            value.CopyTo(bytes);
            IntPtr class_ref = JNIEnv.FindClass("java/io/ByteArrayInputStream", ref java_class_handle);
            if (id_ctor_arrayB == IntPtr.Zero)
                id_ctor_arrayB = JNIEnv.GetMethodID(class_ref, "<init>", "([B)V");
            IntPtr native_bytes = JNIEnv.NewArray(bytes.ToArray());
            try {
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(native_bytes);
                IntPtr stream = JNIEnv.StartCreateInstance(class_ref, id_ctor_arrayB, __args);
                JNIEnv.FinishCreateInstance(stream, class_ref, id_ctor_arrayB, __args);
                return stream;
            } finally {
                JNIEnv.DeleteLocalRef(native_bytes);
            }
        }
    }
}
