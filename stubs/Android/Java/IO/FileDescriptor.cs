// Stand-in for Mono.Android's Java.IO.FileDescriptor: a java.io.FileDescriptor in the Java VM.
using System;
using Android.Runtime;

namespace Java.IO
{
    [Register ("java/io/FileDescriptor", DoNotGenerateAcw = true)]
    public sealed class FileDescriptor : Java.Lang.Object
    {
        internal FileDescriptor (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }
    }
}
