// Stand-in for Mono.Android's Android.Runtime.JavaCollection<T>: a managed collection passed to Java
// as a java.util.ArrayList, and a Java collection copied into a managed list.
using System;
using System.Collections.Generic;

namespace Android.Runtime
{
    public class JavaCollection<T>
    {
        static IntPtr id_toArray;

        public static unsafe IntPtr ToLocalJniHandle(ICollection<T> items)
        {
            if (items == null)
                return IntPtr.Zero;
            IntPtr list_class = JNIEnv.FindClass("java/util/ArrayList");
            IntPtr id_ctor = JNIEnv.GetMethodID(list_class, "<init>", "()V");
            IntPtr id_add = JNIEnv.GetMethodID(list_class, "add", "(Ljava/lang/Object;)Z");
            IntPtr list = JNIEnv.StartCreateInstance(list_class, id_ctor);
            JNIEnv.FinishCreateInstance(list, list_class, id_ctor);
            JValue* __args = stackalloc JValue[1];
            foreach (T item in items) {
                IntPtr native_item = JavaConvert.ToLocalJniHandle(item);
                try {
                    __args[0] = new JValue(native_item);
                    JNIEnv.CallBooleanMethod(list, id_add, __args);
                } finally {
                    JNIEnv.DeleteLocalRef(native_item);
                }
            }
            return list;
        }

        /// <summary>
        /// In this stub the Java collection's elements are copied into a new List&lt;T&gt;, so
        /// later changes on either side are not shared. Mono.Android instead returns a
        /// JavaCollection&lt;T&gt; that wraps the Java object.
        /// </summary>
        public static unsafe ICollection<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            if (handle == IntPtr.Zero)
                return null;
            if (id_toArray == IntPtr.Zero)
                id_toArray = JNIEnv.GetMethodID(JNIEnv.FindClass("java/util/Collection"), "toArray", "()[Ljava/lang/Object;");
            IntPtr array = JNIEnv.CallObjectMethod(handle, id_toArray, null);
            try {
                var items = new List<T>();
                int length = JNIEnv.GetArrayLength(array);
                for (int n = 0; n < length; n++)
                    items.Add(JavaConvert.FromJniHandle<T>(JNIEnv.GetObjectArrayElement(array, n), JniHandleOwnership.TransferLocalRef));
                return items;
            } finally {
                JNIEnv.DeleteLocalRef(array);
                if (transfer == JniHandleOwnership.TransferLocalRef)
                    JNIEnv.DeleteLocalRef(handle);
                else if (transfer == JniHandleOwnership.TransferGlobalRef)
                    JNIEnv.DeleteGlobalRef(handle);
            }
        }
    }
}
