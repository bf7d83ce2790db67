/*
 * Base wrapper for jsoup's Node; it binds no methods itself and only supplies the class lookup
 * that Element and Document hide with their own.
 */
using System;
using Android.Runtime;

namespace Org.Jsoup.Nodes {
	/// <java-name>
	/// org/jsoup/nodes/Node
	/// </java-name>
	[global::Android.Runtime.Register ("org/jsoup/nodes/Node", DoNotGenerateAcw=true)]
	public partial class Node : global::Java.Lang.Object {

		/// <summary>
		/// Filled by FindClass on the first read of class_ref.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/jsoup/nodes/Node", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Node); }
		}

		protected Node (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
