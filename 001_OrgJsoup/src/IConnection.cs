/*
 * Exposes jsoup's Connection to managed code. IConnection names each Java method with its JNI
 * signature, and IConnectionInvoker makes those calls on whatever Java Connection object it wraps.
 * Each setter turns its arguments into JNI values, calls the Java method on Handle and wraps the
 * Connection the method returns, so settings can be chained before Get turns the request into a
 * Document. Each method ID is looked up on its first call and kept in a static field, and all of
 * them share one class reference. Response is bound as a marker interface with no methods and its
 * own invoker.
 */
using System;
using Android.Runtime;

namespace Org.Jsoup {

	/// <java-name>
	/// org/jsoup/Connection
	/// </java-name>
	[Register ("org/jsoup/Connection", "", "Org.Jsoup.IConnectionInvoker")]
	public partial interface IConnection : IJavaObject {

		/// <summary>
		/// Every method here except Get returns a Connection, which lets a caller write
		/// Connect(url).UserAgent(a).Timeout(t).Get().
		/// </summary>
		[Register ("cookie", "(Ljava/lang/String;Ljava/lang/String;)Lorg/jsoup/Connection;", "")]
		global::Org.Jsoup.IConnection Cookie (string p0, string p1);

		[Register ("data", "(Ljava/lang/String;Ljava/lang/String;)Lorg/jsoup/Connection;", "")]
		global::Org.Jsoup.IConnection Data (string p0, string p1);

		[Register ("get", "()Lorg/jsoup/nodes/Document;", "")]
		global::Org.Jsoup.Nodes.Document Get ();

		[Register ("referrer", "(Ljava/lang/String;)Lorg/jsoup/Connection;", "")]
		global::Org.Jsoup.IConnection Referrer (string p0);

		[Register ("timeout", "(I)Lorg/jsoup/Connection;", "")]
		global::Org.Jsoup.IConnection Timeout (int p0);

		[Register ("userAgent", "(Ljava/lang/String;)Lorg/jsoup/Connection;", "")]
		global::Org.Jsoup.IConnection UserAgent (string p0);
	}

	/// <summary>
	/// Wraps a Java Connection whose class has no managed binding of its own. The method IDs come
	/// from the interface, so every call dispatches virtually to the Java implementation.
	/// </summary>
	[global::Android.Runtime.Register ("org/jsoup/Connection", DoNotGenerateAcw=true)]
	internal partial class IConnectionInvoker : global::Java.Lang.Object, IConnection {

		/// <summary>
		/// Zero until the first class lookup; JNIEnv.FindClass stores the found class here and
		/// returns the stored value on later reads.
		/// </summary>
		static IntPtr java_class_handle;
		static IntPtr class_ref {
			get { return JNIEnv.FindClass ("org/jsoup/Connection", ref java_class_handle); }
		}

		/// <summary>
		/// Reported to the Java.Lang.Object base, together with ThresholdType, as the Java class
		/// and managed type this wrapper binds.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (IConnectionInvoker); }
		}

		/// <summary>
		/// Used when Java hands a Connection to managed code; transfer tells whether the wrapper
		/// takes over the given reference.
		/// </summary>
		public IConnectionInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		static IntPtr id_cookie_Ljava_lang_String_Ljava_lang_String_;
		public unsafe global::Org.Jsoup.IConnection Cookie (string p0, string p1)
		{
			// Filled on the first call and reused afterwards; the ID comes from Connection's
			// class, and CallObjectMethod dispatches it to the wrapped object's own
			// implementation.
			if (id_cookie_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_cookie_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "cookie", "(Ljava/lang/String;Ljava/lang/String;)Lorg/jsoup/Connection;");
			// Each managed string becomes a new Java string local reference, released in the
			// finally block even when the Java call throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				// stackalloc keeps the two-slot argument array on the stack; its slot order must
				// match the (String, String) signature.
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				// TransferLocalRef hands the returned local reference to the wrapper, so it is not
				// released here.
				return global::Java.Lang.Object.GetObject<global::Org.Jsoup.IConnection> (JNIEnv.CallObjectMethod (Handle, id_cookie_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static IntPtr id_data_Ljava_lang_String_Ljava_lang_String_;
		public unsafe global::Org.Jsoup.IConnection Data (string p0, string p1)
		{
			// Same steps as Cookie; only the Java method name in the lookup differs.
			if (id_data_Ljava_lang_String_Ljava_lang_String_ == IntPtr.Zero)
				id_data_Ljava_lang_String_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "data", "(Ljava/lang/String;Ljava/lang/String;)Lorg/jsoup/Connection;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (native_p0);
				__args [1] = new JValue (native_p1);
				return global::Java.Lang.Object.GetObject<global::Org.Jsoup.IConnection> (JNIEnv.CallObjectMethod (Handle, id_data_Ljava_lang_String_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		static IntPtr id_get;
		public unsafe global::Org.Jsoup.Nodes.Document Get ()
		{
			if (id_get == IntPtr.Zero)
				id_get = JNIEnv.GetMethodID (class_ref, "get", "()Lorg/jsoup/nodes/Document;");
			// There are no arguments, so null is passed for the argument array, and the result is
			// wrapped as the managed Document type.
			return global::Java.Lang.Object.GetObject<global::Org.Jsoup.Nodes.Document> (JNIEnv.CallObjectMethod (Handle, id_get, null), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_referrer_Ljava_lang_String_;
		public unsafe global::Org.Jsoup.IConnection Referrer (string p0)
		{
			if (id_referrer_Ljava_lang_String_ == IntPtr.Zero)
				id_referrer_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "referrer", "(Ljava/lang/String;)Lorg/jsoup/Connection;");
			// With one argument there is one slot, and the single local string is released in
			// finally as in Cookie.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				return global::Java.Lang.Object.GetObject<global::Org.Jsoup.IConnection> (JNIEnv.CallObjectMethod (Handle, id_referrer_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_timeout_I;
		public unsafe global::Org.Jsoup.IConnection Timeout (int p0)
		{
			if (id_timeout_I == IntPtr.Zero)
				id_timeout_I = JNIEnv.GetMethodID (class_ref, "timeout", "(I)Lorg/jsoup/Connection;");
			// The int goes straight into a JValue and creates no Java reference, which is why this
			// method needs no try/finally.
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0);
			return global::Java.Lang.Object.GetObject<global::Org.Jsoup.IConnection> (JNIEnv.CallObjectMethod (Handle, id_timeout_I, __args), JniHandleOwnership.TransferLocalRef);
		}

		static IntPtr id_userAgent_Ljava_lang_String_;
		public unsafe global::Org.Jsoup.IConnection UserAgent (string p0)
		{
			if (id_userAgent_Ljava_lang_String_ == IntPtr.Zero)
				id_userAgent_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "userAgent", "(Ljava/lang/String;)Lorg/jsoup/Connection;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				return global::Java.Lang.Object.GetObject<global::Org.Jsoup.IConnection> (JNIEnv.CallObjectMethod (Handle, id_userAgent_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}

	/// <java-name>
	/// org/jsoup/Connection$Response
	/// </java-name>
	[Register ("org/jsoup/Connection$Response", "", "Org.Jsoup.IConnectionResponseInvoker")]
	public partial interface IConnectionResponse : IJavaObject {
	}

	[global::Android.Runtime.Register ("org/jsoup/Connection$Response", DoNotGenerateAcw=true)]
	internal partial class IConnectionResponseInvoker : global::Java.Lang.Object, IConnectionResponse {

		/// <summary>
		/// Response has no bound methods; this constructor only lets a Java Response object be
		/// wrapped.
		/// </summary>
		public IConnectionResponseInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
	}
}
