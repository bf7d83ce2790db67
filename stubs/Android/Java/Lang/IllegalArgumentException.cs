// Stand-in for Mono.Android's Java.Lang.IllegalArgumentException (java/lang/IllegalArgumentException).
using System;
using Android.Runtime;

namespace Java.Lang
{
    [Register ("java/lang/IllegalArgumentException", DoNotGenerateAcw = true)]
    public class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }
    }
}
