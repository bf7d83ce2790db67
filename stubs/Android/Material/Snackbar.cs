// Stand-in for Xamarin.Google.Android.Material's Snackbar: a message bar with an optional action.
// Show keeps it in ActivityThread.Snackbars (one at a time, as on a device) until dismissed; its
// views (text, action, and any the app adds) are real, so the host shows and taps them.
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Google.Android.Material.Snackbar
{
    public class Snackbar : Java.Lang.Object
    {
        readonly SnackbarLayout layout;
        readonly TextView text;
        readonly global::Android.Widget.Button action;

        Snackbar(View parent, string message, int duration)
        {
            Context context = parent.Context;
            Owner = context as Activity;
            layout = new SnackbarLayout(context);
            text = new TextView(context) { Text = message };
            action = new global::Android.Widget.Button(context) { Visibility = ViewStates.Gone };
            layout.AddView(text);
            layout.AddView(action);
            Duration = duration;
        }

        internal Activity Owner { get; }

        public View View => layout;

        public int Duration { get; set; }

        public static Snackbar Make(View view, string text, int duration)
        {
            return new Snackbar(view, text, duration);
        }

        public void Show()
        {
            lock (ActivityThread.Snackbars)
            {
                ActivityThread.Snackbars.Clear();
                ActivityThread.Snackbars.Add(this);
            }
        }

        public void Dismiss()
        {
            lock (ActivityThread.Snackbars)
                ActivityThread.Snackbars.Remove(this);
        }

        public class SnackbarLayout : LinearLayout
        {
            public SnackbarLayout(Context context)
                : base(context)
            {
            }
        }
    }
}
