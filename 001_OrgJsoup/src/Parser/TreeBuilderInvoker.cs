/*
 * Wraps a Java tree builder handle so its process method can be called from managed code. Each
 * call passes a token through JNI and returns the Java boolean result.
 */
using System;
using Android.Runtime;

namespace Org.Jsoup.Parser
{
	/// <java-name>
	/// org/jsoup/parser/TreeBuilder
	/// </java-name>
	[global::Android.Runtime.Register("org/jsoup/parser/TreeBuilder", DoNotGenerateAcw=true)]
	internal class TreeBuilderInvoker : global::Org.Jsoup.Parser.TreeBuilder
	{
		static IntPtr id_process_Lorg_jsoup_parser_Token_;

		public TreeBuilderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		protected override global::System.Type ThresholdType {
			get { return typeof (TreeBuilderInvoker); }
		}

		[Register ("process", "(Lorg/jsoup/parser/Token;)Z", "GetProcess_Lorg_jsoup_parser_Token_Handler")]
		public override unsafe bool Process (global::Org.Jsoup.Parser.Token p0)
		{
			// The method ID is looked up once and cached in the static field for later calls.
			if (id_process_Lorg_jsoup_parser_Token_ == IntPtr.Zero)
				id_process_Lorg_jsoup_parser_Token_ = JNIEnv.GetMethodID (class_ref, "process", "(Lorg/jsoup/parser/Token;)Z");
			try {
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (p0);

				var __rm = JNIEnv.CallBooleanMethod (Handle, id_process_Lorg_jsoup_parser_Token_, __args);
				return __rm;
			} finally {
				// Keeps the token's peer alive until the JNI call has finished.
				GC.KeepAlive (p0);
			}
		}
	}
}
