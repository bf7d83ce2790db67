/*
 * Wraps jsoup's Safelist under the managed name Whitelist. Basic calls the static Safelist.basic
 * and returns the Java result wrapped as Whitelist.
 */
using System;
using Android.Runtime;

namespace Org.Jsoup.Safety {
	/// <summary>
	/// jsoup renamed Whitelist to Safelist (1.14) and then removed Whitelist, so this type is bound
	/// to org/jsoup/safety/Safelist.
	/// </summary>
	[global::Android.Runtime.Register ("org/jsoup/safety/Safelist", DoNotGenerateAcw=true)]
	public partial class Whitelist : global::Java.Lang.Object {

		/// <summary>
		/// Holds the Safelist class, so every lookup here uses the Java name Safelist.
		/// </summary>
		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/jsoup/safety/Safelist", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (Whitelist); }
		}

		protected Whitelist (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static IntPtr id_basic;
		// Metadata.xml XPath method reference: path="/api/package[@name='org.jsoup.safety']/class[@name='Safelist']/method[@name='basic' and count(parameter)=0]"
		[Register ("basic", "()Lorg/jsoup/safety/Safelist;", "")]
		public static unsafe global::Org.Jsoup.Safety.Whitelist Basic ()
		{
			// basic is a static method, so its ID comes from GetStaticMethodID and the call goes
			// to class_ref rather than to an instance.
			if (id_basic == IntPtr.Zero)
				id_basic = JNIEnv.GetStaticMethodID (class_ref, "basic", "()Lorg/jsoup/safety/Safelist;");
			// There are no arguments, so null is passed, and the returned local reference is
			// handed to the wrapper.
			return global::Java.Lang.Object.GetObject<global::Org.Jsoup.Safety.Whitelist> (JNIEnv.CallStaticObjectMethod (class_ref, id_basic, null), JniHandleOwnership.TransferLocalRef);
		}
	}
}
