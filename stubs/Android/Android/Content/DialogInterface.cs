// Stand-in for Mono.Android's Android.Content.IDialogInterface and the dialog button event
// args: what a dialog's button, cancel and dismiss callbacks receive.
using System;
using Android.Runtime;

namespace Android.Content
{
    public interface IDialogInterface : IJavaObject
    {
    }

    public interface IDialogInterfaceOnCancelListener : IJavaObject
    {
        void OnCancel(IDialogInterface dialog);
    }

    public interface IDialogInterfaceOnDismissListener : IJavaObject
    {
        void OnDismiss(IDialogInterface dialog);
    }

    public class DialogClickEventArgs : EventArgs
    {
    }
}
