/*
 * Shows a dialog with no title bar that lists the receiver names given to the constructor, one per
 * line. A close icon dismisses it, and a touch outside the dialog cancels it.
 */
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Trigger.Droid
{
    /// <summary>
    /// The names of everyone a spark saved offline goes to, one a line.
    /// </summary>
    public class OfflineSparkReceiverFragmentDialog : AndroidX.Fragment.App.DialogFragment
    {
        private readonly List<string> _receiverNames;

        public OfflineSparkReceiverFragmentDialog(List<string> receiverNames)
        {
            _receiverNames = receiverNames;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            Dialog dialog = base.OnCreateDialog(savedInstanceState);
            // The title feature is requested on the dialog created by the base class, before
            // OnCreateView supplies the content.
            dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            dialog.SetCanceledOnTouchOutside(true);
            return dialog;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.dialog_offline_spark_receiver, container, false);
            // The names appear in list order, separated by newlines; an empty list leaves the text
            // view blank.
            view.FindViewById<TextView>(Resource.Id.receiverTextView).Text = string.Join("\n", _receiverNames);
            view.FindViewById<ImageView>(Resource.Id.closeImageView).Click += (s, e) => Dismiss();
            return view;
        }
    }
}
