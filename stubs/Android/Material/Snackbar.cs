// Stand-in for Xamarin.Google.Android.Material's Snackbar: a message bar with an optional action.
// Show keeps it in ActivityThread.Snackbars (one at a time, as on a device) until dismissed; its
// views (text, action, and any the app adds) are real, so the host shows and taps them.
using System;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Google.Android.Material.Snackbar
{
    public class Snackbar : Java.Lang.Object
    {
        public const int LengthIndefinite = -2;
        public const int LengthShort = -1;
        public const int LengthLong = 0;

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

        public bool IsShown { get; private set; }

        /// <summary>
        /// The message shown.
        /// </summary>
        internal string Text => text.Text;

        public static Snackbar Make(View view, string text, int duration)
        {
            return new Snackbar(view, text, duration);
        }

        public static Snackbar Make(View view, int resId, int duration)
        {
            return new Snackbar(view, view.Context.GetString(resId), duration);
        }

        public Snackbar SetText(string message)
        {
            text.Text = message;
            return this;
        }

        public Snackbar SetAction(string label, Action<View> listener)
        {
            action.Text = label;
            action.Visibility = ViewStates.Visible;
            action.Click += (s, e) =>
            {
                listener?.Invoke((View)s);
                Dismiss();
            };
            return this;
        }

        public Snackbar SetActionTextColor(Color color)
        {
            return this;
        }

        public void Show()
        {
            lock (ActivityThread.Snackbars)
            {
                foreach (Snackbar other in ActivityThread.Snackbars.ToArray())
                    other.IsShown = false;
                ActivityThread.Snackbars.Clear();
                ActivityThread.Snackbars.Add(this);
            }
            IsShown = true;
        }

        public void Dismiss()
        {
            IsShown = false;
            lock (ActivityThread.Snackbars)
                ActivityThread.Snackbars.Remove(this);
        }

        public class SnackbarLayout : LinearLayout
        {
            public SnackbarLayout(Context context)
                : base(context)
            {
            }

            public SnackbarLayout(Context context, IAttributeSet attrs)
                : base(context, attrs)
            {
            }
        }
    }
}
