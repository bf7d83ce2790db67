/*
 * Exposes the Java class org.jsoup.helper.HttpConnection to C# through JNI. Static Connect builds
 * a connection from a URL string or a URL object. The instance methods that configure the request
 * return an IConnection, so calls can be chained before Execute or Get runs the request on the
 * Java side. Each wrapper resolves a Java method ID on first use, turns its arguments into JNI
 * handles, calls Java, frees those handles and wraps the returned Java object. The static n_
 * methods and their handler getters carry calls the other way, from Java into C# overrides. Cached
 * method IDs and callback delegates live in static fields shared by every instance.
 */
using System;
using Android.Runtime;

namespace Org.Jsoup.Helper {
    [Register ("org/jsoup/helper/HttpConnection", DoNotGenerateAcw = true)]
    public partial class HttpConnection : global::Java.Lang.Object, global::Org.Jsoup.IConnection {

        /// <summary>
        /// The Register attribute ties this constant to the Java static field CONTENT_ENCODING, so
        /// C# code can name the HTTP header without a JNI lookup.
        /// </summary>
        [Register ("CONTENT_ENCODING")]
        public const string ContentEncoding = "Content-Encoding";

        /// <summary>
        /// Filled in by JNIEnv.FindClass through class_ref on first use. Later reads reuse it, so
        /// the class lookup runs once per process rather than once per call.
        /// </summary>
        internal static IntPtr java_class_handle;
        /// <summary>
        /// Method IDs start as IntPtr.Zero and are set the first time their wrapper runs. A JNI
        /// method ID stays valid while the class is loaded, so every instance can share one cached
        /// ID.
        /// </summary>
        static IntPtr id_connect_Ljava_lang_String_;
        static IntPtr id_connect_Ljava_net_URL_;
        static IntPtr id_cookie_Ljava_lang_String_Ljava_lang_String_;
        static IntPtr id_cookies_Ljava_util_Map_;
        static IntPtr id_data_Ljava_lang_String_;
        static IntPtr id_data_Ljava_lang_String_Ljava_lang_String_;
        static IntPtr id_data_Ljava_lang_String_Ljava_lang_String_Ljava_io_InputStream_;
        static IntPtr id_data_arrayLjava_lang_String_;
        static IntPtr id_data_Ljava_util_Collection_;
        static IntPtr id_data_Ljava_util_Map_;
        static IntPtr id_execute;
        /// <summary>
        /// Callback delegates start null and are created on demand by the matching Get…Handler
        /// method. Keeping each delegate in a static field holds it alive while Java may still call
        /// into it.
        /// </summary>
        static Delegate cb_followRedirects_Z;
        static IntPtr id_followRedirects_Z;
        static Delegate cb_get;
        static IntPtr id_get;
        static Delegate cb_header_Ljava_lang_String_Ljava_lang_String_;
        static IntPtr id_header_Ljava_lang_String_Ljava_lang_String_;
        static Delegate cb_ignoreContentType_Z;
        static IntPtr id_ignoreContentType_Z;
        static Delegate cb_ignoreHttpErrors_Z;
        static IntPtr id_ignoreHttpErrors_Z;
        static Delegate cb_maxBodySize_I;
        static IntPtr id_maxBodySize_I;
        static Delegate cb_method_Lorg_jsoup_Connection_Method_;
        static IntPtr id_method_Lorg_jsoup_Connection_Method_;
        static Delegate cb_parser_Lorg_jsoup_parser_Parser_;
        static IntPtr id_parser_Lorg_jsoup_parser_Parser_;
        static Delegate cb_post;
        static IntPtr id_post;
        static Delegate cb_postDataCharset_Ljava_lang_String_;
        static IntPtr id_postDataCharset_Ljava_lang_String_;
        static Delegate cb_proxy_Ljava_lang_String_I;
        static IntPtr id_proxy_Ljava_lang_String_I;
        static Delegate cb_proxy_Ljava_net_Proxy_;
        static IntPtr id_proxy_Ljava_net_Proxy_;
        static Delegate cb_referrer_Ljava_lang_String_;
        static IntPtr id_referrer_Ljava_lang_String_;
        static Delegate cb_request;
        static IntPtr id_request;
        static Delegate cb_request_Lorg_jsoup_helper_Request_;
        static IntPtr id_request_Lorg_jsoup_helper_Request_;
        static Delegate cb_requestBody_Ljava_lang_String_;
        static IntPtr id_requestBody_Ljava_lang_String_;
        static Delegate cb_response;
        static IntPtr id_response;
        static Delegate cb_response_Lorg_jsoup_helper_Response_;
        static IntPtr id_response_Lorg_jsoup_helper_Response_;
        static Delegate cb_timeout_I;
        static IntPtr id_timeout_I;
        static Delegate cb_url_Ljava_lang_String_;
        static IntPtr id_url_Ljava_lang_String_;
        static Delegate cb_url_Ljava_net_URL_;
        static IntPtr id_url_Ljava_net_URL_;
        static Delegate cb_userAgent_Ljava_lang_String_;
        static IntPtr id_userAgent_Ljava_lang_String_;
        static Delegate cb_validateTLSCertificates_Z;
        static IntPtr id_validateTLSCertificates_Z;

        /// <summary>
        /// Passing java_class_handle by ref lets FindClass store the class reference on the first
        /// call and return the stored value afterwards.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                return JNIEnv.FindClass ("org/jsoup/helper/HttpConnection", ref java_class_handle);
            }
        }

        /// <summary>
        /// Gives the Java class whose implementation the nonvirtual branch of each wrapper calls
        /// when the C# object is a subclass.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        /// <summary>
        /// Compared with GetType() in each instance wrapper to decide whether the object is exactly
        /// HttpConnection or a managed subclass.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return typeof (HttpConnection); }
        }

        /// <summary>
        /// The runtime uses this when it wraps a Java object that already exists. The transfer
        /// value says whether the wrapper takes over the reference it is given or leaves it with
        /// the caller.
        /// </summary>
        protected HttpConnection (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Static entry point that creates a connection from a URL string. Static methods need no
        /// threshold check, because there is no override to route around.
        /// </summary>
        [Register ("connect", "(Ljava/lang/String;)Lorg/jsoup/Connection;", "")]
        public static unsafe global::Org.Jsoup.IConnection Connect(string p0)
        {
            // Static methods need GetStaticMethodID. A plain GetMethodID lookup would not find a
            // static method.
            if (id_connect_Ljava_lang_String_ == IntPtr.Zero)
                id_connect_Ljava_lang_String_ = JNIEnv.GetStaticMethodID(class_ref, "connect", "(Ljava/lang/String;)Lorg/jsoup/Connection;");
            // NewString copies the C# string into a new Java string and returns a local reference.
            // The finally block must release it.
            IntPtr native_p0 = JNIEnv.NewString(p0);
            try {
                // The argument block lives on the stack and is sized to the single Java parameter.
                // Its slots must follow the order of the Java signature.
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue(native_p0);
                // TransferLocalRef hands the returned local reference to the wrapper, so no
                // separate DeleteLocalRef is needed for the result.
                var __ret = global::Java.Lang.Object.GetObject<global::Org.Jsoup.IConnection>(JNIEnv.CallStaticObjectMethod(class_ref, id_connect_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                return __ret;
            } finally {
                // Local references count against a limited per-thread table. Deleting this one in
                // finally frees the slot even if the Java call throws.
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        /// <summary>
        /// Overload for an existing Java URL object. Its handle is passed as is, so no local
        /// reference is created here.
        /// </summary>
        [Register ("connect", "(Ljava/net/URL;)Lorg/jsoup/Connection;", "")]
        public static unsafe global::Org.Jsoup.IConnection Connect(global::Java.Net.URL p0)
        {
            if (id_connect_Ljava_net_URL_ == IntPtr.Zero)
                id_connect_Ljava_net_URL_ = JNIEnv.GetStaticMethodID(class_ref, "connect", "(Ljava/net/URL;)Lorg/jsoup/Connection;");
            try {
                JValue* __args = stackalloc JValue [1];
                // JValue takes the Java handle held by the URL wrapper rather than making a copy
                // of the URL.
                __args [0] = new JValue(p0);
                var __ret = global::Java.Lang.Object.GetObject<global::Org.Jsoup.IConnection>(JNIEnv.CallStaticObjectMethod(class_ref, id_connect_Ljava_net_URL_, __args), JniHandleOwnership.TransferLocalRef);
                return __ret;
            } finally {
                // Keeps the URL wrapper reachable until the JNI call returns. Without it, a
                // collection during the call could free the handle stored in __args.
                global::System.GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// Holds the delegate Java uses to reach an overriding Cookie. It stays null until
        /// GetCookie_Ljava_lang_String_Ljava_lang_String_Handler first runs.
        /// </summary>
        static Delegate cb_cookie_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// The runtime finds this getter by the name in Cookie's Register attribute and calls it
        /// when a Java peer needs the native callback. The delegate is built once and then reused.
        /// </summary>
        static Delegate GetCookie_Ljava_lang_String_Ljava_lang_String_Handler ()
        {
            if (cb_cookie_Ljava_lang_String_Ljava_lang_String_ == null)
                cb_cookie_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Cookie_Ljava_lang_String_Ljava_lang_String_);
            return cb_cookie_Ljava_lang_String_Ljava_lang_String_;
        }

        /// <summary>
        /// Runs when Java calls cookie on the peer of a managed subclass. It converts the two Java
        /// strings and forwards to the virtual C# Cookie, so any override takes effect.
        /// </summary>
        static IntPtr n_Cookie_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            // DoNotTransfer is used because the incoming references belong to the Java caller and
            // must not be freed here.
            global::Org.Jsoup.Helper.HttpConnection __this = global::Java.Lang.Object.GetObject<global::Org.Jsoup.Helper.HttpConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
            // The managed result is turned back into a fresh local reference, which is what a JNI
            // native method must return to Java.
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Cookie (p0, p1));
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// Sets one cookie from a name and value pair, for example Cookie("session", "abc"). Two
        /// local strings fill __args[0] and __args[1], the Java method runs, and the IConnection it
        /// returns is wrapped for chaining.
        /// </summary>
        [Register ("cookie", "(Ljava/lang/String;Ljava/lang/String;)Lorg/jsoup/Connection;", "GetCookie_Ljava_lang_String_Ljava_lang_String_Handler")]
        public virtual unsafe global::Org.Jsoup.IConnection Cookie(string p0, string p1)
        {
            // Resolved against class_ref, which is HttpConnection itself, so this cached ID always
            // targets the declared Java method.
            if (id_cookie_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
                id_cookie_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "cookie", "(Ljava/lang/String;Ljava/lang/String;)Lorg/jsoup/Connection;");
            IntPtr native_p0 = JNIEnv.NewString (p0);
            IntPtr native_p1 = JNIEnv.NewString (p1);
            try {
                JValue* __args = stackalloc JValue [2];
                __args [0] = new JValue (native_p0);
                __args [1] = new JValue (native_p1);
                // If the runtime type is exactly HttpConnection, a normal virtual JNI call is
                // correct. For a managed subclass, a virtual call would reach the Java peer, which
                // routes back into the C# override. If that override called base, the call would
                // recurse. The nonvirtual call on ThresholdClass runs the Java HttpConnection code
                // directly. That branch looks up its method ID on every call instead of using the
                // cached field.
                if (GetType() == ThresholdType)
                    return global::Java.Lang.Object.GetObject<global::Org.Jsoup.IConnection>(JNIEnv.CallObjectMethod(Handle, id_cookie_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                else
                    return global::Java.Lang.Object.GetObject<global::Org.Jsoup.IConnection>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "cookie", "(Ljava/lang/String;Ljava/lang/String;)Lorg/jsoup/Connection;"), __args), JniHandleOwnership.TransferLocalRef);
            } finally {
                // Both argument strings are released whether the call returns or throws. Only the
                // two references made above are freed, never the returned one.
                JNIEnv.DeleteLocalRef(native_p0);
                JNIEnv.DeleteLocalRef(native_p1);
            }
        }

        static Delegate cb_cookies_Ljava_util_Map_;
#pragma warning disable 0169
        /// <summary>
        /// Supplies the callback that lets Java reach an overriding Cookies(IDictionary). It is
        /// created on first request and cached in cb_cookies_Ljava_util_Map_.
        /// </summary>
        static Delegate GetCookies_Ljava_util_Map_Handler ()
        {
            if (cb_cookies_Ljava_util_Map_ == null)
                cb_cookies_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Cookies_Ljava_util_Map_);
            return cb_cookies_Ljava_util_Map_;
        }

        /// <summary>
        /// Java-to-C# path for cookies(Map). It turns the incoming map handle into an IDictionary
        /// before calling the virtual Cookies method.
        /// </summary>
        static IntPtr n_Cookies_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Org.Jsoup.Helper.HttpConnection __this = global::Java.Lang.Object.GetObject<global::Org.Jsoup.Helper.HttpConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // JavaDictionary presents the Java map through the IDictionary interface. The caller
            // keeps ownership of the map handle.
            global::System.Collections.Generic.IDictionary<string, string> p0 = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Cookies (p0));
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// Adds every name and value pair in the dictionary as a cookie through the Java
        /// cookies(Map) method.
        /// </summary>
        [Register ("cookies", "(Ljava/util/Map;)Lorg/jsoup/Connection;", "GetCookies_Ljava_util_Map_Handler")]
        public virtual unsafe global::Org.Jsoup.IConnection Cookies(global::System.Collections.Generic.IDictionary<string, string> p0)
        {
            if (id_cookies_Ljava_util_Map_ == IntPtr.Zero)
                id_cookies_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "cookies", "(Ljava/util/Map;)Lorg/jsoup/Connection;");
            // Gives a local Java Map handle for the dictionary. Like the string handles, it must
            // be deleted after the call.
            IntPtr native_p0 = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p0);
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_p0);
                if (GetType() == ThresholdType)
                    return global::Java.Lang.Object.GetObject<global::Org.Jsoup.IConnection>(JNIEnv.CallObjectMethod(Handle, id_cookies_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
                else
                    return global::Java.Lang.Object.GetObject<global::Org.Jsoup.IConnection>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "cookies", "(Ljava/util/Map;)Lorg/jsoup/Connection;"), __args), JniHandleOwnership.TransferLocalRef);
            } finally {
                // The map handle is freed first. KeepAlive then keeps p0 reachable until this
                // point, so its Java side stays valid for the whole call.
                JNIEnv.DeleteLocalRef(native_p0);
                global::System.GC.KeepAlive(p0);
            }
        }

        static Delegate cb_data_Ljava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// Handler getter for the single-string data overload. The runtime looks it up by the name
        /// in the Register attribute below.
        /// </summary>
        static Delegate GetData_Ljava_lang_String_Handler ()
        {
            if (cb_data_Ljava_lang_String_ == null)
                cb_data_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Data_Ljava_lang_String_);
            return cb_data_Ljava_lang_String_;
        }

        /// <summary>
        /// Forwards a Java data(String) call on a subclass peer to the C# override. The IKeyVal it
        /// returns goes back to Java as a new local reference.
        /// </summary>
        static IntPtr n_Data_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Org.Jsoup.Helper.HttpConnection __this = global::Java.Lang.Object.GetObject<global::Org.Jsoup.Helper.HttpConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Data (p0));
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// Unlike the other Data overloads, this one returns an IKeyVal for the given key, as the
        /// Java signature Connection$KeyVal shows, so it cannot be chained as an IConnection.
        /// </summary>
        [Register ("data", "(Ljava/lang/String;)Lorg/jsoup/Connection$KeyVal;", "GetData_Ljava_lang_String_Handler")]
        public virtual unsafe global::Org.Jsoup.Helper.IKeyVal Data(string p0)
        {
            if (id_data_Ljava_lang_String_ == IntPtr.Zero)
                id_data_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "data", "(Ljava/lang/String;)Lorg/jsoup/Connection$KeyVal;");
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_p0);
                // Uses the same threshold rule as Cookie. Both branches wrap the result as IKeyVal
                // rather than IConnection.
                if (GetType() == ThresholdType)
                    return global::Java.Lang.Object.GetObject<global::Org.Jsoup.Helper.IKeyVal>(JNIEnv.CallObjectMethod(Handle, id_data_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                else
                    return global::Java.Lang.Object.GetObject<global::Org.Jsoup.Helper.IKeyVal>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "data", "(Ljava/lang/String;)Lorg/jsoup/Connection$KeyVal;"), __args), JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        static Delegate cb_data_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// Callback getter for the key and value form of data. The delegate type takes four IntPtr
        /// arguments (env, this, key, value) and returns an IntPtr.
        /// </summary>
        static Delegate GetData_Ljava_lang_String_Ljava_lang_String_Handler ()
        {
            if (cb_data_Ljava_lang_String_Ljava_lang_String_ == null)
                cb_data_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Data_Ljava_lang_String_Ljava_lang_String_);
            return cb_data_Ljava_lang_String_Ljava_lang_String_;
        }

        /// <summary>
        /// Converts both Java strings, then calls the two-argument C# Data, so a subclass override
        /// sees ordinary strings.
        /// </summary>
        static IntPtr n_Data_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::Org.Jsoup.Helper.HttpConnection __this = global::Java.Lang.Object.GetObject<global::Org.Jsoup.Helper.HttpConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Data (p0, p1));
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// Adds one key and value pair, for example Data("q", "jsoup"). Both strings become local
        /// references that occupy __args[0] and __args[1].
        /// </summary>
        [Register ("data", "(Ljava/lang/String;Ljava/lang/String;)Lorg/jsoup/Connection;", "GetData_Ljava_lang_String_Ljava_lang_String_Handler")]
        public virtual unsafe global::Org.Jsoup.IConnection Data(string p0, string p1)
        {
            if (id_data_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
                id_data_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "data", "(Ljava/lang/String;Ljava/lang/String;)Lorg/jsoup/Connection;");
            IntPtr native_p0 = JNIEnv.NewString (p0);
            IntPtr native_p1 = JNIEnv.NewString (p1);
            try {
                JValue* __args = stackalloc JValue [2];
                __args [0] = new JValue (native_p0);
                __args [1] = new JValue (native_p1);
                if (GetType() == ThresholdType)
                    return global::Java.Lang.Object.GetObject<global::Org.Jsoup.IConnection>(JNIEnv.CallObjectMethod(Handle, id_data_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                else
                    return global::Java.Lang.Object.GetObject<global::Org.Jsoup.IConnection>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "data", "(Ljava/lang/String;Ljava/lang/String;)Lorg/jsoup/Connection;"), __args), JniHandleOwnership.TransferLocalRef);
            } finally {
                // Both argument strings are deleted on every exit path, so repeated Data calls do
                // not build up local references.
                JNIEnv.DeleteLocalRef(native_p0);
                JNIEnv.DeleteLocalRef(native_p1);
            }
        }

        static Delegate cb_data_Ljava_lang_String_Ljava_lang_String_Ljava_io_InputStream_;
#pragma warning disable 0169
        /// <summary>
        /// Callback getter for the stream form of data. Its delegate has one more IntPtr parameter,
        /// for the InputStream handle.
        /// </summary>
        static Delegate GetData_Ljava_lang_String_Ljava_lang_String_Ljava_io_InputStream_Handler ()
        {
            if (cb_data_Ljava_lang_String_Ljava_lang_String_Ljava_io_InputStream_ == null)
                cb_data_Ljava_lang_String_Ljava_lang_String_Ljava_io_InputStream_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Data_Ljava_lang_String_Ljava_lang_String_Ljava_io_InputStream_);
            return cb_data_Ljava_lang_String_Ljava_lang_String_Ljava_io_InputStream_;
        }

        /// <summary>
        /// Java-to-C# path for data(String, String, InputStream). The Java stream is wrapped so the
        /// override receives a System.IO.Stream.
        /// </summary>
        static IntPtr n_Data_Ljava_lang_String_Ljava_lang_String_Ljava_io_InputStream_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
        {
            global::Org.Jsoup.Helper.HttpConnection __this = global::Java.Lang.Object.GetObject<global::Org.Jsoup.Helper.HttpConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
            // InputStreamInvoker exposes the Java InputStream as a .NET Stream, reading through to
            // the Java object.
            global::System.IO.Stream p2 = global::Android.Runtime.InputStreamInvoker.FromJniHandle (native_p2, JniHandleOwnership.DoNotTransfer);
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Data (p0, p1, p2));
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// Adds a key, a value and a stream of content as one data entry. The .NET stream is
        /// exposed to Java as an InputStream for the call.
        /// </summary>
        [Register ("data", "(Ljava/lang/String;Ljava/lang/String;Ljava/io/InputStream;)Lorg/jsoup/Connection;", "GetData_Ljava_lang_String_Ljava_lang_String_Ljava_io_InputStream_Handler")]
        public virtual unsafe global::Org.Jsoup.IConnection Data(string p0, string p1, global::System.IO.Stream p2)
        {
            if (id_data_Ljava_lang_String_Ljava_lang_String_Ljava_io_InputStream_ == IntPtr.Zero)
                id_data_Ljava_lang_String_Ljava_lang_String_Ljava_io_InputStream_ = JNIEnv.GetMethodID (class_ref, "data", "(Ljava/lang/String;Ljava/lang/String;Ljava/io/InputStream;)Lorg/jsoup/Connection;");
            IntPtr native_p0 = JNIEnv.NewString (p0);
            IntPtr native_p1 = JNIEnv.NewString (p1);
            // InputStreamAdapter wraps the .NET Stream so Java can read it as an InputStream. The
            // adapter handle is local and freed in finally.
            IntPtr native_p2 = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (p2);
            try {
                JValue* __args = stackalloc JValue [3];
                __args [0] = new JValue (native_p0);
                __args [1] = new JValue (native_p1);
                __args [2] = new JValue (native_p2);
                if (GetType() == ThresholdType)
                    return global::Java.Lang.Object.GetObject<global::Org.Jsoup.IConnection>(JNIEnv.CallObjectMethod(Handle, id_data_Ljava_lang_String_Ljava_lang_String_Ljava_io_InputStream_, __args), JniHandleOwnership.TransferLocalRef);
                else
                    return global::Java.Lang.Object.GetObject<global::Org.Jsoup.IConnection>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "data", "(Ljava/lang/String;Ljava/lang/String;Ljava/io/InputStream;)Lorg/jsoup/Connection;"), __args), JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef(native_p0);
                JNIEnv.DeleteLocalRef(native_p1);
                // Releasing the adapter handle drops only this local reference. KeepAlive keeps p2
                // reachable until the call has fully returned.
                JNIEnv.DeleteLocalRef(native_p2);
                global::System.GC.KeepAlive(p2);
            }
        }

        static Delegate cb_data_arrayLjava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// Callback getter for the String-array form of data. The array arrives as one IntPtr
        /// handle.
        /// </summary>
        static Delegate GetData_arrayLjava_lang_String_Handler ()
        {
            if (cb_data_arrayLjava_lang_String_ == null)
                cb_data_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Data_arrayLjava_lang_String_);
            return cb_data_arrayLjava_lang_String_;
        }

        /// <summary>
        /// Runs for Java calls to data(String[]) on a subclass peer. The array is copied both ways
        /// around the managed call.
        /// </summary>
        static IntPtr n_Data_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Org.Jsoup.Helper.HttpConnection __this = global::Java.Lang.Object.GetObject<global::Org.Jsoup.Helper.HttpConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // GetArray copies the Java array into a new managed string array, so the override
            // works on a copy, not on the Java array.
            string[] p0 = (string[]) JNIEnv.GetArray (native_p0, JniHandleOwnership.DoNotTransfer, typeof (string));
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Data (p0));
            // Copies any changes the override made to the managed array back into the Java array.
            // This step is skipped when GetArray gave null.
            if (p0 != null)
                JNIEnv.CopyArray (p0, native_p0);
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// Accepts key and value strings as one array through params, for example Data("q",
        /// "jsoup", "page", "2"). That call builds a four-element Java String[] passed in
        /// __args[0].
        /// </summary>
        [Register ("data", "([Ljava/lang/String;)Lorg/jsoup/Connection;", "GetData_arrayLjava_lang_String_Handler")]
        public virtual unsafe global::Org.Jsoup.IConnection Data(params string[] p0)
        {
            if (id_data_arrayLjava_lang_String_ == IntPtr.Zero)
                id_data_arrayLjava_lang_String_ = JNIEnv.GetMethodID (class_ref, "data", "([Ljava/lang/String;)Lorg/jsoup/Connection;");
            // NewArray copies the managed elements into a new Java String array and returns a
            // local reference to it.
            IntPtr native_p0 = JNIEnv.NewArray (p0);
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_p0);
                if (GetType() == ThresholdType)
                    return global::Java.Lang.Object.GetObject<global::Org.Jsoup.IConnection>(JNIEnv.CallObjectMethod(Handle, id_data_arrayLjava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                else
                    return global::Java.Lang.Object.GetObject<global::Org.Jsoup.IConnection>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "data", "([Ljava/lang/String;)Lorg/jsoup/Connection;"), __args), JniHandleOwnership.TransferLocalRef);
            } finally {
                // With a null array there is no copy-back and no reference to delete. Otherwise
                // Java's array contents are copied into p0, then the local reference is freed.
                if (p0 != null) {
                    JNIEnv.CopyArray(native_p0, p0);
                    JNIEnv.DeleteLocalRef(native_p0);
                }
                global::System.GC.KeepAlive(p0);
            }
        }

        static Delegate cb_data_Ljava_util_Collection_;
#pragma warning disable 0169
        /// <summary>
        /// Callback getter for data(Collection). It caches the delegate in
        /// cb_data_Ljava_util_Collection_ on first use.
        /// </summary>
        static Delegate GetData_Ljava_util_Collection_Handler ()
        {
            if (cb_data_Ljava_util_Collection_ == null)
                cb_data_Ljava_util_Collection_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Data_Ljava_util_Collection_);
            return cb_data_Ljava_util_Collection_;
        }

        /// <summary>
        /// Converts the incoming Java collection to an ICollection of IKeyVal and forwards it to
        /// the overridable C# Data.
        /// </summary>
        static IntPtr n_Data_Ljava_util_Collection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Org.Jsoup.Helper.HttpConnection __this = global::Java.Lang.Object.GetObject<global::Org.Jsoup.Helper.HttpConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::System.Collections.Generic.ICollection<global::Org.Jsoup.Helper.IKeyVal> p0 = global::Android.Runtime.JavaCollection<global::Org.Jsoup.Helper.IKeyVal>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Data (p0));
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// Adds a whole collection of IKeyVal entries at once. Each element is expected to be a
        /// Java-backed key and value object.
        /// </summary>
        [Register ("data", "(Ljava/util/Collection;)Lorg/jsoup/Connection;", "GetData_Ljava_util_Collection_Handler")]
        public virtual unsafe global::Org.Jsoup.IConnection Data(global::System.Collections.Generic.ICollection<global::Org.Jsoup.Helper.IKeyVal> p0)
        {
            if (id_data_Ljava_util_Collection_ == IntPtr.Zero)
                id_data_Ljava_util_Collection_ = JNIEnv.GetMethodID (class_ref, "data", "(Ljava/util/Collection;)Lorg/jsoup/Connection;");
            // JavaCollection gives a local Java Collection handle for the managed collection. That
            // handle is deleted in finally.
            IntPtr native_p0 = global::Android.Runtime.JavaCollection<global::Org.Jsoup.Helper.IKeyVal>.ToLocalJniHandle (p0);
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_p0);
                if (GetType() == ThresholdType)
                    return global::Java.Lang.Object.GetObject<global::Org.Jsoup.IConnection>(JNIEnv.CallObjectMethod(Handle, id_data_Ljava_util_Collection_, __args), JniHandleOwnership.TransferLocalRef);
                else
                    return global::Java.Lang.Object.GetObject<global::Org.Jsoup.IConnection>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "data", "(Ljava/util/Collection;)Lorg/jsoup/Connection;"), __args), JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef(native_p0);
                global::System.GC.KeepAlive(p0);
            }
        }

        static Delegate cb_data_Ljava_util_Map_;
#pragma warning disable 0169
        /// <summary>
        /// Callback getter for data(Map). It takes the same parameter shape as the Cookies map
        /// callback, but wires a different method.
        /// </summary>
        static Delegate GetData_Ljava_util_Map_Handler ()
        {
            if (cb_data_Ljava_util_Map_ == null)
                cb_data_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Data_Ljava_util_Map_);
            return cb_data_Ljava_util_Map_;
        }

        /// <summary>
        /// Forwards Java data(Map) calls to the C# override after presenting the map as an
        /// IDictionary of strings.
        /// </summary>
        static IntPtr n_Data_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Org.Jsoup.Helper.HttpConnection __this = global::Java.Lang.Object.GetObject<global::Org.Jsoup.Helper.HttpConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::System.Collections.Generic.IDictionary<string, string> p0 = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
            IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Data (p0));
            return __ret;
        }
#pragma warning restore 0169

        /// <summary>
        /// Adds each dictionary entry as a key and value data pair by calling Java data(Map).
        /// </summary>
        [Register ("data", "(Ljava/util/Map;)Lorg/jsoup/Connection;", "GetData_Ljava_util_Map_Handler")]
        public virtual unsafe global::Org.Jsoup.IConnection Data(global::System.Collections.Generic.IDictionary<string, string> p0)
        {
            if (id_data_Ljava_util_Map_ == IntPtr.Zero)
                id_data_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "data", "(Ljava/util/Map;)Lorg/jsoup/Connection;");
            // The local map handle made here is released in finally. p0 is then kept alive until
            // the call is complete.
            IntPtr native_p0 = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p0);
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_p0);
                if (GetType() == ThresholdType)
                    return global::Java.Lang.Object.GetObject<global::Org.Jsoup.IConnection>(JNIEnv.CallObjectMethod(Handle, id_data_Ljava_util_Map_, __args), JniHandleOwnership.TransferLocalRef);
                else
                    return global::Java.Lang.Object.GetObject<global::Org.Jsoup.IConnection>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "data", "(Ljava/util/Map;)Lorg/jsoup/Connection;"), __args), JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef(native_p0);
                global::System.GC.KeepAlive(p0);
            }
        }

        static Delegate cb_execute;
#pragma warning disable 0169
        /// <summary>
        /// Callback getter for execute. It takes no Java arguments beyond env and this, so the
        /// delegate is a two-argument Func.
        /// </summary>
        static Delegate GetExecuteHandler ()
        {
            if (cb_execute == null)
                cb_execute = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Execute);
            return cb_execute;
        }

        /// <summary>
        /// Lets Java reach an overriding Execute. The response wrapper is returned to Java as a new
        /// local reference.
        /// </summary>
        static IntPtr n_Execute (IntPtr jnienv, IntPtr native__this)
        {
            global::Org.Jsoup.Helper.HttpConnection __this = global::Java.Lang.Object.GetObject<global::Org.Jsoup.Helper.HttpConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.Execute ());
        }
#pragma warning restore 0169

        /// <summary>
        /// Runs the request and returns the raw response wrapper rather than a parsed document.
        /// </summary>
        [Register ("execute", "()Lorg/jsoup/Connection$Response;", "GetExecuteHandler")]
        public virtual unsafe global::Org.Jsoup.IConnectionResponse Execute()
        {
            // With no parameters, the ID is keyed only by name and the return type
            // Connection$Response.
            if (id_execute == IntPtr.Zero)
                id_execute = JNIEnv.GetMethodID (class_ref, "execute", "()Lorg/jsoup/Connection$Response;");
            // Null is passed as the argument block because execute takes no parameters, so no
            // stack space or local references are needed.
            if (GetType() == ThresholdType)
                return global::Java.Lang.Object.GetObject<global::Org.Jsoup.IConnectionResponse>(JNIEnv.CallObjectMethod(Handle, id_execute, null), JniHandleOwnership.TransferLocalRef);
            else
                return global::Java.Lang.Object.GetObject<global::Org.Jsoup.IConnectionResponse>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "execute", "()Lorg/jsoup/Connection$Response;"), null), JniHandleOwnership.TransferLocalRef);
        }

#pragma warning disable 0169
        /// <summary>
        /// Callback getter for get. It reuses the cb_get field declared with the other delegate
        /// fields above.
        /// </summary>
        static Delegate GetGetHandler ()
        {
            if (cb_get == null)
                cb_get = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_Get);
            return cb_get;
        }

        /// <summary>
        /// Java-to-C# path for get(). The Document produced by the C# Get is handed back as a local
        /// reference.
        /// </summary>
        static IntPtr n_Get (IntPtr jnienv, IntPtr native__this)
        {
            global::Org.Jsoup.Helper.HttpConnection __this = global::Java.Lang.Object.GetObject<global::Org.Jsoup.Helper.HttpConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.Get ());
        }
#pragma warning restore 0169

        /// <summary>
        /// Executes the request as a GET and parses the response. HTTP errors and timeouts arrive as
        /// Java.IO.IOException.
        /// </summary>
        [Register ("get", "()Lorg/jsoup/nodes/Document;", "GetGetHandler")]
        public virtual unsafe global::Org.Jsoup.Nodes.Document Get()
        {
            // Resolved against class_ref. The return type in the signature is
            // org.jsoup.nodes.Document, which is why the result is wrapped as a Document.
            if (id_get == IntPtr.Zero)
                id_get = JNIEnv.GetMethodID (class_ref, "get", "()Lorg/jsoup/nodes/Document;");
            // Same dispatch rule as the other wrappers, with a null argument block. Both branches
            // wrap the result as Document.
            if (GetType() == ThresholdType)
                return global::Java.Lang.Object.GetObject<global::Org.Jsoup.Nodes.Document>(JNIEnv.CallObjectMethod(Handle, id_get, null), JniHandleOwnership.TransferLocalRef);
            else
                return global::Java.Lang.Object.GetObject<global::Org.Jsoup.Nodes.Document>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "get", "()Lorg/jsoup/nodes/Document;"), null), JniHandleOwnership.TransferLocalRef);
        }

#pragma warning disable 0169
        /// <summary>
        /// Callback getter for referrer. It stores the delegate in cb_referrer_Ljava_lang_String_,
        /// which is declared with the other callback fields at the top.
        /// </summary>
        static Delegate GetReferrer_Ljava_lang_String_Handler ()
        {
            if (cb_referrer_Ljava_lang_String_ == null)
                cb_referrer_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Referrer_Ljava_lang_String_);
            return cb_referrer_Ljava_lang_String_;
        }

        /// <summary>
        /// Converts the Java referrer string and forwards it to the C# Referrer, so overrides
        /// receive a managed string.
        /// </summary>
        static IntPtr n_Referrer_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Org.Jsoup.Helper.HttpConnection __this = global::Java.Lang.Object.GetObject<global::Org.Jsoup.Helper.HttpConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.Referrer (p0));
        }
#pragma warning restore 0169

        /// <summary>
        /// Sets the referrer for the request from one string. The result is wrapped for chaining
        /// like the other configuration calls.
        /// </summary>
        [Register ("referrer", "(Ljava/lang/String;)Lorg/jsoup/Connection;", "GetReferrer_Ljava_lang_String_Handler")]
        public virtual unsafe global::Org.Jsoup.IConnection Referrer(string p0)
        {
            if (id_referrer_Ljava_lang_String_ == IntPtr.Zero)
                id_referrer_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "referrer", "(Ljava/lang/String;)Lorg/jsoup/Connection;");
            // The referrer string becomes a local reference that is deleted in finally, even if
            // the Java call throws.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_p0);
                if (GetType() == ThresholdType)
                    return global::Java.Lang.Object.GetObject<global::Org.Jsoup.IConnection>(JNIEnv.CallObjectMethod(Handle, id_referrer_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                else
                    return global::Java.Lang.Object.GetObject<global::Org.Jsoup.IConnection>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "referrer", "(Ljava/lang/String;)Lorg/jsoup/Connection;"), __args), JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// Callback getter for timeout. Its delegate takes an int directly, because Java primitives
        /// cross JNI as plain values.
        /// </summary>
        static Delegate GetTimeout_IHandler ()
        {
            if (cb_timeout_I == null)
                cb_timeout_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int, IntPtr>) n_Timeout_I);
            return cb_timeout_I;
        }

        /// <summary>
        /// The int arrives by value, so no handle conversion or cleanup is needed before calling
        /// the C# Timeout.
        /// </summary>
        static IntPtr n_Timeout_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::Org.Jsoup.Helper.HttpConnection __this = global::Java.Lang.Object.GetObject<global::Org.Jsoup.Helper.HttpConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.Timeout (p0));
        }
#pragma warning restore 0169

        /// <summary>
        /// Connect and read timeout in milliseconds; 0 waits without limit.
        /// </summary>
        [Register ("timeout", "(I)Lorg/jsoup/Connection;", "GetTimeout_IHandler")]
        public virtual unsafe global::Org.Jsoup.IConnection Timeout(int p0)
        {
            if (id_timeout_I == IntPtr.Zero)
                id_timeout_I = JNIEnv.GetMethodID (class_ref, "timeout", "(I)Lorg/jsoup/Connection;");
            // For example, Timeout(3000) stores the value 3000 straight in the JValue. With no
            // Java reference created, this method needs no try/finally.
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            // Dispatch follows the threshold rule. The nonvirtual branch finds its method ID again
            // on each call, so a subclass pays a lookup every time.
            if (GetType() == ThresholdType)
                return global::Java.Lang.Object.GetObject<global::Org.Jsoup.IConnection>(JNIEnv.CallObjectMethod(Handle, id_timeout_I, __args), JniHandleOwnership.TransferLocalRef);
            else
                return global::Java.Lang.Object.GetObject<global::Org.Jsoup.IConnection>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "timeout", "(I)Lorg/jsoup/Connection;"), __args), JniHandleOwnership.TransferLocalRef);
        }

#pragma warning disable 0169
        /// <summary>
        /// Callback getter for userAgent. It uses the cb_userAgent_Ljava_lang_String_ field
        /// declared at the top of the class.
        /// </summary>
        static Delegate GetUserAgent_Ljava_lang_String_Handler ()
        {
            if (cb_userAgent_Ljava_lang_String_ == null)
                cb_userAgent_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_UserAgent_Ljava_lang_String_);
            return cb_userAgent_Ljava_lang_String_;
        }

        /// <summary>
        /// Java-to-C# path for userAgent(String). It passes the converted string to the overridable
        /// C# UserAgent.
        /// </summary>
        static IntPtr n_UserAgent_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::Org.Jsoup.Helper.HttpConnection __this = global::Java.Lang.Object.GetObject<global::Org.Jsoup.Helper.HttpConnection> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.UserAgent (p0));
        }
#pragma warning restore 0169

        /// <summary>
        /// Sets the user agent string for the request. It follows the same one-string pattern as
        /// Referrer and returns the wrapped IConnection.
        /// </summary>
        [Register ("userAgent", "(Ljava/lang/String;)Lorg/jsoup/Connection;", "GetUserAgent_Ljava_lang_String_Handler")]
        public virtual unsafe global::Org.Jsoup.IConnection UserAgent(string p0)
        {
            if (id_userAgent_Ljava_lang_String_ == IntPtr.Zero)
                id_userAgent_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "userAgent", "(Ljava/lang/String;)Lorg/jsoup/Connection;");
            IntPtr native_p0 = JNIEnv.NewString (p0);
            try {
                JValue* __args = stackalloc JValue [1];
                __args [0] = new JValue (native_p0);
                if (GetType() == ThresholdType)
                    return global::Java.Lang.Object.GetObject<global::Org.Jsoup.IConnection>(JNIEnv.CallObjectMethod(Handle, id_userAgent_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
                else
                    return global::Java.Lang.Object.GetObject<global::Org.Jsoup.IConnection>(JNIEnv.CallNonvirtualObjectMethod(Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "userAgent", "(Ljava/lang/String;)Lorg/jsoup/Connection;"), __args), JniHandleOwnership.TransferLocalRef);
            } finally {
                // Frees the user agent string's local reference on every exit path, as the other
                // single-string wrappers do.
                JNIEnv.DeleteLocalRef(native_p0);
            }
        }
    }
}
