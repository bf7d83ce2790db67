// Stand-in for Mono.Android's Java.Lang.String. It holds the managed text; one that wraps a Java
// string (from JNI) reads its text once and keeps the reference too.
using System;
using Android.Runtime;

namespace Java.Lang
{
    [Register ("java/lang/String", DoNotGenerateAcw = true)]
    public sealed class String : Object, ICharSequence
    {
        readonly string value;

        public String(string value)
        {
            this.value = value;
        }

        public String(IntPtr handle, JniHandleOwnership transfer)
            : base(handle, JniHandleOwnership.DoNotTransfer)
        {
            value = JNIEnv.GetString(handle, transfer);
        }

        public char CharAt(int index)
        {
            return value[index];
        }

        public int Length()
        {
            return value.Length;
        }

        public override string ToString()
        {
            return value;
        }
    }
}
