// Stand-in for Mono.Android's Java.Net.UnknownHostException (java/net/UnknownHostException).
using System;
using Android.Runtime;

namespace Java.Net
{
    [Register ("java/net/UnknownHostException", DoNotGenerateAcw = true)]
    public class UnknownHostException : Java.IO.IOException
    {
        /// <summary>
        /// Only the JNI wrapping constructor; Mono.Android also has parameterless and message
        /// constructors.
        /// </summary>
        public UnknownHostException(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, transfer)
        {
        }
    }
}
