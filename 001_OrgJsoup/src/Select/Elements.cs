/*
 * Wraps jsoup's Elements list; Get reads one Element by index from the list that Element.Select
 * returns.
 */
using System;
using Android.Runtime;

namespace Org.Jsoup.Select {
	/// <java-name>
	/// org/jsoup/select/Elements
	/// </java-name>
	[global::Android.Runtime.Register ("org/jsoup/select/Elements", DoNotGenerateAcw=true)]
	public partial class Elements : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/jsoup/select/Elements", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Elements); }
		}

		protected Elements (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_get_I;
		/// <summary>
		/// Elements is a java.util.ArrayList of Element; get is the list's, so its JNI return type is
		/// Object.
		/// </summary>
		[Register ("get", "(I)Ljava/lang/Object;", "")]
		public virtual unsafe global::Org.Jsoup.Nodes.Element Get (int p0)
		{
			// The lookup uses the erased Object return type named in the signature above, and the
			// result is still wrapped as Element.
			if (id_get_I == IntPtr.Zero)
				id_get_I = JNIEnv.GetMethodID (class_ref, "get", "(I)Ljava/lang/Object;");
			JValue* __args = stackalloc JValue [1];
			// p0 is a zero-based index passed as a plain int; an index outside the list makes the
			// Java get throw.
			__args [0] = new JValue (p0);
			// TransferLocalRef passes the returned local reference to the new wrapper.
			return global::Java.Lang.Object.GetObject<global::Org.Jsoup.Nodes.Element> (JNIEnv.CallObjectMethod (Handle, id_get_I, __args), JniHandleOwnership.TransferLocalRef);
		}
	}
}
