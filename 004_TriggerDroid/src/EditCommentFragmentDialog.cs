/*
 * Edits an existing remark that has four comment slots: performance, attitude, maintenance and
 * general. Each slot has text and one attachment, which is either a picked local file sent as base
 * 64 contents or a cloud URL. When the view is created, the remark is loaded from the local
 * database by id, and the text boxes and attachment labels are filled from it. Attachment picks,
 * typed cloud URLs and deletions then update per-slot fields for file name, contents and URL. The
 * shared _comment field tells the Set helpers which slot to write, so every slot click handler
 * sets it before starting its flow. Submitting needs a non-empty general comment, closes the
 * dialog and passes a request built from the text boxes and slot fields to the hosting
 * DashboardCommentsActivity.
 */
using System;
using System.Linq;
using System.Net;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using Google.Android.Material.TextField;

namespace Trigger.Droid
{
    /// <summary>
    /// Implements the delete listener because ShowFilePreview passes this instance to
    /// DocumentPreviewFragmentDialog, which can then call OnDeleteAttachment after a stored file is
    /// removed.
    /// </summary>
    public class EditCommentFragmentDialog
        : AndroidX.Fragment.App.DialogFragment, DocumentPreviewFragmentDialog.IDeleteAttachmentListener
    {
        #region Variables & Constructor

        /// <summary>
        /// Inflated root of the dialog; UIReference looks up every control inside it, so it must be
        /// assigned first.
        /// </summary>
        private View _view;
        private FrameLayout _performanceFrameLayout;
        private FrameLayout _attitudeFrameLayout;
        private FrameLayout _maintenanceFrameLayout;
        private FrameLayout _generalFrameLayout;
        private TextInputEditText _performanceEditText;
        private TextInputEditText _attitudeEditText;
        private TextInputEditText _maintenanceEditText;
        private TextInputEditText _generalEditText;
        /// <summary>
        /// Labels that show each slot's attachment name or URL; clicking one previews the
        /// attachment stored on the loaded remark.
        /// </summary>
        private TextView _performanceFileTextView;
        private TextView _attitudeFileTextView;
        private TextView _maintenanceFileTextView;
        private TextView _generalFileTextView;
        /// <summary>
        /// Paperclip-style icons that open the attachment chooser for their slot.
        /// </summary>
        private ImageView _performanceAttachmentImageView;
        private ImageView _attitudeAttachmentImageView;
        private ImageView _maintenanceAttachmentImageView;
        private ImageView _generalAttachmentImageView;
        /// <summary>
        /// Delete icons whose visibility HandleAttachmentAction sets after a pick, a URL entry or a
        /// clear.
        /// </summary>
        private ImageView _performanceDeleteAttachmentImageView;
        private ImageView _attitudeDeleteAttachmentImageView;
        private ImageView _maintenanceDeleteAttachmentImageView;
        private ImageView _generalDeleteAttachmentImageView;
        private FrameLayout _submitCommentFrameLayout;
        /// <summary>
        /// Remark reloaded by SetCommentData. It stays null until the first database load
        /// completes, and the label click handlers and PrepareEditCommentRequest read it.
        /// </summary>
        private Remark _remark;
        /// <summary>
        /// Key used by SetCommentData to fetch the remark from App.Database.
        /// </summary>
        private readonly int _remarkId;
        /// <summary>
        /// These four values are only passed on unchanged to DocumentPreviewFragmentDialog.
        /// </summary>
        private readonly int _empRelation;
        private readonly int _departmentId;
        private readonly int _teamType;
        private readonly int _protectionLevel;

        /// <summary>
        /// Only stores the ids; nothing is read from the database until OnCreateView runs.
        /// </summary>
        public EditCommentFragmentDialog(int remarkId, int empRelation, int departmentId, int teamType,
            int protectionLevel)
        {
            _remarkId = remarkId;
            _empRelation = empRelation;
            _departmentId = departmentId;
            _teamType = teamType;
            _protectionLevel = protectionLevel;
        }

        #endregion

        #region Override methods

        /// <summary>
        /// Removes the title bar and lets a tap outside the dialog cancel it, which drops any
        /// unsaved edits.
        /// </summary>
        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            Dialog dialog = base.OnCreateDialog(savedInstanceState);
            dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            dialog.SetCanceledOnTouchOutside(true);
            return dialog;
        }

        /// <summary>
        /// UIReference must find the controls before SetCommentData writes into them.
        /// SetCommentData is async void, so the view is returned at once and the fields fill in
        /// after the load finishes.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = inflater.Inflate(Resource.Layout.layout_edit_comment_fragment_dialog, container, false);
            UIReference();
            SetCommentData(false);
            return _view;
        }

        /// <summary>
        /// Stretches the window to full width and wraps its height. This runs in OnStart, after the
        /// dialog window exists.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();
            Dialog dialog = Dialog;

            // Dialog can be null, so the layout is applied only when a dialog is present.
            if (dialog is not null)
            {
                dialog.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            }
        }
        #endregion

        #region Code methods

        /// <summary>
        /// Finds each control and attaches its handler. It runs once for each inflated view,
        /// because handlers are added with += and would otherwise stack.
        /// </summary>
        void UIReference()
        {
            _performanceFrameLayout = _view.FindViewById<FrameLayout>(Resource.Id.materialLayoutEditCommentFragmentDialogPerformance);
            _attitudeFrameLayout = _view.FindViewById<FrameLayout>(Resource.Id.materialLayoutEditCommentFragmentDialogAttitude);
            _maintenanceFrameLayout = _view.FindViewById<FrameLayout>(Resource.Id.materialLayoutEditCommentFragmentDialogMaintenance);
            _generalFrameLayout = _view.FindViewById<FrameLayout>(Resource.Id.materialLayoutEditCommentFragmentDialogOtherCAD);

            _performanceEditText = _view.FindViewById<TextInputEditText>(Resource.Id.editTextEditCommentFragmentDialogPerformance);
            _performanceEditText.AfterTextChanged += PerformanceEditText_AfterTextChanged;
            _attitudeEditText = _view.FindViewById<TextInputEditText>(Resource.Id.editTextEditCommentFragmentDialogAttitude);
            _attitudeEditText.AfterTextChanged += AttitudeEditText_AfterTextChanged;
            _maintenanceEditText = _view.FindViewById<TextInputEditText>(Resource.Id.editTextEditCommentFragmentDialogMaintenance);
            _maintenanceEditText.AfterTextChanged += MaintenanceEditText_AfterTextChanged;
            _generalEditText = _view.FindViewById<TextInputEditText>(Resource.Id.editTextEditCommentFragmentDialogOtherCAD);
            _generalEditText.AfterTextChanged += GeneralEditText_AfterTextChanged;

            _performanceFileTextView = _view.FindViewById<TextView>(Resource.Id.textViewEditCommentFragmentDialogDocumentPerformance);
            _performanceFileTextView.Click += PerformanceFileTextView_Click;
            _attitudeFileTextView = _view.FindViewById<TextView>(Resource.Id.textViewEditCommentFragmentDialogDocumentAttitude);
            _attitudeFileTextView.Click += AttitudeFileTextView_Click;
            _maintenanceFileTextView = _view.FindViewById<TextView>(Resource.Id.textViewEditCommentFragmentDialogDocumentMaintenance);
            _maintenanceFileTextView.Click += MaintenanceFileTextView_Click;
            _generalFileTextView = _view.FindViewById<TextView>(Resource.Id.textViewEditCommentFragmentDialogDocumentOtherCAD);
            _generalFileTextView.Click += GeneralFileTextView_Click;

            _performanceAttachmentImageView = _view.FindViewById<ImageView>(Resource.Id.imageViewEditCommentFragmentDialogAttachmentPerformance);
            _performanceAttachmentImageView.Click += PerformanceAttachmentImageView_Click;
            _attitudeAttachmentImageView = _view.FindViewById<ImageView>(Resource.Id.imageViewEditCommentFragmentDialogAttachmentAttitude);
            _attitudeAttachmentImageView.Click += AttitudeAttachmentImageView_Click;
            _maintenanceAttachmentImageView = _view.FindViewById<ImageView>(Resource.Id.imageViewEditCommentFragmentDialogAttachmentMaintenance);
            _maintenanceAttachmentImageView.Click += MaintenanceAttachmentImageView_Click;
            _generalAttachmentImageView = _view.FindViewById<ImageView>(Resource.Id.imageViewEditCommentFragmentDialogAttachmentOtherCAD);
            _generalAttachmentImageView.Click += GeneralAttachmentImageView_Click;

            _performanceDeleteAttachmentImageView = _view.FindViewById<ImageView>(Resource.Id.imageViewEditCommentFragmentDialogDeleteAttachmentPerformance);
            _performanceDeleteAttachmentImageView.Click += PerformanceDeleteAttachmentImageView_Click;
            _attitudeDeleteAttachmentImageView = _view.FindViewById<ImageView>(Resource.Id.imageViewEditCommentFragmentDialogDeleteAttachmentAttitude);
            _attitudeDeleteAttachmentImageView.Click += AttitudeDeleteAttachmentImageView_Click;
            _maintenanceDeleteAttachmentImageView = _view.FindViewById<ImageView>(Resource.Id.imageViewEditCommentFragmentDialogDeleteAttachmentMaintenance);
            _maintenanceDeleteAttachmentImageView.Click += MaintenanceDeleteAttachmentImageView_Click;
            _generalDeleteAttachmentImageView = _view.FindViewById<ImageView>(Resource.Id.imageViewEditCommentFragmentDialogDeleteAttachmentOtherCAD);
            _generalDeleteAttachmentImageView.Click += GeneralDeleteAttachmentImageView_Click;

            _submitCommentFrameLayout = _view.FindViewById<FrameLayout>(Resource.Id.frameLayoutEditCommentFragmentDialogSubmit);
            _submitCommentFrameLayout = _view.FindViewById<FrameLayout>(Resource.Id.frameLayoutEditCommentFragmentDialogSubmit);
            _submitCommentFrameLayout.Click += ActionFrameLayoutSubmitCommentClick;
        }

        /// <summary>
        /// Each delete icon records its slot in _comment before asking for confirmation. The Yes
        /// handler clears whichever slot _comment names at that moment.
        /// </summary>
        void PerformanceDeleteAttachmentImageView_Click(object sender, EventArgs e)
        {
            _comment = Comment.Performance;
            DeleteAttachment();
        }

        void AttitudeDeleteAttachmentImageView_Click(object sender, EventArgs e)
        {
            _comment = Comment.Attitude;
            DeleteAttachment();
        }

        void MaintenanceDeleteAttachmentImageView_Click(object sender, EventArgs e)
        {
            _comment = Comment.Maintenance;
            DeleteAttachment();
        }

        void GeneralDeleteAttachmentImageView_Click(object sender, EventArgs e)
        {
            _comment = Comment.General;
            DeleteAttachment();
        }

        /// <summary>
        /// All four text boxes share SpaceValidationAtStart, so none of them can begin with a
        /// space.
        /// </summary>
        void PerformanceEditText_AfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            SpaceValidationAtStart(_performanceEditText);
        }

        void AttitudeEditText_AfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            SpaceValidationAtStart(_attitudeEditText);
        }

        void MaintenanceEditText_AfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            SpaceValidationAtStart(_maintenanceEditText);
        }

        void GeneralEditText_AfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            SpaceValidationAtStart(_generalEditText);
        }

        /// <summary>
        /// The file labels preview the attachment saved on the remark, not one picked in this
        /// session. HandleAttachmentAction disables a label once its slot changes.
        /// </summary>
        void PerformanceFileTextView_Click(object sender, EventArgs e)
        {
            ShowFilePreview(_remark.PerformanceDocumentName, _remark.PerformanceCloudFilePath);
        }

        void AttitudeFileTextView_Click(object sender, EventArgs e)
        {
            ShowFilePreview(_remark.AttitudeDocumentName, _remark.AttitudeCloudFilePath);
        }

        void MaintenanceFileTextView_Click(object sender, EventArgs e)
        {
            ShowFilePreview(_remark.MaintenanceDocumentName, _remark.MaintenanceCloudFilePath);
        }

        void GeneralFileTextView_Click(object sender, EventArgs e)
        {
            ShowFilePreview(_remark.GeneralDocumentName, _remark.GeneralCloudFilePath);
        }

        /// <summary>
        /// Sets the slot, then opens the chooser with the slot's current cloud URL prefilled. That
        /// URL is empty when the stored remark has none.
        /// </summary>
        void PerformanceAttachmentImageView_Click(object sender, EventArgs e)
        {
            _comment = Comment.Performance;
            OpenFileChooser(_performanceCloudUrl);
        }

        void AttitudeAttachmentImageView_Click(object sender, EventArgs e)
        {
            _comment = Comment.Attitude;
            OpenFileChooser(_attitudeCloudUrl);
        }

        void MaintenanceAttachmentImageView_Click(object sender, EventArgs e)
        {
            _comment = Comment.Maintenance;
            OpenFileChooser(_maintenanceCloudUrl);
        }

        void GeneralAttachmentImageView_Click(object sender, EventArgs e)
        {
            _comment = Comment.General;
            OpenFileChooser(_generalCloudUrl);
        }

        /// <summary>
        /// Clears the whole text, not just the space, when the first character is a space: " abc"
        /// becomes empty, while "abc " is kept. Setting Text fires AfterTextChanged again, but the
        /// empty text passes the check, so the handler does not loop.
        /// </summary>
        void SpaceValidationAtStart(TextInputEditText textInputEditText)
        {
            if (textInputEditText.Text.ToString().StartsWith(" "))
            {
                textInputEditText.Text = string.Empty;
            }
        }

        /// <summary>
        /// A stored cloud path takes priority: it is opened as a URL and no preview dialog is
        /// shown. Otherwise the document name is handed to DocumentPreviewFragmentDialog.
        /// </summary>
        void ShowFilePreview(string documentName, string cloudFilePath)
        {
            if (!string.IsNullOrEmpty(cloudFilePath))
            {
                AttachmentUtility.OpenCloudUrl(Activity, cloudFilePath);
                return;
            }

            // Passing this as the listener lets the preview call OnDeleteAttachment, which reloads
            // the remark.
            DocumentPreviewFragmentDialog documentPreviewFragmentDialog = new DocumentPreviewFragmentDialog(
                true, documentName, _remark.AssessmentById,
                _empRelation, _departmentId, _teamType, _protectionLevel, this);
            // Shown through ChildFragmentManager so the preview is attached to this dialog rather
            // than to the activity.
            documentPreviewFragmentDialog.Show(ChildFragmentManager, "documentPreviewDialog");
        }

        /// <summary>
        /// Slot selector shared by the click handlers and the Set helpers; whichever code set it
        /// last decides which slot the next update writes. After a load it is left on General,
        /// because SetAttachmentData sets it for each slot in turn.
        /// </summary>
        private Comment _comment;

        /// <summary>
        /// Only asks for confirmation; the clear happens in ActionYesButtonClick, using the
        /// _comment value the caller set.
        /// </summary>
        void DeleteAttachment()
        {
            AndroidX.AppCompat.App.AlertDialog.Builder alertDialog = new AndroidX.AppCompat.App.AlertDialog.Builder(Activity, Resource.Style.AppCompatAlertDialogStyle);
            alertDialog.SetTitle("Are you sure you want to delete this Attachment?");
            alertDialog.SetPositiveButton("Yes", ActionYesButtonClick);
            alertDialog.SetNegativeButton("No", ActionNoButtonClick);
            // Shows the confirmation through RunOnUiThread.
            Activity.RunOnUiThread(() => alertDialog.Show());
        }

        /// <summary>
        /// The general comment is the only required field. Because SpaceValidationAtStart blanks
        /// any text that starts with a space, non-empty text always starts with another character,
        /// so its trimmed form is never empty.
        /// </summary>
        async void ActionFrameLayoutSubmitCommentClick(object sender, EventArgs e)
        {
            if (_generalEditText.Text.Length == 0)
            {
                ToastWrapper.ShowToast(Activity, "Please enter general comment.");
                return;
            }

            // The dialog is dismissed before the request is sent. The cast throws
            // InvalidCastException if the host activity is not a DashboardCommentsActivity.
            Dismiss();
            DashboardCommentsActivity dashboardCommentsActivity = (DashboardCommentsActivity)Activity;
            await dashboardCommentsActivity.EditComment(PrepareEditCommentRequest());
        }

        /// <summary>
        /// Takes the comment text from the trimmed text boxes and the attachment data from the slot
        /// fields, while ids and sent flags come from the loaded remark. An unchanged stored file
        /// is sent with its file name and empty contents, because SetAttachmentData stores the name
        /// but clears the contents.
        /// </summary>
        ModelEditCommentRequest PrepareEditCommentRequest()
        {
            // The update time is the device's local time, formatted month first on a 24-hour
            // clock.
            return new ModelEditCommentRequest
            {
                AssessmentId = _remark.AssessmentId,
                UpdatedBy = SharedPreference.GetInt(Activity, "userId"),
                IsTriggerSent = _remark.IsTriggerSent,
                CommentUpdDateTime = DateTime.Now.ToString("MM-dd-yyyy HH:mm:ss"),

                PerformanceRemarkId = _remark.PerformanceRemarkId,
                Performance = _performanceEditText.Text.Trim(),
                PerformanceDocumentName = _performanceFileName,
                PerformanceContents = _performanceByteString,
                PerformanceCloudFilePath = _performanceCloudUrl,
                IsPerformanceCommentSend = _remark.IsPerformanceCommentSend,

                AttitudeRemarkId = _remark.AttitudeRemarkId,
                Attitude = _attitudeEditText.Text.Trim(),
                AttitudeDocumentName = _attitudeFileName,
                AttitudeContents = _attitudeByteString,
                AttitudeCloudFilePath = _attitudeCloudUrl,
                IsAttitudeCommentSend = _remark.IsAttitudeCommentSend,

                MaintenanceRemarkId = _remark.MaintenanceRemarkId,
                Maintenance = _maintenanceEditText.Text.Trim(),
                MaintenanceDocumentName = _maintenanceFileName,
                MaintenanceContents = _maintenanceByteString,
                MaintenanceCloudFilePath = _maintenanceCloudUrl,
                IsMaintenanceCommentSend = _remark.IsMaintenanceCommentSend,

                GeneralRemarkId = _remark.GeneralRemarkId,
                General = _generalEditText.Text.Trim(),
                GeneralDocumentName = _generalFileName,
                GeneralContents = _generalByteString,
                GeneralCloudFilePath = _generalCloudUrl,
                IsGeneralRemarkSend = _remark.IsGeneralRemarkSend,
            };
        }

        /// <summary>
        /// Builds a chooser with two routes: local storage, or a typed cloud URL. The URL box is
        /// prefilled with the slot's URL, and the cursor is placed at its end.
        /// </summary>
        void OpenFileChooser(string cloudUrl)
        {
            Android.App.AlertDialog.Builder alertDialog =
                new Android.App.AlertDialog.Builder(Activity,
                    Resource.Style.AppCompatAlertDialogStyle);
            LayoutInflater layoutInflater = Activity.LayoutInflater;
            View view = layoutInflater.Inflate(Resource.Layout.layout_dialog_attachment_chooser, null);
            TextView localStorageTextView = view.FindViewById<TextView>(Resource.Id.textViewDialogAttachmentChooserLocalStorage);
            localStorageTextView.Click += ActionLocalStorageTextViewClick;

            // The field is replaced each time the chooser opens, so the submit handler always
            // reads the box of the latest chooser.
            _cloudUrlEditText = view.FindViewById<EditText>(Resource.Id.editTextDialogAttachmentChooserCloudUrl);
            _cloudUrlEditText.Text = cloudUrl;
            _cloudUrlEditText.SetSelection(_cloudUrlEditText.Text.Length);
            _cloudUrlEditText.AfterTextChanged += ActionCloudUrlEditTextAfterTextChanged;

            FrameLayout frameLayout = view.FindViewById<FrameLayout>(Resource.Id.frameLayoutDialogAttachmentChooserCloudUrlSubmit);
            frameLayout.Click += ActionSubmitCloudUrlFrameLayoutClick;

            alertDialog.SetView(view);
            // Kept in a field so the local-storage and submit handlers can dismiss this chooser.
            _attachmentChooserAlertDialog = alertDialog.Create();
            Activity.RunOnUiThread(() => _attachmentChooserAlertDialog.Show());
        }

        /// <summary>
        /// When the URL is non-empty, ValidationCloudUrl.Validate returns null to accept it.
        /// Otherwise it returns a message, which is shown as a toast while the chooser stays open.
        /// An accepted URL is stored with empty name and contents, so a slot holds a URL or a file
        /// but not both. An empty box closes the chooser and clears the slot, hiding its delete
        /// icon.
        /// </summary>
        void ActionSubmitCloudUrlFrameLayoutClick(object sender, EventArgs e)
        {
            string cloudUrl = _cloudUrlEditText.Text.Trim();

            if (!string.IsNullOrEmpty(cloudUrl))
            {
                string validateCloudUrl = ValidationCloudUrl.Validate(cloudUrl);

                if (validateCloudUrl is null)
                {
                    _attachmentChooserAlertDialog.Dismiss();
                    SetCloudUrl(cloudUrl);
                    UpdateAttachmentData(cloudUrl, string.Empty, string.Empty, ViewStates.Visible);
                }
                else
                {
                    ToastWrapper.ShowToast(Activity, validateCloudUrl);
                }

                return;
            }

            _attachmentChooserAlertDialog.Dismiss();
            UpdateAttachmentData(cloudUrl, string.Empty, string.Empty, ViewStates.Gone);
        }

        /// <summary>
        /// Applies the same leading-space rule to the URL box, blanking it when the first character
        /// is a space.
        /// </summary>
        void ActionCloudUrlEditTextAfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            if (_cloudUrlEditText.Text.ToString().StartsWith(" "))
            {
                _cloudUrlEditText.Text = string.Empty;
            }
        }

        /// <summary>
        /// Closes the chooser, then checks storage permission, which leads to the system file
        /// picker.
        /// </summary>
        void ActionLocalStorageTextViewClick(object sender, EventArgs e)
        {
            if (_attachmentChooserAlertDialog is not null)
            {
                _attachmentChooserAlertDialog.Dismiss();
                CheckStoragePermission();
            }
        }

        /// <summary>
        /// Declining leaves the slot's fields and views as they were.
        /// </summary>
        void ActionNoButtonClick(object sender, DialogClickEventArgs e)
        {
        }

        /// <summary>
        /// Clears the slot named by _comment: URL, name and contents become empty, the label is
        /// blanked and the delete icon is hidden. The saved remark is not touched; the slot goes
        /// out empty on the next submit.
        /// </summary>
        void ActionYesButtonClick(object sender, DialogClickEventArgs e)
        {
            UpdateAttachmentData(string.Empty, string.Empty, string.Empty, ViewStates.Gone);
        }

        /// <summary>
        /// Per-slot attachment state read by PrepareEditCommentRequest. The URLs start null until
        /// SetCommentData sets them, while names and contents start empty.
        /// </summary>
        private string _performanceCloudUrl;
        private string _attitudeCloudUrl;
        private string _maintenanceCloudUrl;
        private string _generalCloudUrl;
        private string _performanceFileName = string.Empty;
        private string _attitudeFileName = string.Empty;
        private string _maintenanceFileName = string.Empty;
        private string _generalFileName = string.Empty;
        private string _performanceByteString = string.Empty;
        private string _attitudeByteString = string.Empty;
        private string _maintenanceByteString = string.Empty;
        private string _generalByteString = string.Empty;
        private Android.App.AlertDialog _attachmentChooserAlertDialog;
        /// <summary>
        /// Cloud URL box of the chooser that is currently open.
        /// </summary>
        private EditText _cloudUrlEditText;

        /// <summary>
        /// Loads the remark and rebuilds attachment state for all four slots. When called with
        /// isFromDeleteAttachment true, it skips the text boxes so typed but unsent text survives
        /// the reload. Because the method is async void, errors are caught here, shown as a toast
        /// and written to the console.
        /// </summary>
        async void SetCommentData(bool isFromDeleteAttachment)
        {
            try
            {
                _remark = await App.Database.GetCommentAsync(_remarkId);

                if (!isFromDeleteAttachment)
                {
                    SetRemark(_performanceEditText, _remark.Performance);
                    SetRemark(_attitudeEditText, _remark.Attitude);
                    SetRemark(_maintenanceEditText, _remark.Maintenance);
                    SetRemark(_generalEditText, _remark.General);
                }

                // File name, contents and cloud URL are reset before the reload so a slot that now
                // has no attachment is sent as empty.
                _performanceFileName = string.Empty;
                _performanceByteString = string.Empty;
                _performanceCloudUrl = string.Empty;
                SetAttachmentData(_performanceFileTextView, _remark.PerformanceDocumentName, _remark.PerformanceCloudFilePath, Comment.Performance);
                _attitudeFileName = string.Empty;
                _attitudeByteString = string.Empty;
                _attitudeCloudUrl = string.Empty;
                SetAttachmentData(_attitudeFileTextView, _remark.AttitudeDocumentName, _remark.AttitudeCloudFilePath, Comment.Attitude);
                _maintenanceFileName = string.Empty;
                _maintenanceByteString = string.Empty;
                _maintenanceCloudUrl = string.Empty;
                SetAttachmentData(_maintenanceFileTextView, _remark.MaintenanceDocumentName, _remark.MaintenanceCloudFilePath, Comment.Maintenance);
                _generalFileName = string.Empty;
                _generalByteString = string.Empty;
                _generalCloudUrl = string.Empty;
                SetAttachmentData(_generalFileTextView, _remark.GeneralDocumentName, _remark.GeneralCloudFilePath, Comment.General);
            }
            catch (Exception ex)
            {
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@belratix.example");
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Fills a text box and moves the cursor to the end of the text.
        /// </summary>
        void SetRemark(TextInputEditText editText, string remark)
        {
            editText.Text = remark;
            editText.SetSelection(editText.Text.Length);
        }

        /// <summary>
        /// Shows one slot's saved attachment and sets _comment to that slot for the Set helpers. A
        /// document name wins over a cloud path. The last URI segment is decoded and kept as the
        /// slot's file name with empty contents, and the text after the first '$' is shown. For
        /// example, the segment "abc$report%20v2.pdf" is stored as "abc$report v2.pdf" and the
        /// label shows "report v2.pdf".
        /// </summary>
        void SetAttachmentData(TextView fileTextView, string documentName, string cloudFilePath, Comment comment)
        {
            fileTextView.Text = string.Empty;
            _comment = comment;

            if (!string.IsNullOrEmpty(documentName))
            {
                // System.Uri needs an absolute URI; a relative name throws UriFormatException,
                // which the catch in SetCommentData turns into a toast.
                System.Uri uri = new System.Uri(documentName);
                string fileName = WebUtility.UrlDecode(uri.Segments.LastOrDefault());
                SetFileName(fileName);

                // Clear base 64 string
                SetByteString(string.Empty);
                // A name without '$' gives index -1, and Substring then throws, which ends in the
                // same toast.
                int index = fileName.IndexOf('$');
                string guid = fileName.Substring(0, index);
                string info = fileName.Substring(index + 1);
                fileTextView.Text = WebUtility.UrlDecode(info);

                return;
            }

            // With no document name, a cloud path is shown as it is and stored as the slot's URL.
            if (!string.IsNullOrEmpty(cloudFilePath))
            {
                fileTextView.Text = cloudFilePath;
                SetCloudUrl(cloudFilePath);
            }
        }

        /// <summary>
        /// Writes the file name to the slot chosen by _comment; the four cases map Performance,
        /// Attitude, Maintenance and General to their fields.
        /// </summary>
        void SetFileName(string fileName)
        {
            switch (_comment)
            {
                case Comment.Performance:
                    _performanceFileName = fileName;
                    break;
                case Comment.Attitude:
                    _attitudeFileName = fileName;
                    break;
                case Comment.Maintenance:
                    _maintenanceFileName = fileName;
                    break;
                case Comment.General:
                    _generalFileName = fileName;
                    break;
            }
        }

        /// <summary>
        /// Same slot dispatch for the base 64 contents; empty means no file is sent for that slot.
        /// </summary>
        void SetByteString(string byteString)
        {
            switch (_comment)
            {
                case Comment.Performance:
                    _performanceByteString = byteString;
                    break;
                case Comment.Attitude:
                    _attitudeByteString = byteString;
                    break;
                case Comment.Maintenance:
                    _maintenanceByteString = byteString;
                    break;
                case Comment.General:
                    _generalByteString = byteString;
                    break;
            }
        }

        /// <summary>
        /// Same slot dispatch for the cloud URL.
        /// </summary>
        void SetCloudUrl(string cloudUrl)
        {
            switch (_comment)
            {
                case Comment.Performance:
                    _performanceCloudUrl = cloudUrl;
                    break;
                case Comment.Attitude:
                    _attitudeCloudUrl = cloudUrl;
                    break;
                case Comment.Maintenance:
                    _maintenanceCloudUrl = cloudUrl;
                    break;
                case Comment.General:
                    _generalCloudUrl = cloudUrl;
                    break;
            }
        }

        /// <summary>
        /// Single update path for a slot: contents, name and URL are written, then the label and
        /// delete icon are refreshed. Callers pass a URL with empty name and contents, a name and
        /// contents with an empty URL, or all empty values to clear.
        /// </summary>
        void UpdateAttachmentData(string cloudUrl, string documentName, string documentContents, ViewStates viewStates)
        {
            SetByteString(documentContents);
            SetFileName(documentName);
            SetCloudUrl(cloudUrl);
            SetSelectedAttachment(cloudUrl, documentName, viewStates);
        }

        /// <summary>
        /// Picks the label and delete icon that belong to the slot in _comment.
        /// </summary>
        void SetSelectedAttachment(string cloudUrl, string documentName, ViewStates viewStates)
        {
            switch (_comment)
            {
                case Comment.Performance:
                    HandleAttachmentAction(_performanceFileTextView, _performanceDeleteAttachmentImageView, cloudUrl, documentName, viewStates);
                    break;
                case Comment.Attitude:
                    HandleAttachmentAction(_attitudeFileTextView, _attitudeDeleteAttachmentImageView, cloudUrl, documentName, viewStates);
                    break;
                case Comment.Maintenance:
                    HandleAttachmentAction(_maintenanceFileTextView, _maintenanceDeleteAttachmentImageView, cloudUrl, documentName, viewStates);
                    break;
                case Comment.General:
                    HandleAttachmentAction(_generalFileTextView, _generalDeleteAttachmentImageView, cloudUrl, documentName, viewStates);
                    break;
            }
        }

        /// <summary>
        /// The label shows the document name, or the URL when the name is empty. Once disabled, the
        /// label no longer previews the saved remark attachment, and SetCommentData does not
        /// re-enable it.
        /// </summary>
        void HandleAttachmentAction(TextView fileTextView, ImageView deleteAttachmentImageView, string cloudUrl, string documentName, ViewStates viewStates)
        {
            fileTextView.Text = string.IsNullOrEmpty(documentName) ? cloudUrl : documentName;
            fileTextView.Enabled = false;
            deleteAttachmentImageView.Visibility = viewStates;
        }

        /// <summary>
        /// From API 23 on, storage access needs runtime grants. If either the read or the write
        /// grant is missing, both are requested and the picker opens from
        /// OnRequestPermissionsResult; otherwise the picker opens at once. Below API 23, the picker
        /// opens directly.
        /// </summary>
        public void CheckStoragePermission()
        {
            if ((int)Build.VERSION.SdkInt >= 23)
            {
                Permission readExternalStoragePermission = ContextCompat.CheckSelfPermission(Activity,
                    Android.Manifest.Permission.ReadExternalStorage);
                Permission writeExternalStoragePermission = ContextCompat.CheckSelfPermission(Activity,
                    Android.Manifest.Permission.WriteExternalStorage);

                if (readExternalStoragePermission != Permission.Granted ||
                    writeExternalStoragePermission != Permission.Granted)
                {
                    RequestPermissions(
                        new String[]
                        {
                            Android.Manifest.Permission.ReadExternalStorage,
                            Android.Manifest.Permission.WriteExternalStorage
                        }, (int)RequestCode.Storage);
                }
                else
                {
                    FindFiles();
                }
            }
            else
            {
                FindFiles();
            }
        }

        /// <summary>
        /// Opens the picker when two results arrive and at least one of them is granted; if both
        /// are denied, nothing happens. Other request codes go to the base class.
        /// </summary>
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions,
            [GeneratedEnum] Permission[] grantResults)
        {
            if (requestCode == (int)RequestCode.Storage)
            {
                if (grantResults.Length == 2 &&
                    (grantResults[0] == Permission.Granted || grantResults[1] == Permission.Granted))
                {
                    FindFiles();
                }
            }
            else
            {
                base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            }
        }

        /// <summary>
        /// Starts the document picker; its result returns in OnActivityResult under
        /// RequestCode.Attachment.
        /// </summary>
        public void FindFiles()
        {
            StartActivityForResult(AttachmentUtility.OpenDocumentIntent(), (int)RequestCode.Attachment);
        }

        /// <summary>
        /// A picked file must pass the format check and then the size check, and each failure shows
        /// its own toast. Intents with no data are ignored. Exceptions raised while reading the
        /// file are caught and shown as a toast.
        /// </summary>
        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            try
            {
                if (requestCode == (int)RequestCode.Attachment && data is not null)
                {
                    Android.Net.Uri uri = data.Data;

                    if (AttachmentUtility.IsValidFile(Activity, uri))
                    {
                        long fileSize = FileUtility.GetFileSize(Activity, uri);

                        if (AttachmentUtility.IsValidFileSize(fileSize))
                        {
                            // Writes to the slot in _comment the decoded file name and the whole
                            // file as base 64, with an empty URL, and shows the delete icon.
                            UpdateAttachmentData(string.Empty, WebUtility.UrlDecode(FileUtility.GetFileName(Activity, uri)), FileUtility.ConvertUriToBase64String(Activity, uri), ViewStates.Visible);
                        }
                        else
                        {
                            ToastWrapper.ShowToast(Activity, "File size should be less than 3 MB.");
                        }
                    }
                    else
                    {
                        ToastWrapper.ShowToast(Activity, "Invalid File Format.");
                    }
                }
            }
            catch (Exception ex)
            {
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@belratix.example");
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Called by the preview dialog after a delete. It reloads the remark without overwriting
        /// the text boxes, so typed text stays and the attachment fields are rebuilt from the
        /// database.
        /// </summary>
        public void OnDeleteAttachment()
        {
            SetCommentData(true);
        }
        #endregion
    }
}
