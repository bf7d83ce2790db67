/*
 * Wraps jsoup's Element with two calls. Select runs a CSS query and returns the matches as
 * Elements, and Text returns the element's combined text. Both are virtual and use method IDs from
 * Element's class, so on a Document they reach Document's Java implementation.
 */
using System;
using Android.Runtime;

namespace Org.Jsoup.Nodes {
	/// <java-name>
	/// org/jsoup/nodes/Element
	/// </java-name>
	[global::Android.Runtime.Register ("org/jsoup/nodes/Element", DoNotGenerateAcw=true)]
	public partial class Element : global::Org.Jsoup.Nodes.Node {

		/// <summary>
		/// Hides Node's fields; each class in the Node, Element, Document chain resolves and caches
		/// its own class.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/jsoup/nodes/Element", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Element); }
		}

		protected Element (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_select_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jsoup.nodes']/class[@name='Element']/method[@name='select' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("select", "(Ljava/lang/String;)Lorg/jsoup/select/Elements;", "")]
		public virtual unsafe global::Org.Jsoup.Select.Elements Select (string p0)
		{
			// Looked up once from Element's class; JNI calls through it dispatch on the real Java
			// type behind Handle.
			if (id_select_Ljava_lang_String_ == IntPtr.Zero)
				id_select_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "select", "(Ljava/lang/String;)Lorg/jsoup/select/Elements;");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				// The result is wrapped as Elements, which Elements.Get can then index from zero.
				return global::Java.Lang.Object.GetObject<global::Org.Jsoup.Select.Elements> (JNIEnv.CallObjectMethod (Handle, id_select_Ljava_lang_String_, __args), JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static IntPtr id_text;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jsoup.nodes']/class[@name='Element']/method[@name='text' and count(parameter)=0]"
		[Register ("text", "()Ljava/lang/String;", "")]
		public virtual unsafe string Text ()
		{
			if (id_text == IntPtr.Zero)
				id_text = JNIEnv.GetMethodID (class_ref, "text", "()Ljava/lang/String;");
			// GetString turns the returned Java string into a managed string and, with
			// TransferLocalRef, releases its local reference.
			return JNIEnv.GetString (JNIEnv.CallObjectMethod (Handle, id_text, null), JniHandleOwnership.TransferLocalRef);
		}
	}
}
