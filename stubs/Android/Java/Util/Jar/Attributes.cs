// Stand-in for Mono.Android's Java.Util.Jar.Attributes; the apps name it only in a using static directive.
using System;
using Android.Runtime;

namespace Java.Util.Jar
{
    [Register ("java/util/jar/Attributes", DoNotGenerateAcw = true)]
    public class Attributes : Java.Lang.Object
    {
        protected Attributes (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}
