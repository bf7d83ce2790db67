// Stand-in for Mono.Android's Java.IO.IOException (java/io/IOException); jsoup's HTTP status and
// timeout errors arrive as this type.
using System;
using Android.Runtime;

namespace Java.IO
{
    [Register ("java/io/IOException", DoNotGenerateAcw = true)]
    public class IOException : Java.Lang.Exception
    {
        public IOException(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }
    }
}
