/*
 * Wraps jsoup's parser Token with no bound members, so one can be passed to TreeBuilder.Process.
 */
using System;
using Android.Runtime;

namespace Org.Jsoup.Parser {
	/// <java-name>
	/// org/jsoup/parser/Token
	/// </java-name>
	[global::Android.Runtime.Register ("org/jsoup/parser/Token", DoNotGenerateAcw=true)]
	public partial class Token : global::Java.Lang.Object {

		protected Token (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
