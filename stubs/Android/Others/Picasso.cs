// Stand-in for Square.Picasso: image loading into an ImageView. Nothing is downloaded; Into
// records the image's URL on the view (the host shows it) and reports success.
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Widget;

namespace Square.Picasso
{
    public class Picasso : Java.Lang.Object
    {
        static readonly Picasso instance = new Picasso();

        public static Picasso With(Context context)
        {
            return instance;
        }

        public RequestCreator Load(string path)
        {
            if (path != null && path.Trim().Length == 0)
                throw new ArgumentException("Path must not be empty.");
            return new RequestCreator(path);
        }

        /// <summary>
        /// Into loads at once, so no request is left to cancel.
        /// </summary>
        public void CancelRequest(ImageView view)
        {
        }
    }

    public class RequestCreator : Java.Lang.Object
    {
        readonly string path;

        internal RequestCreator(string path)
        {
            this.path = path;
        }

        public RequestCreator Resize(int targetWidth, int targetHeight) => this;
        public RequestCreator CenterCrop() => this;

        public void Into(ImageView target)
        {
            Into(target, null);
        }

        public void Into(ImageView target, ICallback callback)
        {
            if (path == null)
                return;
            target.Image = path;
            if (callback != null)
                new Handler().Post(callback.OnSuccess);
        }
    }

    public interface ICallback : IJavaObject
    {
        void OnSuccess();

        void OnError();
    }
}
