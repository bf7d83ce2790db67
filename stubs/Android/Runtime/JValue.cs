// Stand-in for Mono.Android's Android.Runtime.JValue: one JNI jvalue argument (a primitive or an
// object reference in 8 bytes).
using System;
using System.Runtime.InteropServices;

namespace Android.Runtime
{
    [StructLayout(LayoutKind.Explicit, Size = 8)]
    public struct JValue
    {
        [FieldOffset(0)] int i;
        [FieldOffset(0)] long j;
        [FieldOffset(0)] IntPtr l;

        public JValue(int value)
        {
            this = default;
            i = value;
        }

        public JValue(long value)
        {
            this = default;
            j = value;
        }

        public JValue(IntPtr value)
        {
            this = default;
            l = value;
        }

        public JValue(IJavaObject value)
        {
            this = default;
            l = value == null ? IntPtr.Zero : value.Handle;
        }
    }
}
