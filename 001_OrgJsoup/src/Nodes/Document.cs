/*
 * Wraps jsoup's Document, the parsed page that Connection.Get returns; it adds no methods, so
 * Select and Text come from Element.
 */
using System;
using Android.Runtime;

namespace Org.Jsoup.Nodes {
	/// <java-name>
	/// org/jsoup/nodes/Document
	/// </java-name>
	[global::Android.Runtime.Register ("org/jsoup/nodes/Document", DoNotGenerateAcw=true)]
	public partial class Document : global::Org.Jsoup.Nodes.Element {

		/// <summary>
		/// new hides Element's fields, so Document keeps its own cached class reference.
		/// </summary>
		internal static new IntPtr java_class_handle;
		internal static new IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/jsoup/nodes/Document", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Document); }
		}

		protected Document (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
