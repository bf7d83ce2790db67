// Stand-in for Mono.Android's Android.Runtime.JavaDictionary<K, V>: a managed dictionary passed to
// Java as a java.util.HashMap, and a Java map copied into a managed dictionary.
using System;
using System.Collections.Generic;

namespace Android.Runtime
{
    public class JavaDictionary<K, V>
    {
        public static unsafe IntPtr ToLocalJniHandle(IDictionary<K, V> dictionary)
        {
            if (dictionary == null)
                return IntPtr.Zero;
            IntPtr map_class = JNIEnv.FindClass("java/util/HashMap");
            IntPtr id_ctor = JNIEnv.GetMethodID(map_class, "<init>", "()V");
            IntPtr id_put = JNIEnv.GetMethodID(map_class, "put", "(Ljava/lang/Object;Ljava/lang/Object;)Ljava/lang/Object;");
            IntPtr map = JNIEnv.StartCreateInstance(map_class, id_ctor);
            JNIEnv.FinishCreateInstance(map, map_class, id_ctor);
            JValue* __args = stackalloc JValue[2];
            foreach (KeyValuePair<K, V> entry in dictionary) {
                IntPtr native_key = JavaConvert.ToLocalJniHandle(entry.Key);
                IntPtr native_value = JavaConvert.ToLocalJniHandle(entry.Value);
                try {
                    __args[0] = new JValue(native_key);
                    __args[1] = new JValue(native_value);
                    JNIEnv.DeleteLocalRef(JNIEnv.CallObjectMethod(map, id_put, __args));
                } finally {
                    JNIEnv.DeleteLocalRef(native_key);
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
            return map;
        }

        /// <summary>
        /// In this stub every entry is copied into a new Dictionary&lt;K, V&gt;, so the result does
        /// not follow later changes to the Java map. Mono.Android instead returns a
        /// JavaDictionary&lt;K, V&gt; that wraps the map.
        /// </summary>
        public static IDictionary<K, V> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            if (handle == IntPtr.Zero)
                return null;
            IntPtr map_class = JNIEnv.FindClass("java/util/Map");
            IntPtr id_keySet = JNIEnv.GetMethodID(map_class, "keySet", "()Ljava/util/Set;");
            IntPtr id_get = JNIEnv.GetMethodID(map_class, "get", "(Ljava/lang/Object;)Ljava/lang/Object;");
            var result = new Dictionary<K, V>();
            unsafe {
                ICollection<K> keys = JavaCollection<K>.FromJniHandle(JNIEnv.CallObjectMethod(handle, id_keySet, null), JniHandleOwnership.TransferLocalRef);
                JValue* __args = stackalloc JValue[1];
                foreach (K key in keys) {
                    IntPtr native_key = JavaConvert.ToLocalJniHandle(key);
                    try {
                        __args[0] = new JValue(native_key);
                        result[key] = JavaConvert.FromJniHandle<V>(JNIEnv.CallObjectMethod(handle, id_get, __args), JniHandleOwnership.TransferLocalRef);
                    } finally {
                        JNIEnv.DeleteLocalRef(native_key);
                    }
                }
            }
            if (transfer == JniHandleOwnership.TransferLocalRef)
                JNIEnv.DeleteLocalRef(handle);
            else if (transfer == JniHandleOwnership.TransferGlobalRef)
                JNIEnv.DeleteGlobalRef(handle);
            return result;
        }
    }
}
