// Stand-in for Mono.Android's Java.Lang.Object: the base of every Java-peered type. A managed-only
// object (views, activities ...) has no Java peer and a zero Handle; a wrapped Java object keeps
// the JNI reference it was given.
using System;
using Android.Runtime;

namespace Java.Lang
{
    public class Object : IDisposable
    {
        IntPtr handle;

        public Object()
        {
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            this.handle = handle;
        }

        public IntPtr Handle => handle;

        protected virtual IntPtr ThresholdClass => IntPtr.Zero;

        protected virtual Type ThresholdType => typeof(Object);

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
