/*
 * Binds the Java cleaner, which takes a whitelist when it is built, checks a document with IsValid
 * and returns a cleaned document from Clean. Each managed call caches its JNI method ID in a
 * static field on first use. It then calls Java virtually, or nonvirtually on the Java class when
 * called from a managed subclass. Java reaches managed overrides through the handler delegates and
 * the n_ methods, which wrap the raw handles as managed peers. The nested CleaningVisitor and
 * ElementMeta have no public constructor and only wrap existing Java objects.
 */
using System;
using Android.Runtime;

namespace Org.Jsoup.Safety
{
	/// <java-name>
	/// org/jsoup/safety/Cleaner
	/// </java-name>
	[global::Android.Runtime.Register("org/jsoup/safety/Cleaner", DoNotGenerateAcw=true)]
	public class Cleaner : global::Java.Lang.Object {
		internal static IntPtr java_class_handle;
		/// <summary>
		/// FindClass fills java_class_handle on the first lookup and reuses it afterwards.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/jsoup/safety/Cleaner", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Cleaner); }
		}

		/// <summary>
		/// Used to wrap a Java object that already exists. The transfer value says who owns the
		/// given reference.
		/// </summary>
		protected Cleaner (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		static IntPtr id_ctor_Lorg_jsoup_safety_Whitelist_;
		// Metadata.xml XPath constructor reference: path="/api/package[@name='org.jsoup.safety']/class[@name='Cleaner']/constructor[@name='Cleaner' and count(parameter)=1 and parameter[1][@type='org.jsoup.safety.Whitelist']]"
		[Register (".ctor", "(Lorg/jsoup/safety/Safelist;)V", "")]
		public unsafe Cleaner (global::Org.Jsoup.Safety.Whitelist p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means the peer was created around an existing Java object, so
			// nothing is built.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// The whitelist is packed into a one-slot JNI argument array, which both
				// construction paths use.
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				// A managed subclass is built from its own Java type by signature, so Java sees
				// that type and dispatches to its overrides.
				if (GetType () != typeof (Cleaner)) {
					SetHandle (
							JNIEnv.StartCreateInstance (GetType (), "(Lorg/jsoup/safety/Safelist;)V", __args),
							JniHandleOwnership.TransferLocalRef);
					JNIEnv.FinishCreateInstance (Handle, "(Lorg/jsoup/safety/Safelist;)V", __args);
					return;
				}

				if (id_ctor_Lorg_jsoup_safety_Whitelist_ == IntPtr.Zero)
					id_ctor_Lorg_jsoup_safety_Whitelist_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Lorg/jsoup/safety/Safelist;)V");
				// Start allocates the Java object and Finish runs its constructor. The local
				// reference is handed to the peer via TransferLocalRef.
				SetHandle (
						JNIEnv.StartCreateInstance (class_ref, id_ctor_Lorg_jsoup_safety_Whitelist_, __args),
						JniHandleOwnership.TransferLocalRef);
				JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Lorg_jsoup_safety_Whitelist_, __args);
			} finally {
				// Keeps the whitelist's peer from being collected while JNI may still use its
				// handle.
				GC.KeepAlive (p0);
			}
		}

		static Delegate cb_clean_Lorg_jsoup_nodes_Document_;
		static IntPtr id_clean_Lorg_jsoup_nodes_Document_;
		/// <summary>
		/// The delegate is made once and reused whenever Java binds the clean callback.
		/// </summary>
		static Delegate GetClean_Lorg_jsoup_nodes_Document_Handler ()
		{
			if (cb_clean_Lorg_jsoup_nodes_Document_ == null)
				cb_clean_Lorg_jsoup_nodes_Document_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_Clean_Lorg_jsoup_nodes_Document_);
			return cb_clean_Lorg_jsoup_nodes_Document_;
		}

		static IntPtr n_Clean_Lorg_jsoup_nodes_Document_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Cleaner __this = global::Java.Lang.Object.GetObject<global::Org.Jsoup.Safety.Cleaner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Jsoup.Nodes.Document p0 = global::Java.Lang.Object.GetObject<global::Org.Jsoup.Nodes.Document> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The returned document is handed back to Java as a new local reference.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.Clean (p0));
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.jsoup.safety']/class[@name='Cleaner']/method[@name='clean' and count(parameter)=1 and parameter[1][@type='org.jsoup.nodes.Document']]"
		[Register ("clean", "(Lorg/jsoup/nodes/Document;)Lorg/jsoup/nodes/Document;", "GetClean_Lorg_jsoup_nodes_Document_Handler")]
		public virtual unsafe global::Org.Jsoup.Nodes.Document Clean (global::Org.Jsoup.Nodes.Document p0)
		{
			if (id_clean_Lorg_jsoup_nodes_Document_ == IntPtr.Zero)
				id_clean_Lorg_jsoup_nodes_Document_ = JNIEnv.GetMethodID (class_ref, "clean", "(Lorg/jsoup/nodes/Document;)Lorg/jsoup/nodes/Document;");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

			// The exact type uses a virtual call. A subclass gets the nonvirtual call, so
			// base.Clean reaches Java's implementation and not its own override. The returned peer
			// takes over the result's local reference.
			if (GetType () == ThresholdType)
				return global::Java.Lang.Object.GetObject<global::Org.Jsoup.Nodes.Document> (JNIEnv.CallObjectMethod (Handle, id_clean_Lorg_jsoup_nodes_Document_, __args), JniHandleOwnership.TransferLocalRef);
			else
				return global::Java.Lang.Object.GetObject<global::Org.Jsoup.Nodes.Document> (JNIEnv.CallNonvirtualObjectMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "clean", "(Lorg/jsoup/nodes/Document;)Lorg/jsoup/nodes/Document;"), __args), JniHandleOwnership.TransferLocalRef);

			} finally {
				GC.KeepAlive (p0);
			}
		}

		static Delegate cb_isValid_Lorg_jsoup_nodes_Document_;
		static IntPtr id_isValid_Lorg_jsoup_nodes_Document_;
		static Delegate GetIsValid_Lorg_jsoup_nodes_Document_Handler ()
		{
			if (cb_isValid_Lorg_jsoup_nodes_Document_ == null)
				cb_isValid_Lorg_jsoup_nodes_Document_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_IsValid_Lorg_jsoup_nodes_Document_);
			return cb_isValid_Lorg_jsoup_nodes_Document_;
		}

		/// <summary>
		/// Wraps the Java arguments as managed peers without taking ownership and returns the
		/// managed override's answer to Java.
		/// </summary>
		static bool n_IsValid_Lorg_jsoup_nodes_Document_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Cleaner __this = global::Java.Lang.Object.GetObject<global::Org.Jsoup.Safety.Cleaner> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Org.Jsoup.Nodes.Document p0 = global::Java.Lang.Object.GetObject<global::Org.Jsoup.Nodes.Document> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.IsValid (p0);
			return __ret;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='org.jsoup.safety']/class[@name='Cleaner']/method[@name='isValid' and count(parameter)=1 and parameter[1][@type='org.jsoup.nodes.Document']]"
		[Register ("isValid", "(Lorg/jsoup/nodes/Document;)Z", "GetIsValid_Lorg_jsoup_nodes_Document_Handler")]
		public virtual unsafe bool IsValid (global::Org.Jsoup.Nodes.Document p0)
		{
			if (id_isValid_Lorg_jsoup_nodes_Document_ == IntPtr.Zero)
				id_isValid_Lorg_jsoup_nodes_Document_ = JNIEnv.GetMethodID (class_ref, "isValid", "(Lorg/jsoup/nodes/Document;)Z");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

			// Same dispatch rule as Clean: virtual for the exact type, nonvirtual on the Java
			// class for subclasses. The nonvirtual path looks up its method ID on every call.
			if (GetType () == ThresholdType)
				return JNIEnv.CallBooleanMethod (Handle, id_isValid_Lorg_jsoup_nodes_Document_, __args);
			else
				return JNIEnv.CallNonvirtualBooleanMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "isValid", "(Lorg/jsoup/nodes/Document;)Z"), __args);

			} finally {
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Sealed, so no managed subclass exists, and Head and Tail can always call Java virtually
		/// without the threshold check.
		/// </summary>
		[global::Android.Runtime.Register ("org/jsoup/safety/Cleaner$CleaningVisitor", DoNotGenerateAcw=true)]
		public sealed class CleaningVisitor : global::Java.Lang.Object, global::Org.Jsoup.Select.INodeVisitor {
			internal static IntPtr java_class_handle;
			internal static IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("org/jsoup/safety/Cleaner$CleaningVisitor", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (CleaningVisitor); }
			}

			/// <summary>
			/// Internal, so the visitor is only obtained by wrapping a Java object already made
			/// elsewhere.
			/// </summary>
			internal CleaningVisitor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			static IntPtr id_head_Lorg_jsoup_nodes_Node_I;
			// Metadata.xml XPath method reference: path="/api/package[@name='org.jsoup.safety']/class[@name='Cleaner.CleaningVisitor']/method[@name='head' and count(parameter)=2 and parameter[1][@type='org.jsoup.nodes.Node'] and parameter[2][@type='int']]"
			[Register ("head", "(Lorg/jsoup/nodes/Node;I)V", "")]
			public unsafe void Head (global::Org.Jsoup.Nodes.Node p0, int p1)
			{
				// Cached on first use, like the other method IDs.
				if (id_head_Lorg_jsoup_nodes_Node_I == IntPtr.Zero)
					id_head_Lorg_jsoup_nodes_Node_I = JNIEnv.GetMethodID (class_ref, "head", "(Lorg/jsoup/nodes/Node;I)V");
				try {
					// Two arguments: the node, then the int passed unchanged as p1.
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (p1);
					JNIEnv.CallVoidMethod (Handle, id_head_Lorg_jsoup_nodes_Node_I, __args);
				} finally {
					// Only p0 needs keeping alive, since the int is passed by value.
					GC.KeepAlive (p0);
				}
			}

			static IntPtr id_tail_Lorg_jsoup_nodes_Node_I;
			// Metadata.xml XPath method reference: path="/api/package[@name='org.jsoup.safety']/class[@name='Cleaner.CleaningVisitor']/method[@name='tail' and count(parameter)=2 and parameter[1][@type='org.jsoup.nodes.Node'] and parameter[2][@type='int']]"
			[Register ("tail", "(Lorg/jsoup/nodes/Node;I)V", "")]
			public unsafe void Tail (global::Org.Jsoup.Nodes.Node p0, int p1)
			{
				// Mirrors Head but invokes Java's tail method with the same node and int.
				if (id_tail_Lorg_jsoup_nodes_Node_I == IntPtr.Zero)
					id_tail_Lorg_jsoup_nodes_Node_I = JNIEnv.GetMethodID (class_ref, "tail", "(Lorg/jsoup/nodes/Node;I)V");
				try {
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (p1);
					JNIEnv.CallVoidMethod (Handle, id_tail_Lorg_jsoup_nodes_Node_I, __args);
				} finally {
					GC.KeepAlive (p0);
				}
			}
		}

		[global::Android.Runtime.Register ("org/jsoup/safety/Cleaner$ElementMeta", DoNotGenerateAcw=true)]
		public class ElementMeta : global::Java.Lang.Object {

			/// <summary>
			/// ElementMeta exposes no members here. It only wraps a Java object through this handle
			/// constructor.
			/// </summary>
			protected ElementMeta (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}

	}
}
