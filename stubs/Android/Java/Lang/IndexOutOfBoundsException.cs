// Stand-in for Mono.Android's Java.Lang.IndexOutOfBoundsException (java/lang/IndexOutOfBoundsException);
// a jsoup list read past its end arrives as this type.
using System;
using Android.Runtime;

namespace Java.Lang
{
    [Register ("java/lang/IndexOutOfBoundsException", DoNotGenerateAcw = true)]
    public class IndexOutOfBoundsException : Exception
    {
        public IndexOutOfBoundsException(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }
    }
}
