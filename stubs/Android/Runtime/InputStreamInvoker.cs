// Stand-in for Mono.Android's Android.Runtime.InputStreamInvoker: a Java InputStream read as a
// managed Stream.
using System;
using System.IO;

namespace Android.Runtime
{
    public class InputStreamInvoker : Stream
    {
        public InputStreamInvoker(Java.IO.InputStream stream)
        {
            BaseInputStream = stream;
        }

        public Java.IO.InputStream BaseInputStream { get; }

        public static Stream FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            if (handle == IntPtr.Zero)
                return null;
            return new InputStreamInvoker(Java.Lang.Object.GetObject<Java.IO.InputStream>(handle, transfer));
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            var chunk = new byte[count];
            int read = BaseInputStream.Read(chunk);
            if (read <= 0)
                return 0;
            Array.Copy(chunk, 0, buffer, offset, read);
            return read;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                BaseInputStream.Close();
            base.Dispose(disposing);
        }

        public override bool CanRead => true;
        public override bool CanSeek => false;
        public override bool CanWrite => false;
        public override long Length => throw new NotSupportedException();
        public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public override void Flush() { }
        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
        public override void SetLength(long value) => throw new NotSupportedException();
        public override void Write(byte[] buffer, int offset, int count) => throw new NotSupportedException();
    }
}
