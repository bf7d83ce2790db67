/*
 * Entry point of the binding. Connect calls jsoup's static Jsoup.connect through JNI and returns
 * the new Connection wrapped as IConnection, ready for the chained setters in IConnectionInvoker.
 */
using System;
using Android.Runtime;

namespace Org.Jsoup {
	/// <java-name>
	/// org/jsoup/Jsoup
	/// </java-name>
	[global::Android.Runtime.Register ("org/jsoup/Jsoup", DoNotGenerateAcw=true)]
	public class Jsoup : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/jsoup/Jsoup", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Jsoup); }
		}

		protected Jsoup (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_connect_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jsoup']/class[@name='Jsoup']/method[@name='connect' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("connect", "(Ljava/lang/String;)Lorg/jsoup/Connection;", "")]
		public static unsafe global::Org.Jsoup.IConnection Connect (string p0)
		{
			// Static methods are looked up with GetStaticMethodID and called on the class, not on
			// an instance Handle.
			if (id_connect_Ljava_lang_String_ == IntPtr.Zero)
				id_connect_Ljava_lang_String_ = JNIEnv.GetStaticMethodID (class_ref, "connect", "(Ljava/lang/String;)Lorg/jsoup/Connection;");
			// p0 is the URL passed as a Java string; its local reference is released in finally
			// whether the call returns or throws.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// GetObject wraps the result through the invoker named in IConnection's Register
				// attribute.
				return global::Java.Lang.Object.GetObject<global::Org.Jsoup.IConnection> (JNIEnv.CallStaticObjectMethod (class_ref, id_connect_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}
	}
}
