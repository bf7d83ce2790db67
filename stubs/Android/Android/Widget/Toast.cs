// Stand-in for Mono.Android's Android.Widget.Toast: a short message; Show keeps it in
// ActivityThread.Toasts for the host to show.
using Android.App;
using Android.Content;

namespace Android.Widget
{
    public class Toast : Java.Lang.Object
    {
        public Toast(Context context)
        {
            Context = context;
        }

        public Context Context { get; }

        /// <summary>
        /// The message shown.
        /// </summary>
        public string Text { get; private set; }

        public ToastLength Duration { get; set; }

        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            return new Toast(context) { Text = text, Duration = duration };
        }

        public void Show()
        {
            lock (ActivityThread.Toasts)
                ActivityThread.Toasts.Add(this);
        }

        public override string ToString()
        {
            return Text;
        }
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1,
    }
}
