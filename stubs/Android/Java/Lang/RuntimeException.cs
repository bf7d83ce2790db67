// Stand-in for Mono.Android's Java.Lang.RuntimeException (java/lang/RuntimeException).
using System;
using Android.Runtime;

namespace Java.Lang
{
    [Register ("java/lang/RuntimeException", DoNotGenerateAcw = true)]
    public class RuntimeException : Exception
    {
        public RuntimeException(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }
    }
}
