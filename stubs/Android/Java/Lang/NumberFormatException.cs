// Stand-in for Mono.Android's Java.Lang.NumberFormatException (java/lang/NumberFormatException).
using System;
using Android.Runtime;

namespace Java.Lang
{
    [Register ("java/lang/NumberFormatException", DoNotGenerateAcw = true)]
    public class NumberFormatException : IllegalArgumentException
    {
        public NumberFormatException(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }
    }
}
