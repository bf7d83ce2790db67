// Part of the stand-in for Mono.Android's Android.Runtime: how JavaCollection and JavaDictionary
// pass one element between managed code and Java (a string, or a wrapped Java object).
using System;

namespace Android.Runtime
{
    static class JavaConvert
    {
        public static IntPtr ToLocalJniHandle(object value)
        {
            if (value is string text)
                return JNIEnv.NewString(text);
            return JNIEnv.ToLocalJniHandle((IJavaObject)value);
        }

        public static T FromJniHandle<T>(IntPtr handle, JniHandleOwnership transfer)
        {
            if (typeof(T) == typeof(string))
                return (T)(object)JNIEnv.GetString(handle, transfer);
            return (T)(object)Java.Lang.Object.GetObject(handle, transfer, typeof(T));
        }
    }
}
