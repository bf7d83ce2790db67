/*
 * Abstract wrapper for jsoup's TreeBuilder; its single member, Process, takes a Token and returns
 * a boolean.
 */
using System;
using Android.Runtime;

namespace Org.Jsoup.Parser {
	/// <java-name>
	/// org/jsoup/parser/TreeBuilder
	/// </java-name>
	[global::Android.Runtime.Register ("org/jsoup/parser/TreeBuilder", DoNotGenerateAcw=true)]
	public abstract partial class TreeBuilder : global::Java.Lang.Object {

		internal static IntPtr java_class_handle;
		internal static IntPtr class_ref {
			get {
				return JNIEnv.FindClass ("org/jsoup/parser/TreeBuilder", ref java_class_handle);
			}
		}

		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (TreeBuilder); }
		}

		protected TreeBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// The third Register argument names the connector that routes Java calls of process to a
		/// managed override.
		/// </summary>
		[Register ("process", "(Lorg/jsoup/parser/Token;)Z", "GetProcess_Lorg_jsoup_parser_Token_Handler")]
		public abstract bool Process (global::Org.Jsoup.Parser.Token p0);
	}
}
