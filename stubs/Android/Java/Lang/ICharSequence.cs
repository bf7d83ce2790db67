// Stand-in for Mono.Android's Java.Lang.ICharSequence (java/lang/CharSequence): readable text.
using Android.Runtime;

namespace Java.Lang
{
    [Register ("java/lang/CharSequence")]
    public interface ICharSequence : IJavaObject
    {
        char CharAt(int index);

        int Length();

        string ToString();
    }
}
