// Stand-in for Mono.Android's Android.Runtime.JNIEnv: the JNI calls that bindings make. Here they go to
// the machine's own Java VM: libjvm.so is loaded in-process and the VM is created once, on the first
// call, with -Xrs and Debian's jsoup.jar on its class path. Each call goes through the calling thread's
// JNIEnv function table; a thread is attached when it first calls. A pending Java exception is cleared
// and thrown as the managed Java.Lang.Throwable type registered for its class (or its nearest superclass).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace Android.Runtime
{
    public static unsafe class JNIEnv
    {
        const int JNI_VERSION_1_8 = 0x00010008;
        const string ClassPath = "/usr/share/java/jsoup.jar";

        static readonly object vm_lock = new object();
        static IntPtr vm;
        [ThreadStatic] static IntPtr env;

        static readonly Dictionary<string, IntPtr> classes = new Dictionary<string, IntPtr>();
        static IntPtr id_getName;
        static IntPtr id_getMessage;
        static IntPtr id_toString;

        [StructLayout(LayoutKind.Sequential)]
        struct JavaVMOption
        {
            public IntPtr optionString;
            public IntPtr extraInfo;
        }

        [StructLayout(LayoutKind.Sequential)]
        struct JavaVMInitArgs
        {
            public int version;
            public int nOptions;
            public JavaVMOption* options;
            public byte ignoreUnrecognized;
        }

        /// <summary>
        /// The calling thread's JNIEnv*, creating the VM on first use and attaching the thread
        /// (as a daemon, so it never holds the VM open) when it has not called before.
        /// </summary>
        static IntPtr Env {
            get {
                if (env != IntPtr.Zero)
                    return env;
                IntPtr javaVm = CreateVm();
                IntPtr* invoke = *(IntPtr**) javaVm;
                IntPtr e;
                if (((delegate* unmanaged<IntPtr, IntPtr*, int, int>) invoke [6]) (javaVm, &e, JNI_VERSION_1_8) != 0
                        && ((delegate* unmanaged<IntPtr, IntPtr*, IntPtr, int>) invoke [7]) (javaVm, &e, IntPtr.Zero) != 0)
                    throw new InvalidOperationException ("Cannot attach this thread to the Java VM.");
                env = e;
                return e;
            }
        }

        static IntPtr* Fn => *(IntPtr**) Env;

        static IntPtr CreateVm()
        {
            lock (vm_lock) {
                if (vm != IntPtr.Zero)
                    return vm;
                IntPtr lib = LoadLibJvm();
                var create = (delegate* unmanaged<IntPtr*, IntPtr*, JavaVMInitArgs*, int>) NativeLibrary.GetExport (lib, "JNI_CreateJavaVM");
                string[] optionStrings = { "-Xrs", "-Djava.class.path=" + ClassPath };
                JavaVMOption* options = stackalloc JavaVMOption [optionStrings.Length];
                for (int n = 0; n < optionStrings.Length; n++)
                    options [n] = new JavaVMOption { optionString = Marshal.StringToHGlobalAnsi (optionStrings [n]) };
                var args = new JavaVMInitArgs { version = JNI_VERSION_1_8, nOptions = optionStrings.Length, options = options, ignoreUnrecognized = 0 };
                IntPtr newVm, newEnv;
                int rc = create (&newVm, &newEnv, &args);
                for (int n = 0; n < optionStrings.Length; n++)
                    Marshal.FreeHGlobal (options [n].optionString);
                if (rc != 0)
                    throw new InvalidOperationException ("JNI_CreateJavaVM failed: " + rc);
                env = newEnv;
                vm = newVm;
                return vm;
            }
        }

        /// <summary>
        /// libjvm.so of a JDK built for this process's architecture: JAVA_HOME first, then the
        /// JDKs under /usr/lib/jvm.
        /// </summary>
        static IntPtr LoadLibJvm()
        {
            string arch = RuntimeInformation.ProcessArchitecture == Architecture.Arm64 ? "arm64" : "amd64";
            var homes = new List<string> ();
            string javaHome = Environment.GetEnvironmentVariable ("JAVA_HOME");
            if (!string.IsNullOrEmpty (javaHome))
                homes.Add (javaHome);
            if (Directory.Exists ("/usr/lib/jvm"))
                homes.AddRange (Directory.GetDirectories ("/usr/lib/jvm", "*-" + arch).OrderBy (d => d));
            foreach (string home in homes) {
                string path = Path.Combine (home, "lib", "server", "libjvm.so");
                if (File.Exists (path) && NativeLibrary.TryLoad (path, out IntPtr lib))
                    return lib;
            }
            throw new DllNotFoundException ("No libjvm.so for " + arch + " (set JAVA_HOME).");
        }

        /// <summary>
        /// Clears a pending Java exception and throws it as its managed Throwable type.
        /// </summary>
        static void CheckException()
        {
            IntPtr e = Env;
            IntPtr ex = ((delegate* unmanaged<IntPtr, IntPtr>) Fn [15]) (e);
            if (ex == IntPtr.Zero)
                return;
            ((delegate* unmanaged<IntPtr, void>) Fn [17]) (e);
            throw global::Java.Lang.Object.GetObject<global::Java.Lang.Throwable> (ex, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Returns a global reference to the class, looked up once per name.
        /// </summary>
        public static IntPtr FindClass(string classname)
        {
            lock (classes) {
                if (classes.TryGetValue (classname, out IntPtr cached))
                    return cached;
            }
            IntPtr local;
            fixed (byte* name = System.Text.Encoding.UTF8.GetBytes (classname.Replace ('.', '/') + "\0"))
                local = ((delegate* unmanaged<IntPtr, byte*, IntPtr>) Fn [6]) (Env, name);
            CheckException ();
            IntPtr global = NewGlobalRef (local);
            DeleteLocalRef (local);
            lock (classes) {
                if (classes.TryGetValue (classname, out IntPtr cached)) {
                    DeleteGlobalRef (global);
                    return cached;
                }
                classes [classname] = global;
            }
            return global;
        }

        public static IntPtr FindClass(string classname, ref IntPtr cachedJniClassHandle)
        {
            if (cachedJniClassHandle == IntPtr.Zero)
                cachedJniClassHandle = FindClass (classname);
            return cachedJniClassHandle;
        }

        public static IntPtr GetMethodID(IntPtr kls, string name, string signature)
        {
            return GetID (33, kls, name, signature);
        }

        public static IntPtr GetStaticMethodID(IntPtr kls, string name, string signature)
        {
            return GetID (113, kls, name, signature);
        }

        public static IntPtr GetStaticFieldID(IntPtr kls, string name, string signature)
        {
            return GetID (144, kls, name, signature);
        }

        /// <summary>
        /// A method or field id by name and signature, through the JNI function at that slot.
        /// </summary>
        static IntPtr GetID(int slot, IntPtr kls, string name, string signature)
        {
            IntPtr id;
            fixed (byte* n = System.Text.Encoding.UTF8.GetBytes (name + "\0"))
            fixed (byte* s = System.Text.Encoding.UTF8.GetBytes (signature + "\0"))
                id = ((delegate* unmanaged<IntPtr, IntPtr, byte*, byte*, IntPtr>) Fn [slot]) (Env, kls, n, s);
            CheckException ();
            return id;
        }

        public static IntPtr GetStaticObjectField(IntPtr jclass, IntPtr jfieldID)
        {
            IntPtr r = ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, IntPtr>) Fn [145]) (Env, jclass, jfieldID);
            CheckException ();
            return r;
        }

        public static IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
            IntPtr r = ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, JValue*, IntPtr>) Fn [36]) (Env, jobject, jmethod, parms);
            CheckException ();
            return r;
        }

        public static bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
            byte r = ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, JValue*, byte>) Fn [39]) (Env, jobject, jmethod, parms);
            CheckException ();
            return r != 0;
        }

        public static int CallIntMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
            int r = ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, JValue*, int>) Fn [51]) (Env, jobject, jmethod, parms);
            CheckException ();
            return r;
        }

        public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
            ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, JValue*, void>) Fn [63]) (Env, jobject, jmethod, parms);
            CheckException ();
        }

        public static IntPtr CallNonvirtualObjectMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
        {
            IntPtr r = ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, IntPtr, JValue*, IntPtr>) Fn [66]) (Env, jobject, jclass, jmethod, parms);
            CheckException ();
            return r;
        }

        public static bool CallNonvirtualBooleanMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
        {
            byte r = ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, IntPtr, JValue*, byte>) Fn [69]) (Env, jobject, jclass, jmethod, parms);
            CheckException ();
            return r != 0;
        }

        public static void CallNonvirtualVoidMethod(IntPtr jobject, IntPtr jclass, IntPtr jmethod, JValue* parms)
        {
            ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, IntPtr, JValue*, void>) Fn [93]) (Env, jobject, jclass, jmethod, parms);
            CheckException ();
        }

        public static IntPtr CallStaticObjectMethod(IntPtr jclass, IntPtr jmethod, JValue* parms)
        {
            IntPtr r = ((delegate* unmanaged<IntPtr, IntPtr, IntPtr, JValue*, IntPtr>) Fn [116]) (Env, jclass, jmethod, parms);
            CheckException ();
            return r;
        }

        /// <summary>
        /// Allocates the Java object; FinishCreateInstance then runs its constructor on it.
        /// </summary>
        public static IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId, JValue* constructorParameters)
        {
            IntPtr r = ((delegate* unmanaged<IntPtr, IntPtr, IntPtr>) Fn [27]) (Env, jclass);
            CheckException ();
            return r;
        }

        public static IntPtr StartCreateInstance(IntPtr jclass, IntPtr constructorId)
        {
            return StartCreateInstance (jclass, constructorId, null);
        }

        /// <summary>
        /// For a managed subclass: with no generated Java peer class, the object is an instance of
        /// the Java class its nearest registered base type is bound to.
        /// </summary>
        public static IntPtr StartCreateInstance(Type type, string jniCtorSignature, JValue* constructorParameters)
        {
            IntPtr jclass = FindClass (global::Java.Lang.Object.GetJniName (type));
            return StartCreateInstance (jclass, GetMethodID (jclass, "<init>", jniCtorSignature), constructorParameters);
        }

        public static IntPtr StartCreateInstance(Type type, string jniCtorSignature)
        {
            return StartCreateInstance (type, jniCtorSignature, null);
        }

        public static void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId, JValue* constructorParameters)
        {
            CallNonvirtualVoidMethod (instance, jclass, constructorId, constructorParameters);
        }

        public static void FinishCreateInstance(IntPtr instance, IntPtr jclass, IntPtr constructorId)
        {
            FinishCreateInstance (instance, jclass, constructorId, null);
        }

        public static void FinishCreateInstance(IntPtr instance, string jniCtorSignature, JValue* constructorParameters)
        {
            IntPtr jclass = GetObjectClass (instance);
            try {
                FinishCreateInstance (instance, jclass, GetMethodID (jclass, "<init>", jniCtorSignature), constructorParameters);
            } finally {
                DeleteLocalRef (jclass);
            }
        }

        public static void FinishCreateInstance(IntPtr instance, string jniCtorSignature)
        {
            FinishCreateInstance (instance, jniCtorSignature, null);
        }

        public static IntPtr GetObjectClass(IntPtr jobject)
        {
            return ((delegate* unmanaged<IntPtr, IntPtr, IntPtr>) Fn [31]) (Env, jobject);
        }

        internal static IntPtr GetSuperclass(IntPtr jclass)
        {
            return ((delegate* unmanaged<IntPtr, IntPtr, IntPtr>) Fn [10]) (Env, jclass);
        }

        /// <summary>
        /// The JNI name of a class object, e.g. "org/jsoup/nodes/Document".
        /// </summary>
        internal static string GetClassName(IntPtr jclass)
        {
            if (id_getName == IntPtr.Zero)
                id_getName = GetMethodID (FindClass ("java/lang/Class"), "getName", "()Ljava/lang/String;");
            return GetString (CallObjectMethod (jclass, id_getName, null), JniHandleOwnership.TransferLocalRef).Replace ('.', '/');
        }

        /// <summary>
        /// Java's toString() of the object.
        /// </summary>
        internal static string ToJavaString(IntPtr jobject)
        {
            if (id_toString == IntPtr.Zero)
                id_toString = GetMethodID (FindClass ("java/lang/Object"), "toString", "()Ljava/lang/String;");
            return GetString (CallObjectMethod (jobject, id_toString, null), JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// A Java throwable's getMessage(), or its toString() when it has no message.
        /// </summary>
        internal static string GetThrowableMessage(IntPtr throwable)
        {
            if (throwable == IntPtr.Zero)
                return null;
            if (id_getMessage == IntPtr.Zero)
                id_getMessage = GetMethodID (FindClass ("java/lang/Throwable"), "getMessage", "()Ljava/lang/String;");
            return GetString (CallObjectMethod (throwable, id_getMessage, null), JniHandleOwnership.TransferLocalRef) ?? ToJavaString (throwable);
        }

        public static IntPtr NewGlobalRef(IntPtr jobject)
        {
            return jobject == IntPtr.Zero ? IntPtr.Zero : ((delegate* unmanaged<IntPtr, IntPtr, IntPtr>) Fn [21]) (Env, jobject);
        }

        public static void DeleteGlobalRef(IntPtr jobject)
        {
            if (jobject != IntPtr.Zero)
                ((delegate* unmanaged<IntPtr, IntPtr, void>) Fn [22]) (Env, jobject);
        }

        public static void DeleteLocalRef(IntPtr jobject)
        {
            if (jobject != IntPtr.Zero)
                ((delegate* unmanaged<IntPtr, IntPtr, void>) Fn [23]) (Env, jobject);
        }

        public static IntPtr NewLocalRef(IntPtr jobject)
        {
            return jobject == IntPtr.Zero ? IntPtr.Zero : ((delegate* unmanaged<IntPtr, IntPtr, IntPtr>) Fn [25]) (Env, jobject);
        }

        /// <summary>
        /// Turns a reference handed over with the given ownership into a global reference that the
        /// wrapper keeps.
        /// </summary>
        internal static IntPtr TakeGlobalRef(IntPtr handle, JniHandleOwnership transfer)
        {
            if (handle == IntPtr.Zero)
                return IntPtr.Zero;
            IntPtr global = NewGlobalRef (handle);
            if (transfer == JniHandleOwnership.TransferLocalRef)
                DeleteLocalRef (handle);
            else if (transfer == JniHandleOwnership.TransferGlobalRef)
                DeleteGlobalRef (handle);
            return global;
        }

        static void Release(IntPtr handle, JniHandleOwnership transfer)
        {
            if (transfer == JniHandleOwnership.TransferLocalRef)
                DeleteLocalRef (handle);
            else if (transfer == JniHandleOwnership.TransferGlobalRef)
                DeleteGlobalRef (handle);
        }

        public static IntPtr ToLocalJniHandle(IJavaObject value)
        {
            return value == null ? IntPtr.Zero : NewLocalRef (value.Handle);
        }

        public static IntPtr NewString(string text)
        {
            if (text == null)
                return IntPtr.Zero;
            IntPtr r;
            fixed (char* chars = text)
                r = ((delegate* unmanaged<IntPtr, char*, int, IntPtr>) Fn [163]) (Env, chars, text.Length);
            CheckException ();
            return r;
        }

        public static string GetString(IntPtr value, JniHandleOwnership transfer)
        {
            if (value == IntPtr.Zero)
                return null;
            try {
                int length = ((delegate* unmanaged<IntPtr, IntPtr, int>) Fn [164]) (Env, value);
                var chars = new char [length];
                fixed (char* buffer = chars)
                    ((delegate* unmanaged<IntPtr, IntPtr, int, int, char*, void>) Fn [220]) (Env, value, 0, length, buffer);
                return new string (chars);
            } finally {
                Release (value, transfer);
            }
        }

        public static int GetArrayLength(IntPtr array_ptr)
        {
            return ((delegate* unmanaged<IntPtr, IntPtr, int>) Fn [171]) (Env, array_ptr);
        }

        public static IntPtr GetObjectArrayElement(IntPtr array_ptr, int index)
        {
            IntPtr r = ((delegate* unmanaged<IntPtr, IntPtr, int, IntPtr>) Fn [173]) (Env, array_ptr, index);
            CheckException ();
            return r;
        }

        public static IntPtr NewArray(string[] array)
        {
            if (array == null)
                return IntPtr.Zero;
            IntPtr r = ((delegate* unmanaged<IntPtr, int, IntPtr, IntPtr, IntPtr>) Fn [172]) (Env, array.Length, FindClass ("java/lang/String"), IntPtr.Zero);
            CheckException ();
            CopyArray (array, r);
            return r;
        }

        public static IntPtr NewArray(byte[] array)
        {
            if (array == null)
                return IntPtr.Zero;
            IntPtr r = ((delegate* unmanaged<IntPtr, int, IntPtr>) Fn [176]) (Env, array.Length);
            CheckException ();
            CopyArray (array, r);
            return r;
        }

        public static void CopyArray(string[] src, IntPtr dest)
        {
            for (int n = 0; n < src.Length; n++) {
                IntPtr item = NewString (src [n]);
                ((delegate* unmanaged<IntPtr, IntPtr, int, IntPtr, void>) Fn [174]) (Env, dest, n, item);
                DeleteLocalRef (item);
                CheckException ();
            }
        }

        public static void CopyArray(IntPtr src, string[] dest)
        {
            for (int n = 0; n < dest.Length; n++) {
                dest [n] = GetString (GetObjectArrayElement (src, n), JniHandleOwnership.TransferLocalRef);
            }
        }

        public static void CopyArray(byte[] src, IntPtr dest)
        {
            fixed (byte* buffer = src)
                ((delegate* unmanaged<IntPtr, IntPtr, int, int, byte*, void>) Fn [208]) (Env, dest, 0, src.Length, buffer);
            CheckException ();
        }

        public static void CopyArray(IntPtr src, byte[] dest)
        {
            fixed (byte* buffer = dest)
                ((delegate* unmanaged<IntPtr, IntPtr, int, int, byte*, void>) Fn [200]) (Env, src, 0, dest.Length, buffer);
            CheckException ();
        }

        /// <summary>
        /// Copies a Java String[] into a new managed string[].
        /// </summary>
        public static Array GetArray(IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
        {
            if (array_ptr == IntPtr.Zero)
                return null;
            // Any element type but string throws here, whereas Mono.Android's GetArray also copies
            // arrays of primitives and Java objects.
            if (element_type != typeof (string))
                throw new NotSupportedException ("GetArray copies String[] only: " + element_type);
            try {
                var strings = new string [GetArrayLength (array_ptr)];
                CopyArray (array_ptr, strings);
                return strings;
            } finally {
                Release (array_ptr, transfer);
            }
        }
    }
}
