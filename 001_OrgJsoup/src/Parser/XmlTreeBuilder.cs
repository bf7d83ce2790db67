/*
 * Binds the Java XML tree builder to a managed class so it can be created, subclassed and called
 * from managed code. The constructor makes the Java object, either directly or through a managed
 * subclass's own Java type. Process forwards a token to Java's process method. When a managed
 * subclass overrides Process, Java calls back through the handler delegate and n_Process, which
 * finds the managed peer and runs the override.
 */
using System;
using Android.Runtime;

namespace Org.Jsoup.Parser
{
	/// <java-name>
	/// org/jsoup/parser/XmlTreeBuilder
	/// </java-name>
	[global::Android.Runtime.Register("org/jsoup/parser/XmlTreeBuilder", DoNotGenerateAcw=true)]
	public class XmlTreeBuilder : global::Org.Jsoup.Parser.TreeBuilder {
		internal static IntPtr java_class_handle;
		/// <summary>
		/// Resolves the Java class once, keeps it in java_class_handle and reuses it on later
		/// lookups.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/jsoup/parser/XmlTreeBuilder", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (XmlTreeBuilder); }
		}

		protected XmlTreeBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.jsoup.parser']/class[@name='XmlTreeBuilder']/constructor[@name='XmlTreeBuilder' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe XmlTreeBuilder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when the peer is being built around an existing Java object,
			// so no new one is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// A managed subclass is built from its own Java type, so calls made from Java
				// reach its overrides.
				if (GetType () != typeof (XmlTreeBuilder)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "()V"),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "()V");
					return;
				}

				if (id_ctor == IntPtr.Zero)
					id_ctor = JNIEnv.GetMethodID (class_ref, "<init>", "()V");
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor);
			} finally {
			}
		}

		static Delegate cb_process_Lorg_jsoup_parser_Token_;
		static IntPtr id_process_Lorg_jsoup_parser_Token_;
		static Delegate GetProcess_Lorg_jsoup_parser_Token_Handler ()
		{
			if (cb_process_Lorg_jsoup_parser_Token_ == null)
				cb_process_Lorg_jsoup_parser_Token_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_Process_Lorg_jsoup_parser_Token_);
			return cb_process_Lorg_jsoup_parser_Token_;
		}

		/// <summary>
		/// Java keeps ownership of both references, hence DoNotTransfer. The override's result goes
		/// back to Java as its boolean.
		/// </summary>
		static bool n_Process_Lorg_jsoup_parser_Token_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			XmlTreeBuilder __this = global::Java.Lang.Object.GetObject<global::Org.Jsoup.Parser.XmlTreeBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Jsoup.Parser.Token p0 = global::Java.Lang.Object.GetObject<global::Org.Jsoup.Parser.Token> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.Process (p0);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.jsoup.parser']/class[@name='XmlTreeBuilder']/method[@name='process' and count(parameter)=1 and parameter[1][@type='org.jsoup.parser.Token']]"
		[Register ("process", "(Lorg/jsoup/parser/Token;)Z", "GetProcess_Lorg_jsoup_parser_Token_Handler")]
		public override unsafe bool Process (global::Org.Jsoup.Parser.Token p0)
		{
			if (id_process_Lorg_jsoup_parser_Token_ == IntPtr.Zero)
				id_process_Lorg_jsoup_parser_Token_ = JNIEnv.GetMethodID (class_ref, "process", "(Lorg/jsoup/parser/Token;)Z");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

			// A virtual call is used when the object is exactly this type. A subclass calling base
			// gets the nonvirtual call to this class's Java method, which keeps it from landing
			// back in its own override.
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod (Handle, id_process_Lorg_jsoup_parser_Token_, __args);
			else
				return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "process", "(Lorg/jsoup/parser/Token;)Z"), __args);

			} finally {
				GC.KeepAlive (p0);
			}
		}
	}
}
