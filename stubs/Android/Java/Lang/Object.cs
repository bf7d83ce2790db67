// Stand-in for Mono.Android's Java.Lang.Object: the base of every Java-peered type. A managed-only
// object (views, activities ...) has no Java peer and a zero Handle, and never starts the Java VM; a
// wrapped Java object keeps a global JNI reference to it until disposed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Runtime;

namespace Java.Lang
{
    [Register ("java/lang/Object", DoNotGenerateAcw = true)]
    public class Object : IJavaObject, IDisposable
    {
        IntPtr handle;

        static readonly Dictionary<string, List<Type>> registered = new Dictionary<string, List<Type>>();
        static readonly HashSet<Assembly> scanned = new HashSet<Assembly>();

        public Object()
        {
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            SetHandle(handle, transfer);
        }

        public IntPtr Handle => handle;

        protected virtual IntPtr ThresholdClass => IntPtr.Zero;

        protected virtual Type ThresholdType => typeof(Object);

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            handle = JNIEnv.TakeGlobalRef(value, transfer);
        }

        /// <summary>
        /// Java's toString() for a wrapped Java object; the managed one otherwise.
        /// </summary>
        public override string ToString()
        {
            return handle == IntPtr.Zero ? base.ToString() : JNIEnv.ToJavaString(handle);
        }

        public static implicit operator Object(string value)
        {
            return value == null ? null : new String(value);
        }

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            return GetObject<T>(handle, transfer);
        }

        /// <summary>
        /// Wraps a Java reference in the managed type registered for its class (or the nearest
        /// superclass that has one) that is a T; an interface or abstract class is wrapped by its
        /// Invoker class.
        /// </summary>
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
        {
            return (T)GetObject(handle, transfer, typeof(T));
        }

        internal static IJavaObject GetObject(IntPtr handle, JniHandleOwnership transfer, Type target)
        {
            if (handle == IntPtr.Zero)
                return null;
            Type type = FindManagedType(handle, target);
            if (type.IsInterface || type.IsAbstract)
                type = type.Assembly.GetType(type.FullName + "Invoker", true);
            return (IJavaObject)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                    null, new object[] { handle, transfer }, null);
        }

        static Type FindManagedType(IntPtr handle, Type target)
        {
            IntPtr jclass = JNIEnv.GetObjectClass(handle);
            try {
                while (jclass != IntPtr.Zero) {
                    Type found = RegisteredTypes(JNIEnv.GetClassName(jclass))
                            .Where(t => target.IsAssignableFrom(t))
                            .OrderBy(t => t.IsAbstract)
                            .FirstOrDefault();
                    if (found != null)
                        return found;
                    IntPtr super = JNIEnv.GetSuperclass(jclass);
                    JNIEnv.DeleteLocalRef(jclass);
                    jclass = super;
                }
            } finally {
                JNIEnv.DeleteLocalRef(jclass);
            }
            return target;
        }

        /// <summary>
        /// The managed types whose [Register] names the given Java class, from every loaded
        /// assembly built against this one.
        /// </summary>
        static List<Type> RegisteredTypes(string jniName)
        {
            lock (registered) {
                string self = typeof(Object).Assembly.GetName().Name;
                foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies()) {
                    if (!scanned.Add(assembly))
                        continue;
                    if (assembly != typeof(Object).Assembly && !assembly.GetReferencedAssemblies().Any(r => r.Name == self))
                        continue;
                    Type[] types;
                    try {
                        types = assembly.GetTypes();
                    } catch (ReflectionTypeLoadException e) {
                        types = e.Types.Where(t => t != null).ToArray();
                    }
                    foreach (Type t in types) {
                        var register = t.GetCustomAttribute<RegisterAttribute>(false);
                        if (register == null || !typeof(IJavaObject).IsAssignableFrom(t))
                            continue;
                        if (!registered.TryGetValue(register.Name, out List<Type> list))
                            registered[register.Name] = list = new List<Type>();
                        list.Add(t);
                    }
                }
                return registered.TryGetValue(jniName, out List<Type> result) ? result : new List<Type>();
            }
        }

        /// <summary>
        /// The Java class name a managed type is bound to: the [Register] name of the type or of
        /// its nearest registered base type.
        /// </summary>
        internal static string GetJniName(Type type)
        {
            for (Type t = type; t != null; t = t.BaseType) {
                var register = t.GetCustomAttribute<RegisterAttribute>(false);
                if (register != null)
                    return register.Name;
            }
            return "java/lang/Object";
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (handle != IntPtr.Zero) {
                JNIEnv.DeleteGlobalRef(handle);
                handle = IntPtr.Zero;
            }
        }
    }
}
