/*
 * Binds the Java class org.jsoup.select.Collector and its nested Accumulator to .NET through JNI.
 * Collect looks up a static method ID on first use, passes an evaluator and a root element as
 * JValue arguments, and wraps the returned reference as Elements. Accumulator implements
 * INodeVisitor. Java calls to head and tail reach n_Head and n_Tail through delegates built on
 * first request, and those pass the wrapped arguments to the virtual Head and Tail, which call the
 * Java methods. Class handles and method IDs sit in static fields and are resolved on first use.
 */
using System;
using Android.Runtime;

namespace Org.Jsoup.Select {
	[global::Android.Runtime.Register ("org/jsoup/select/Collector", DoNotGenerateAcw=true)]
	public class Collector : global::Java.Lang.Object {

		internal static new IntPtr java_class_handle;
		/// <summary>
		/// FindClass takes java_class_handle by ref, so the class lookup is stored there and later
		/// reads reuse it.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/jsoup/select/Collector", ref java_class_handle);
			}
		}

		/// <summary>
		/// Head and Tail compare against ThresholdType and call through ThresholdClass to choose
		/// between a virtual and a nonvirtual Java call.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Collector); }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer tells the wrapper whether it takes ownership
		/// of that reference.
		/// </summary>
		protected Collector (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		static IntPtr id_collect_Lorg_jsoup_select_Evaluator_Lorg_jsoup_nodes_Element_;

		[Register ("collect", "(Lorg/jsoup/select/Evaluator;Lorg/jsoup/nodes/Element;)Lorg/jsoup/select/Elements;", "")]
		public static unsafe global::Org.Jsoup.Select.Elements Collect (global::Org.Jsoup.Select.Evaluator p0, global::Org.Jsoup.Nodes.Element p1)
		{
			// IntPtr.Zero marks an ID not yet looked up, so GetStaticMethodID runs only until a
			// lookup succeeds.
			if (id_collect_Lorg_jsoup_select_Evaluator_Lorg_jsoup_nodes_Element_ == IntPtr.Zero)
				id_collect_Lorg_jsoup_select_Evaluator_Lorg_jsoup_nodes_Element_ = JNIEnv.GetStaticMethodID (class_ref, "collect", "(Lorg/jsoup/select/Evaluator;Lorg/jsoup/nodes/Element;)Lorg/jsoup/select/Elements;");
			try {
				JValue* __args = stackalloc JValue [2];
				__args [0] = new JValue (p0);
				__args [1] = new JValue (p1);
				// TransferLocalRef hands the local reference returned by JNI to the Elements
				// wrapper.
				global::Org.Jsoup.Select.Elements __ret = global::Java.Lang.Object.GetObject<global::Org.Jsoup.Select.Elements> (JNIEnv.CallStaticObjectMethod  (class_ref, id_collect_Lorg_jsoup_select_Evaluator_Lorg_jsoup_nodes_Element_, __args), JniHandleOwnership.TransferLocalRef);
				return __ret;
			} finally {
				// Keeps both arguments reachable until the native call has returned, so their Java
				// handles stay valid during it.
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

		[global::Android.Runtime.Register ("org/jsoup/select/Collector$Accumulator", DoNotGenerateAcw=true)]
		public class Accumulator : global::Java.Lang.Object, global::Org.Jsoup.Select.INodeVisitor {

			internal static new IntPtr java_class_handle;
			internal static new IntPtr class_ref {
				get {
					return JNIEnv.FindClass ("org/jsoup/select/Collector$Accumulator", ref java_class_handle);
				}
			}

			protected override IntPtr ThresholdClass {
				get { return class_ref; }
			}

			protected override global::System.Type ThresholdType {
				get { return typeof (Accumulator); }
			}

			protected Accumulator (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			static Delegate cb_head_Lorg_jsoup_nodes_Node_I;
			/// <summary>
			/// The delegate is created once and reused; the Register attribute on Head names this
			/// method as its handler.
			/// </summary>
			static Delegate GetHead_Lorg_jsoup_nodes_Node_IHandler ()
			{
				if (cb_head_Lorg_jsoup_nodes_Node_I == null)
					cb_head_Lorg_jsoup_nodes_Node_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_Head_Lorg_jsoup_nodes_Node_I);
				return cb_head_Lorg_jsoup_nodes_Node_I;
			}

			static void n_Head_Lorg_jsoup_nodes_Node_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
			{
				// DoNotTransfer is used because these references belong to the Java caller and
				// stay valid only for this call.
				Accumulator __this = global::Java.Lang.Object.GetObject<Collector.Accumulator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Org.Jsoup.Nodes.Node p0 = global::Java.Lang.Object.GetObject<global::Org.Jsoup.Nodes.Node> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.Head (p0, p1);
			}

#pragma warning disable 0169
			static IntPtr id_head_Lorg_jsoup_nodes_Node_I;
#pragma warning restore 0169

			[Register ("head", "(Lorg/jsoup/nodes/Node;I)V", "GetHead_Lorg_jsoup_nodes_Node_IHandler")]
			public virtual unsafe void Head (global::Org.Jsoup.Nodes.Node p0, int p1)
			{
				if (id_head_Lorg_jsoup_nodes_Node_I == IntPtr.Zero)
					id_head_Lorg_jsoup_nodes_Node_I = JNIEnv.GetMethodID (class_ref, "head", "(Lorg/jsoup/nodes/Node;I)V");
				try {
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (p1);

					// If the object is exactly an Accumulator, a normal virtual call is made. A
					// .NET subclass instead gets a nonvirtual call to Java's own head, so that
					// base.Head from an override does not come back through n_Head into that
					// override again.
					if (this.GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_head_Lorg_jsoup_nodes_Node_I, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "head", "(Lorg/jsoup/nodes/Node;I)V"), __args);
				} finally {
					// Only p0 is a Java object; p1 is a plain int and needs no keep-alive.
					GC.KeepAlive (p0);
				}
			}

			static Delegate cb_tail_Lorg_jsoup_nodes_Node_I;
			static Delegate GetTail_Lorg_jsoup_nodes_Node_IHandler ()
			{
				if (cb_tail_Lorg_jsoup_nodes_Node_I == null)
					cb_tail_Lorg_jsoup_nodes_Node_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_Tail_Lorg_jsoup_nodes_Node_I);
				return cb_tail_Lorg_jsoup_nodes_Node_I;
			}

			/// <summary>
			/// Same bridge as n_Head: Java's tail callback is forwarded to the virtual Tail of the
			/// wrapped instance.
			/// </summary>
			static void n_Tail_Lorg_jsoup_nodes_Node_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
			{
				Accumulator __this = global::Java.Lang.Object.GetObject<Collector.Accumulator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				global::Org.Jsoup.Nodes.Node p0 = global::Java.Lang.Object.GetObject<global::Org.Jsoup.Nodes.Node> (native_p0, JniHandleOwnership.DoNotTransfer);
				__this.Tail (p0, p1);
			}

#pragma warning disable 0169
			static IntPtr id_tail_Lorg_jsoup_nodes_Node_I;
#pragma warning restore 0169

			[Register ("tail", "(Lorg/jsoup/nodes/Node;I)V", "GetTail_Lorg_jsoup_nodes_Node_IHandler")]
			public virtual unsafe void Tail (global::Org.Jsoup.Nodes.Node p0, int p1)
			{
				if (id_tail_Lorg_jsoup_nodes_Node_I == IntPtr.Zero)
					id_tail_Lorg_jsoup_nodes_Node_I = JNIEnv.GetMethodID (class_ref, "tail", "(Lorg/jsoup/nodes/Node;I)V");
				try {
					JValue* __args = stackalloc JValue [2];
					__args [0] = new JValue (p0);
					__args [1] = new JValue (p1);

					// Same dispatch choice as in Head, which keeps a subclass calling base.Tail
					// out of its own override.
					if (this.GetType () == ThresholdType)
						JNIEnv.CallVoidMethod  (Handle, id_tail_Lorg_jsoup_nodes_Node_I, __args);
					else
						JNIEnv.CallNonvirtualVoidMethod  (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "tail", "(Lorg/jsoup/nodes/Node;I)V"), __args);
				} finally {
					GC.KeepAlive (p0);
				}
			}

		}
	}
}
