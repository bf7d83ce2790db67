using System;
using Android.Runtime;

namespace Org.Jsoup.Helper {

	/// <summary>
	/// A key/value data entry of a request. jsoup declares it as Connection.KeyVal, so it is bound
	/// to that Java interface.
	/// </summary>
	[Register ("org/jsoup/Connection$KeyVal", "", "Org.Jsoup.Helper.IKeyValInvoker")]
	public partial interface IKeyVal : IJavaObject {
	}

	[global::Android.Runtime.Register ("org/jsoup/Connection$KeyVal", DoNotGenerateAcw=true)]
	internal partial class IKeyValInvoker : global::Java.Lang.Object, IKeyVal {

		public IKeyValInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
	}
}
