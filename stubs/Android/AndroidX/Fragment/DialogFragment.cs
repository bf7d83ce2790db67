// Stand-in for Xamarin.AndroidX.Fragment's DialogFragment: a fragment shown as a dialog. Show
// adds it (by tag) to a fragment manager; its view creation makes the Dialog (OnCreateDialog)
// and puts OnCreateView's view in it, OnStart shows the dialog, and Dismiss (or the dialog
// being dismissed) closes the dialog at once and removes the fragment by a committed
// transaction (so, as on Android, it keeps its activity until the UI thread's next turn).
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;

namespace AndroidX.Fragment.App
{
    public class DialogFragment : Fragment, IDialogInterfaceOnCancelListener, IDialogInterfaceOnDismissListener
    {
        bool dismissed;

        public DialogFragment()
        {
        }

        public Dialog Dialog { get; private set; }

        public bool Cancelable { get; set; } = true;

        public bool ShowsDialog { get; set; } = true;

        public virtual void Show(FragmentManager manager, string tag)
        {
            dismissed = false;
            manager.BeginTransaction().Add(this, tag).Commit();
        }

        public virtual void Dismiss()
        {
            DismissInternal();
        }

        public void DismissAllowingStateLoss()
        {
            DismissInternal();
        }

        void DismissInternal()
        {
            if (dismissed)
                return;
            dismissed = true;
            if (Dialog != null && Dialog.IsShowing)
                Dialog.Dismiss();
            FragmentManager manager = Manager;
            if (manager != null)
                manager.BeginTransaction().Remove(this).Commit();
        }

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            return new Dialog(RequireContext());
        }

        public virtual void OnCancel(IDialogInterface dialog)
        {
        }

        public virtual void OnDismiss(IDialogInterface dialog)
        {
            DismissInternal();
        }

        internal void OnDialogCancelled(Dialog dialog)
        {
            OnCancel(dialog);
        }

        internal void OnDialogDismissed(Dialog dialog)
        {
            if (!dismissed)
                OnDismiss(dialog);
        }

        internal override void PerformCreateView()
        {
            if (!ShowsDialog)
            {
                base.PerformCreateView();
                return;
            }
            Dialog = OnCreateDialog(null);
            Dialog.Fragment = this;
            Dialog.SetCancelable(Cancelable);
            View = OnCreateView(LayoutInflater, null, null);
            if (View != null)
            {
                if (View.Parent == null)
                    Dialog.SetContentView(View);
                OnViewCreated(View, null);
            }
            OnActivityCreated(null);
        }

        public override void OnStart()
        {
            base.OnStart();
            if (Dialog != null && !dismissed)
            {
                Dialog.SetCancelable(Cancelable);
                Dialog.Show();
            }
        }

        public override void OnStop()
        {
            base.OnStop();
            Dialog?.Hide();
        }

        internal override void PerformDestroyView()
        {
            Dialog dialog = Dialog;
            if (dialog != null && dialog.IsShowing)
            {
                dismissed = true;
                dialog.Dismiss();
            }
            OnDestroyView();
            View = null;
            Dialog = null;
        }
    }

}
