// Stand-in for Mono.Android's Android.App.Dialog: a window over the activity with its own view
// tree. Show keeps it in ActivityThread.Dialogs (so the host can show it and act in it) until
// Dismiss or Cancel.
using System;
using Android.Content;
using Android.OS;
using Android.Views;

namespace Android.App
{
    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        Window window;
        bool created;

        public Dialog(Context context)
        {
            Context = context;
            Owner = context as Activity;
        }

        public Context Context { get; }

        internal Activity Owner { get; }

        /// <summary>
        /// The dialog fragment this dialog belongs to, if any.
        /// </summary>
        internal AndroidX.Fragment.App.DialogFragment Fragment { get; set; }

        public Window Window => window ??= new Window(Context);

        public bool IsShowing { get; private set; }

        /// <summary>
        /// The title set (shown by the host).
        /// </summary>
        internal string Title { get; private set; }

        internal bool Cancelable { get; private set; } = true;

        public event EventHandler DismissEvent;

        public virtual void SetContentView(View view)
        {
            Window.Content.RemoveAllViews();
            Window.Content.AddView(view);
        }

        public virtual void SetTitle(string title)
        {
            Title = title;
        }

        public void SetCancelable(bool flag)
        {
            Cancelable = flag;
        }

        public void SetCanceledOnTouchOutside(bool cancel)
        {
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnStop()
        {
        }

        public virtual void Show()
        {
            if (IsShowing)
            {
                lock (ActivityThread.Dialogs)
                {
                    if (!ActivityThread.Dialogs.Contains(this))
                        ActivityThread.Dialogs.Add(this);
                }
                return;
            }
            if (!created)
            {
                created = true;
                OnCreate(null);
            }
            OnStart();
            IsShowing = true;
            lock (ActivityThread.Dialogs)
                ActivityThread.Dialogs.Add(this);
        }

        public void Hide()
        {
            lock (ActivityThread.Dialogs)
                ActivityThread.Dialogs.Remove(this);
        }

        public virtual void Dismiss()
        {
            if (!IsShowing)
                return;
            IsShowing = false;
            lock (ActivityThread.Dialogs)
                ActivityThread.Dialogs.Remove(this);
            OnStop();
            DismissEvent?.Invoke(this, EventArgs.Empty);
            Fragment?.OnDialogDismissed(this);
        }

        /// <summary>
        /// Back (or a tap outside): the cancel callbacks run, then the dialog is dismissed.
        /// </summary>
        public virtual void Cancel()
        {
            Fragment?.OnDialogCancelled(this);
            Dismiss();
        }

        public virtual void OnBackPressed()
        {
            if (Cancelable)
                Cancel();
        }
    }
}
