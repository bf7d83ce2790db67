/*
 * Lets the user reject a spark with a typed reason, shown in a dialog with no title bar.
 * OnCreateView inflates the layout, and UIReference wires a guard on the text box and the submit
 * handler. The guard empties any text that starts with a space, so a remark never begins with one.
 * Submitting closes the dialog first, then awaits the host activity's SparkApprovalData with
 * SparkApproval.Reject and the trimmed remark.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using Google.Android.Material.FloatingActionButton;

namespace Trigger.Droid
{
    public class RejectSparkRemarkDialogFragment : AndroidX.Fragment.App.DialogFragment
    {
        #region ---------------- Declaration ----------------

        View RootView;

        EditText RemarkEditText;

        FrameLayout FrameLayoutSubmitRemark;

        #endregion Declaration

        #region  ---------------- Fragment Methods ----------------

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = base.OnCreateDialog(savedInstanceState);
            dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            dialog.SetCanceledOnTouchOutside(true);
            return dialog;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            RootView = inflater.Inflate(Resource.Layout.dialog_fragment_spark_remark, container, false);
            UIReference();
            return RootView;
        }

        public override void OnStart()
        {
            base.OnStart();
            // Stretches the dialog to the full screen width, with its height fitted to the
            // content. The null checks skip this when there is no dialog or window.
            Dialog?.Window?.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
        }
        #endregion  ---------------- Fragment Methods ----------------

        #region ---------------- Methods ----------------

        private void UIReference()
        {
            RemarkEditText = RootView.FindViewById<EditText>(Resource.Id.edittext_dialog_spark_remark);
            RemarkEditText.AfterTextChanged += ActionRemarkEditTextAfterTextChanged;
            FrameLayoutSubmitRemark = RootView.FindViewById<FrameLayout>(Resource.Id.framelayout_item_spark_remark);
            FrameLayoutSubmitRemark.Click += ActionFrameLayoutSubmitRemarkClick;
        }
        #endregion ---------------- Methods ----------------

        #region ----------------- Action Events -----------------
        private void ActionRemarkEditTextAfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            // The whole text is cleared, not only the space, so typing " a" leaves an empty box.
            // Setting Text fires this handler again, but empty text fails the test, so it stops
            // after one round.
            if (RemarkEditText.Text.ToString().StartsWith(" "))
            {
                RemarkEditText.Text = string.Empty;
            }
        }

        private async void ActionFrameLayoutSubmitRemarkClick(object sender, System.EventArgs e)
        {
            // Empty text shows a toast and keeps the dialog open. The guard above forbids a
            // leading space, so Trim only strips trailing spaces: "late  " is sent as "late".
            if (RemarkEditText.Text.Length > 0)
            {
                Dismiss();
                // The host must be an UnapprovedSparkActivity, or this cast throws.
                var mparent = (UnapprovedSparkActivity)this.Activity;
                await mparent.SparkApprovalData(SparkApproval.Reject, RemarkEditText.Text.Trim());
            }
            else
            {
                ToastWrapper.ShowToast(this.Activity, "Please enter remark.");
            }
        }
        #endregion ----------------- Action Events -----------------
    }
}
