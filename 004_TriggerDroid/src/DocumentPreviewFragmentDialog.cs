/*
 * Shows one stored attachment in a WebView and lets its owner delete it after a confirmation.
 * OnCreateView loads the document URL and shows its decoded file name. It starts the async
 * permission check, which reveals the delete icon only once the check passes. A confirmed delete
 * calls the comment or spark API, chosen by _isComment. On success it clears the document name in
 * the matching local record, dismisses the dialog and then notifies the listener. An unauthorized
 * reply refreshes the token and retries the whole call, and the remaining statuses end in a toast
 * or a sign-out alert.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Plugin.Connectivity;

namespace Trigger.Droid
{
    /// <summary>
    /// Preview of a stored attachment of a comment (isComment) or a spark; the owner's
    /// permissions decide whether it may be deleted, and the listener hears of a deletion.
    /// </summary>
    public class DocumentPreviewFragmentDialog : AndroidX.Fragment.App.DialogFragment
    {
        /// <summary>
        /// Chooses both the permission check and the delete path: true works on Remark records,
        /// false on SparkData records.
        /// </summary>
        private readonly bool _isComment;
        private readonly string _documentName;
        private readonly int _ownerId;
        /// <summary>
        /// This value, together with the department, team type and protection level below, is
        /// passed unchanged to the permission lookup.
        /// </summary>
        private readonly int _empRelation;
        private readonly int _departmentId;
        private readonly int _teamType;
        private readonly int _protectionLevel;
        /// <summary>
        /// Called only after a successful delete, once the dialog has been dismissed.
        /// </summary>
        private readonly IDeleteAttachmentListener _deleteAttachmentListener;
        private View _view;
        private WebView _documentPreviewWebView;
        private TextView _fileNameTextView;
        private ImageView _deleteAttachmentImageView;
        private ImageView _closeImageView;

        public DocumentPreviewFragmentDialog(bool isComment, string documentName, int ownerId, int empRelation, int departmentId, int teamType, int protectionLevel, IDeleteAttachmentListener deleteAttachmentListener)
        {
            _isComment = isComment;
            _documentName = documentName;
            _ownerId = ownerId;
            _empRelation = empRelation;
            _departmentId = departmentId;
            _teamType = teamType;
            _protectionLevel = protectionLevel;
            _deleteAttachmentListener = deleteAttachmentListener;
        }

        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = base.OnCreateDialog(savedInstanceState);
            // Requesting the feature changes the window, and Android accepts that only before
            // content is added, so it belongs here rather than in OnCreateView.
            dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            dialog.SetCanceledOnTouchOutside(true);
            return dialog;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // attachToRoot is false because the DialogFragment places the returned view in its own
            // window.
            _view = inflater.Inflate(Resource.Layout.layout_document_preview_dialog, container, false);
            _documentPreviewWebView = _view.FindViewById<WebView>(Resource.Id.documentPreviewWebView);
            _fileNameTextView = _view.FindViewById<TextView>(Resource.Id.fileNameTextView);
            _deleteAttachmentImageView = _view.FindViewById<ImageView>(Resource.Id.deleteAttachmentImageView);
            _deleteAttachmentImageView.Click += DeleteAttachmentImageView_Click;
            _closeImageView = _view.FindViewById<ImageView>(Resource.Id.closeImageView);
            _closeImageView.Click += (s, e) => Dismiss();

            // Stored names read "<guid>$<file name>"; only the file name is shown.
            string fileName = WebUtility.UrlDecode(_documentName.Substring(_documentName.LastIndexOf('/') + 1));
            // The name is cut at the first '$' after URL-decoding. For example
            // ".../docs/1a2b%24My%20File.pdf" becomes "1a2b$My File.pdf" and then shows "My
            // File.pdf". A name with no '$' gives IndexOf -1, so the whole name is shown.
            _fileNameTextView.Text = fileName.Substring(fileName.IndexOf('$') + 1);
            _documentPreviewWebView.Settings.JavaScriptEnabled = true;
            // _documentName is used directly as the URL to load, so it must be a full address and
            // not only a file name.
            _documentPreviewWebView.LoadUrl(_documentName);

            // The icon starts hidden because DeletePermission is async void: it returns at its
            // first await, and the icon is shown later only if the check passes.
            _deleteAttachmentImageView.Visibility = ViewStates.Gone;
            DeletePermission();
            return _view;
        }

        /// <summary>
        /// Only the one who wrote the comment or spark may delete its attachment, and only with the
        /// delete permission for this employee (admins always have it).
        /// </summary>
        private async void DeletePermission()
        {
            // Anyone other than the owner stops here, and the icon stays hidden.
            if (_ownerId != SharedPreference.GetInt(Activity, "userId"))
            {
                return;
            }
            // Admins skip the database lookup entirely.
            bool canDelete = SharedPreference.GetBoolean(Activity, "admin");
            if (!canDelete)
            {
                // The lookup distinguishes only two cases: the record's department equals the
                // signed-in user's department (Inside), or it does not (Outside).
                EmployeeDepartment employeeDepartment = _departmentId == SharedPreference.GetInt(Activity, "departmentId")
                    ? EmployeeDepartment.Inside
                    : EmployeeDepartment.Outside;
                canDelete = _isComment
                    ? await ActionPermissionOperation.IsDeleteComment(App.Database, _empRelation, employeeDepartment, _teamType, _protectionLevel)
                    : await ActionPermissionOperation.IsDeleteSpark(App.Database, _empRelation, employeeDepartment, _teamType, _protectionLevel);
            }
            // This is set on both outcomes, so a failed lookup also ends with the icon hidden.
            _deleteAttachmentImageView.Visibility = canDelete ? ViewStates.Visible : ViewStates.Gone;
        }

        private void DeleteAttachmentImageView_Click(object sender, EventArgs e)
        {
            AndroidX.AppCompat.App.AlertDialog.Builder alertDialog = new AndroidX.AppCompat.App.AlertDialog.Builder(Activity, Resource.Style.AppCompatAlertDialogStyle);
            alertDialog.SetTitle("Are you sure you want to delete this Attachment?");
            // Only Yes runs the service call; No just closes the alert.
            alertDialog.SetPositiveButton("Yes", async (s, args) => await DeleteAttachmentServiceCall());
            alertDialog.SetNegativeButton("No", (s, args) => { });
            Activity.RunOnUiThread(() => alertDialog.Show());
        }

        private async Task DeleteAttachmentServiceCall()
        {
            try
            {
                // Connectivity is checked before the progress indicator appears, so the offline
                // branch shows only a toast. The finally block still calls Progress.Dismiss on
                // that path.
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(Activity);
                    int status;
                    string message;
                    if (_isComment)
                    {
                        (status, message) = await DeleteCommentAttachment();
                    }
                    else
                    {
                        (status, message) = await DeleteSparkAttachment();
                    }

                    if (status == AppConstant.SuccessStatusCode)
                    {
                        ToastWrapper.ShowToast(Activity, message);
                        // The dialog is dismissed before the listener runs, so the listener's
                        // reload happens with the preview already gone.
                        Dismiss();
                        _deleteAttachmentListener.OnDeleteAttachment();
                    }
                    else if (status == AppConstant.UnAuthorizedStatusCode)
                    {
                        // After a successful refresh the whole method runs again, including the
                        // local lookup and its own finally block. If the refresh fails, nothing
                        // further is shown.
                        if (await App.RefreshAuthorityToken.RefreshToken(Activity))
                        {
                            await DeleteAttachmentServiceCall();
                        }
                    }
                    else if (status == AppConstant.UnAuthorizedAccessStatusCode || status == AppConstant.PermissionChangedStatusCode)
                    {
                        // Both statuses end the session, and the server's message is used as the
                        // alert text.
                        SignOut signOut = new SignOut(Activity);
                        signOut.ShowAlert(message);
                    }
                    else
                    {
                        ToastWrapper.ShowToast(Activity, message);
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(Activity, "Please check your network connection!");
                }
            }
            catch (Exception ex)
            {
                // The catch also covers First() finding no local record that holds this document
                // name.
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@company.example");
                Console.WriteLine(ex.Message);
            }
            finally
            {
                // Runs on every path, including offline, failure and after a nested retry.
                Progress.Dismiss();
            }
        }

        /// <summary>
        /// The stored comment holding this document names the area; on success the area's
        /// attachment is cleared locally too, so the caller's reload no longer shows it.
        /// </summary>
        private async Task<(int, string)> DeleteCommentAttachment()
        {
            List<Remark> remarks = await App.Database.GetAllRecord<Remark>();
            // A remark matches when any of its four document slots holds this name. First throws
            // if none does, and that exception lands in the caller's catch.
            Remark remark = remarks.First(r => new[] { r.PerformanceDocumentName, r.AttitudeDocumentName, r.MaintenanceDocumentName, r.GeneralDocumentName }.Contains(_documentName));
            // Slots are tested in a fixed order: performance, attitude, maintenance, then general.
            // For example, a name found only in AttitudeDocumentName sends AttitudeRemarkId; a
            // name found in none of the first three falls through to GeneralRemarkId.
            int remarkId = remark.PerformanceDocumentName == _documentName ? remark.PerformanceRemarkId
                : remark.AttitudeDocumentName == _documentName ? remark.AttitudeRemarkId
                : remark.MaintenanceDocumentName == _documentName ? remark.MaintenanceRemarkId
                : remark.GeneralRemarkId;
            ModelDeleteAttachmentRequest request = new ModelDeleteAttachmentRequest
            {
                AssessmentId = remark.AssessmentId,
                RemarkId = remarkId,
                UpdatedBy = SharedPreference.GetInt(Activity, "userId")
            };
            ModelDeleteAttachmentResponse response = await App.ApiCallHelper.DeleteAttachmentApiCall(SharedPreference.GetString(Activity, "authorizationKey"), request);
            if (response.Status == AppConstant.SuccessStatusCode)
            {
                // Each slot is compared separately, so every slot that holds the name is cleared,
                // and the change is saved in a single update.
                if (remark.PerformanceDocumentName == _documentName) remark.PerformanceDocumentName = null;
                if (remark.AttitudeDocumentName == _documentName) remark.AttitudeDocumentName = null;
                if (remark.MaintenanceDocumentName == _documentName) remark.MaintenanceDocumentName = null;
                if (remark.GeneralDocumentName == _documentName) remark.GeneralDocumentName = null;
                await App.Database.UpdateAsync(remark);
            }
            // The server's status and message are returned whether or not the local record was
            // changed; the caller decides what to show.
            return (response.Status, response.Message);
        }

        private async Task<(int, string)> DeleteSparkAttachment()
        {
            List<SparkData> sparks = await App.Database.GetAllRecord<SparkData>();
            // Spark attachments are matched by document name alone; First throws when no spark
            // holds it.
            SparkData sparkData = sparks.First(s => s.DocumentName == _documentName);
            ModelSparkDeleteAttachmentRequest request = new ModelSparkDeleteAttachmentRequest
            {
                EmpId = sparkData.EmpId,
                SparkId = sparkData.SparkId,
                UpdatedBy = SharedPreference.GetInt(Activity, "userId")
            };
            SparkDeleteAttachmentResponseModel response = await App.ApiCallHelper.SparkDeleteAttachmentApiCall(SharedPreference.GetString(Activity, "authorizationKey"), request);
            if (response.Status == AppConstant.SuccessStatusCode)
            {
                // The local copy is cleared only after the server reports success.
                sparkData.DocumentName = null;
                await App.Database.UpdateAsync(sparkData);
            }
            return (response.Status, response.Message);
        }

        /// <summary>
        /// The hosting screen implements this to react to a completed deletion.
        /// </summary>
        public interface IDeleteAttachmentListener
        {
            void OnDeleteAttachment();
        }
    }
}
