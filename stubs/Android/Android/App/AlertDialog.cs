// Stand-in for Mono.Android's Android.App.AlertDialog and its Builder: a dialog with a title,
// a message or a custom view, and its buttons. Its content is a real view tree (title, message,
// view, buttons with the platform's button1/2/3 ids), built when it is first shown, so the host
// presses a button like any other view; a button runs its handler, then dismisses the dialog.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    public class AlertDialog : Dialog
    {
        internal readonly AlertController Alert;

        protected internal AlertDialog(Context context)
            : base(context)
        {
            Alert = new AlertController(this);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            Alert.Install();
        }

        public class Builder : Java.Lang.Object
        {
            readonly AlertController.Params p = new AlertController.Params();

            public Builder(Context context)
            {
                Context = context;
            }

            public Builder(Context context, int themeResId)
                : this(context)
            {
            }

            public Context Context { get; }

            public Builder SetTitle(string title) { p.Title = title; return this; }
            public Builder SetMessage(string message) { p.Message = message; return this; }
            public Builder SetView(View view) { p.View = view; return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { p.Buttons[AlertController.Positive] = (text, handler); return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { p.Buttons[AlertController.Negative] = (text, handler); return this; }

            public AlertDialog Create()
            {
                var dialog = new AlertDialog(Context);
                p.Apply(dialog, dialog.Alert);
                return dialog;
            }
        }
    }

    /// <summary>
    /// Builds an alert dialog's views and runs its buttons (shared by the platform's and
    /// AppCompat's AlertDialog).
    /// </summary>
    internal sealed class AlertController
    {
        public const int Positive = -1;
        public const int Negative = -2;

        readonly Dialog dialog;
        readonly SortedDictionary<int, (string text, EventHandler<DialogClickEventArgs> handler)> buttons =
            new SortedDictionary<int, (string, EventHandler<DialogClickEventArgs>)>(Comparer<int>.Create((a, b) => b.CompareTo(a)));

        public AlertController(Dialog dialog)
        {
            this.dialog = dialog;
        }

        public string Message { get; set; }

        public View View { get; set; }

        public void SetButton(int which, string text, EventHandler<DialogClickEventArgs> handler)
        {
            buttons[which] = (text, handler);
        }

        /// <summary>
        /// Puts the title, message, custom view and buttons into the dialog's content.
        /// </summary>
        public void Install()
        {
            Context context = dialog.Context;
            var root = new LinearLayout(context) { Orientation = Orientation.Vertical };
            if (dialog.Title != null)
                root.AddView(new TextView(context) { Id = Android.Resource.Id.Title, Text = dialog.Title });
            if (Message != null)
                root.AddView(new TextView(context) { Id = Android.Resource.Id.Message, Text = Message });
            if (View != null)
            {
                (View.Parent as ViewGroup)?.RemoveView(View);
                root.AddView(View);
            }
            foreach (var pair in buttons)
            {
                int which = pair.Key;
                var handler = pair.Value.handler;
                var button = new Button(context) { Id = ButtonId(which), Text = pair.Value.text };
                button.Click += (s, e) =>
                {
                    handler?.Invoke(dialog, new DialogClickEventArgs());
                    dialog.Dismiss();
                };
                root.AddView(button);
            }
            dialog.SetContentView(root);
        }

        static int ButtonId(int which)
        {
            return which == Positive ? 16908313 : which == Negative ? 16908314 : 16908315;
        }

        /// <summary>
        /// What a builder collects before Create.
        /// </summary>
        public sealed class Params
        {
            public string Title;
            public string Message;
            public View View;
            public bool Cancelable = true;
            public readonly Dictionary<int, (string, EventHandler<DialogClickEventArgs>)> Buttons = new Dictionary<int, (string, EventHandler<DialogClickEventArgs>)>();

            public void Apply(Dialog dialog, AlertController alert)
            {
                if (Title != null)
                    dialog.SetTitle(Title);
                alert.Message = Message;
                alert.View = View;
                foreach (var pair in Buttons)
                    alert.SetButton(pair.Key, pair.Value.Item1, pair.Value.Item2);
                dialog.SetCancelable(Cancelable);
            }
        }
    }
}
