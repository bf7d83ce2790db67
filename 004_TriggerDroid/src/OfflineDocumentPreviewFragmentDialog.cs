/*
 * Shows an offline spark's attachment in a dialog with no title: the file name, a WebView that
 * renders the base64 text with a MIME type taken from the name's extension, and a delete button
 * only for the spark's author. Deleting asks for confirmation first, then dismisses this dialog
 * and calls DeleteAttachment on the parent fragment. That parent is cast to OfflineSparkFragment,
 * so the dialog must be shown as a child of that fragment.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace Trigger.Droid
{
    /// <summary>
    /// Preview of an attachment of a spark saved offline; the file is still the base64 text
    /// waiting to be sent. Its author may remove it (OfflineSparkFragment.DeleteAttachment).
    /// </summary>
    public class OfflineDocumentPreviewFragmentDialog : AndroidX.Fragment.App.DialogFragment
    {
        private readonly string _base64;
        private readonly string _documentName;
        /// <summary>
        /// Id of the spark's author, compared with the stored userId to decide whether the delete
        /// button shows.
        /// </summary>
        private readonly int _sparkBy;

        public OfflineDocumentPreviewFragmentDialog(string base64, string documentName, int sparkBy)
        {
            _base64 = base64;
            _documentName = documentName;
            _sparkBy = sparkBy;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            Dialog dialog = base.OnCreateDialog(savedInstanceState);
            // The title feature must be requested here, before the dialog's content view is set.
            dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            dialog.SetCanceledOnTouchOutside(true);
            return dialog;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.dialog_offline_document_preview, container, false);
            view.FindViewById<TextView>(Resource.Id.fileNameTextView).Text = _documentName;
            view.FindViewById<ImageView>(Resource.Id.closeImageView).Click += (s, e) => Dismiss();

            // The extension is taken from the name, e.g. "plan.pdf" gives "pdf" and so
            // "application/pdf"; an extension the map does not know gives a null MIME type.
            string mimeType = MimeTypeMap.Singleton.GetMimeTypeFromExtension(MimeTypeMap.GetFileExtensionFromUrl(_documentName));
            // The "base64" encoding tells the WebView that the data is base64 text to decode, not
            // markup.
            view.FindViewById<WebView>(Resource.Id.documentPreviewWebView).LoadData(_base64, mimeType, "base64");

            ImageView deleteAttachmentImageView = view.FindViewById<ImageView>(Resource.Id.deleteAttachmentImageView);
            // A user id other than the author's hides the button, so only the author can delete.
            deleteAttachmentImageView.Visibility = _sparkBy == SharedPreference.GetInt(Activity, "userId") ? ViewStates.Visible : ViewStates.Gone;
            deleteAttachmentImageView.Click += ActionDeleteAttachmentImageViewClick;
            return view;
        }

        private void ActionDeleteAttachmentImageViewClick(object sender, System.EventArgs e)
        {
            AndroidX.AppCompat.App.AlertDialog.Builder alertDialog = new AndroidX.AppCompat.App.AlertDialog.Builder(Activity, Resource.Style.CustomAlertDialogStyle);
            alertDialog.SetTitle("Are you sure you want to delete this Attachment?");
            alertDialog.SetPositiveButton("Yes", (s, args) =>
            {
                // The parent is read before Dismiss removes this dialog; if it is not an
                // OfflineSparkFragment the cast throws.
                OfflineSparkFragment offlineSparkFragment = (OfflineSparkFragment)ParentFragment;
                Dismiss();
                offlineSparkFragment.DeleteAttachment();
            });
            // No just closes the confirmation, and the attachment stays.
            alertDialog.SetNegativeButton("No", (s, args) => { });
            alertDialog.Show();
        }
    }
}
