/*
 * Edits a stored spark record in a full-width dialog: it loads the record by id from the local
 * database and fills the category and classification spinners, the remarks and the attachment
 * name. The user can attach a cloud URL or a local file (read as base64), or delete the
 * attachment. UpdateAttachmentData is the single place that changes the three attachment fields,
 * which hold either a URL or a file but never both. On submit the dialog closes and passes the
 * chosen ids, trimmed remarks and attachment fields to the hosting SparkActivity. The
 * classification list must be loaded before the category spinner, because the category selection
 * handler filters that list to fill the classification spinner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.Content;
using AndroidX.Fragment.App;
using Xamarians.CropImage;

namespace Trigger.Droid
{
    public class EditSparkDialogFragment : AndroidX.Fragment.App.DialogFragment, DocumentPreviewFragmentDialog.IDeleteAttachmentListener
    {
        private View RootView;

        private TextView DialogTitleTextView;
        private Spinner CategorySpinner;
        private Spinner ClassificationSpinner;
        private TextView DateTextView;
        private EditText SparkEditText;
        private TextView FileNameTextView;
        private ImageView AttachmentImageView;
        private ImageView DeleteAttachmentImageView;
        private FrameLayout FrameLayoutSubmitComment;

        /// <summary>
        /// Ids and access values from the constructor; they are only handed on to the document
        /// preview dialog, apart from the spark id used to load the record.
        /// </summary>
        private readonly int _sparkId;
        private readonly int _empRelation;
        private readonly int _departmentId;
        private readonly int _teamType;
        private readonly int _protectionLevel;

        /// <summary>
        /// Current selections sent on submit; both start from the stored record and change when the
        /// user picks a non-placeholder item.
        /// </summary>
        private int _categoryId;
        private int _classificationId;

        private List<SparkCategoryData>? _categoryList;
        /// <summary>
        /// The classifications shown for the selected category, a filtered subset of
        /// _allClassificationList.
        /// </summary>
        private List<SparkClassificationData>? _classificationList;
        private List<SparkClassificationData>? _allClassificationList;

        private SparkData? _sparkData;

        /// <summary>
        /// Kept so the chooser's own click handlers can dismiss it.
        /// </summary>
        private Android.App.AlertDialog? _attachmentChooserAlertDialog;

        private EditText? CloudUrlEditText;

        /// <summary>
        /// The current attachment state sent on submit: a cloud URL, or a file name with its base64
        /// contents in _byteString.
        /// </summary>
        private string? _cloudUrl;

        private string _byteString = string.Empty;
        private string _fileName = string.Empty;

        /// <summary>
        /// True only for an instance built with the ids, so the stored classification is
        /// preselected once, the first time the classification spinner is filled.
        /// </summary>
        private bool _isFirstTime;

        public EditSparkDialogFragment()
        {
        }

        public EditSparkDialogFragment(int sparkId,
                                       int empRelation,
                                       int departmentId,
                                       int teamType,
                                       int protectionLevel)
        {
            _sparkId = sparkId;
            _empRelation = empRelation;
            _departmentId = departmentId;
            _teamType = teamType;
            _protectionLevel = protectionLevel;

            // The parameterless constructor leaves this false and every id at 0.
            _isFirstTime = true;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            Dialog dialog = base.OnCreateDialog(savedInstanceState);

            dialog.Window.RequestFeature(WindowFeatures.NoTitle);

            dialog.SetCanceledOnTouchOutside(true);

            return dialog;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            RootView = inflater.Inflate(Resource.Layout.fragment_edit_spark_dialog, container, false);

            UIReference();

            SetSparkData(false);

            return RootView;
        }

        public override void OnStart()
        {
            base.OnStart();
            // Set in OnStart because the dialog window has its layout by then; it fills the screen
            // width and wraps its content height.
            Dialog?.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
        }

        private void UIReference()
        {
            DialogTitleTextView = RootView.FindViewById<TextView>(Resource.Id.textView_EditSparkDialog_title);

            CategorySpinner = RootView.FindViewById<Spinner>(Resource.Id.spinner_EditSparkDialog_category);

            ClassificationSpinner = RootView.FindViewById<Spinner>(Resource.Id.spinner_EditSparkDialog_classification);

            DateTextView = RootView.FindViewById<TextView>(Resource.Id.textView_EditSparkDialog_date);

            SparkEditText = RootView.FindViewById<EditText>(Resource.Id.editText_EditSparkDialog_spark);
            // Each text field gets its own leading-space handler; see
            // ActionCommentEditTextAfterTextChanged.
            SparkEditText.AfterTextChanged += ActionCommentEditTextAfterTextChanged;

            FileNameTextView = RootView.FindViewById<TextView>(Resource.Id.textView_EditSparkDialog_attachment);
            FileNameTextView.Click += ActionFileNameTextViewClick;

            AttachmentImageView = RootView.FindViewById<ImageView>(Resource.Id.imageView_EditSparkDialog_attachment);
            AttachmentImageView.Click += ActionAttachmentImageViewClick;

            DeleteAttachmentImageView = RootView.FindViewById<ImageView>(Resource.Id.imageView_EditSparkDialog_delete);
            DeleteAttachmentImageView.Click += ActionDeleteAttachmentImageViewClick;

            FrameLayoutSubmitComment = RootView.FindViewById<FrameLayout>(Resource.Id.frameLayout_EditSparkDialog_submit_comment);
            FrameLayoutSubmitComment.Click += ActionFrameLayoutSubmitCommentClick;
        }

        /// <summary>
        /// Fires for the initial category set in SetCategorySpinnerData as well as for user picks,
        /// so it is also what first fills the classification spinner.
        /// </summary>
        private void ActionCategorySpinnerItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // Recolours the shown selection text black each time, including when the placeholder
            // is picked.
            TextView? view = (TextView)((ViewGroup)e.Parent).GetChildAt(0);
            view.SetTextColor(Colors.GetColor(Activity, Resource.Color.colorBlack));

            // Position 0 is the "Select Category" placeholder, so nothing changes for it and
            // spinner positions map to list index position - 1.
            if (e.Position <= 0)
            {
                return;
            }

            _categoryId = _categoryList[e.Position - 1].CategoryId;
            _classificationList = new List<SparkClassificationData>();
            // The recognition wall category gets its own classifications; every other category
            // shares the Other classifications.
            if (_categoryList[e.Position - 1].CategoryId == (int)CategoryType.RecognitionWall)
            {
                FilterClassificationList((int)CategoryType.RecognitionWall);

                SetClassificationSpinnerData();
            }
            else
            {
                FilterClassificationList((int)CategoryType.Other);

                SetClassificationSpinnerData();
            }
        }

        private void FilterClassificationList(int categoryType)
        {
            // Classifications with category 0 are kept for every category type; the result is
            // ordered by Sequence.
            _classificationList = _allClassificationList.Where(s => (s.CategoryId == 0 || s.CategoryId == categoryType)).OrderBy(s => s.Sequence).ToList();
        }

        private void SetClassificationSpinnerData()
        {
            // Nothing is shown until the full classification list has loaded with at least one
            // entry.
            if (_allClassificationList != null && _allClassificationList.Count > 0)
            {
                CustomSpinnerAdapter adapter = new CustomSpinnerAdapter(Activity, Resource.Layout.spinner_item, PrepareClassificationList());
                adapter.SetDropDownViewResource(Resource.Layout.spinner_item_with_background);
                ClassificationSpinner.Adapter = adapter;

                if (_isFirstTime)
                {
                    _isFirstTime = false;
                    // FindIndex returns -1 when the stored classification is not in the filtered
                    // list, so the +1 selects the placeholder at 0; a match at index 2 selects
                    // position 3.
                    ClassificationSpinner.SetSelection(_classificationList.FindIndex(x => x.ClassificationId == _classificationId) + 1);
                }
            }
        }

        /// <summary>
        /// Builds the spinner labels with a placeholder first, keeping positions one ahead of
        /// _classificationList indexes.
        /// </summary>
        private List<string> PrepareClassificationList()
        {
            List<string> names = new List<string>();
            names.Insert(0, "Select Classification");

            foreach (SparkClassificationData model in _classificationList)
            {
                names.Add(model.Classification);
            }

            return names;
        }

        private void ActionClassificationSpinnerItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            TextView? view = (TextView)((ViewGroup)e.Parent).GetChildAt(0);
            view.SetTextColor(Colors.GetColor(Activity, Resource.Color.colorBlack));

            // Picking the placeholder keeps the previous _classificationId.
            if (e.Position > 0)
            {
                _classificationId = _classificationList[e.Position - 1].ClassificationId;
            }
        }

        private void ActionCommentEditTextAfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            // A leading space clears the whole field. Setting the text raises this event again,
            // but the field is then empty, so it does not repeat.
            if (SparkEditText.Text.ToString().StartsWith(" "))
            {
                SparkEditText.Text = string.Empty;
            }
        }

        /// <summary>
        /// Opens the stored record's attachment: its cloud URL in a viewer, or else its document in
        /// a preview dialog. The name is disabled by UpdateAttachmentData once the attachment is
        /// replaced or removed, so a pick that is not saved yet is never opened here.
        /// </summary>
        private void ActionFileNameTextViewClick(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(_sparkData.CloudFilePath))
            {
                AttachmentUtility.OpenCloudUrl(Activity, _sparkData.CloudFilePath);
            }
            else
            {
                // This fragment is passed as the delete listener, so a deletion in the preview
                // calls OnDeleteAttachment.
                DocumentPreviewFragmentDialog documentPreviewFragmentDialog = new DocumentPreviewFragmentDialog(false,
                                                                                                                 _sparkData.DocumentName,
                                                                                                                 _sparkData.SparkBy,
                                                                                                                 _empRelation,
                                                                                                                 _departmentId,
                                                                                                                 _teamType,
                                                                                                                 _protectionLevel,
                                                                                                                 this);
                documentPreviewFragmentDialog.Show(ChildFragmentManager, "documentPreviewDialog");
            }
        }

        /// <summary>
        /// Builds a chooser offering a local file or a cloud URL. The URL field starts with the
        /// current _cloudUrl so it can be edited or cleared.
        /// </summary>
        private void ActionAttachmentImageViewClick(object sender, EventArgs e)
        {
            Android.App.AlertDialog.Builder alertDialogBuilder = new Android.App.AlertDialog.Builder(Activity, Resource.Style.AlertDialogTheme);
            LayoutInflater layoutInflater = Activity.LayoutInflater;
            View dialogView = layoutInflater.Inflate(Resource.Layout.dialog_attachment_chooser, null);
            TextView? localStorageTextView = dialogView.FindViewById<TextView>(Resource.Id.textView_AttachmentChooserDialog_chooseFromLocalStorage);
            localStorageTextView.Click += ActionLocalStorageTextViewClick;

            CloudUrlEditText = dialogView.FindViewById<EditText>(Resource.Id.editText_AttachmentChooserDialog_cloudUrl);
            CloudUrlEditText.Text = this._cloudUrl;
            CloudUrlEditText.SetSelection(CloudUrlEditText.Text.Length);
            CloudUrlEditText.AfterTextChanged += ActionCloudUrlEditTextAfterTextChanged;

            FrameLayout frameLayoutCloudUrl = dialogView.FindViewById<FrameLayout>(Resource.Id.frameLayout_AttachmentChooserDialog_done);
            frameLayoutCloudUrl.Click += ActionSubmitCloudUrlFrameLayoutClick;

            alertDialogBuilder.SetView(dialogView);

            _attachmentChooserAlertDialog = alertDialogBuilder.Create();

            Activity.RunOnUiThread(() => { _attachmentChooserAlertDialog.Show(); });
        }

        private void ActionSubmitCloudUrlFrameLayoutClick(object sender, EventArgs e)
        {
            string cloudUrl = CloudUrlEditText.Text.Trim();
            // A non-empty URL must pass validation; on failure the message is shown as a toast and
            // the chooser stays open.
            if (!string.IsNullOrEmpty(cloudUrl))
            {
                string validationResult = ValidationCloudUrl.Validate(cloudUrl);
                if (validationResult == null)
                {
                    _attachmentChooserAlertDialog.Dismiss();

                    _cloudUrl = cloudUrl;
                    // Setting a URL clears any picked file name and contents.
                    UpdateAttachmentData(cloudUrl, string.Empty, string.Empty, ViewStates.Visible);
                }
                else
                {
                    ToastWrapper.ShowToast(Activity, validationResult);
                    return;
                }
            }
            else
            {
                _attachmentChooserAlertDialog.Dismiss();
                // Submitting an empty URL clears the attachment and hides the delete icon.
                UpdateAttachmentData(cloudUrl, string.Empty, string.Empty, ViewStates.Gone);
            }
        }

        private void ActionCloudUrlEditTextAfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            if (CloudUrlEditText.Text.ToString().StartsWith(" "))
            {
                CloudUrlEditText.Text = string.Empty;
            }
        }

        private void ActionLocalStorageTextViewClick(object sender, EventArgs e)
        {
            // Only the first handler is dismissed here; the storage permission check may end in a
            // permission prompt or the file picker.
            if (_attachmentChooserAlertDialog != null)
            {
                _attachmentChooserAlertDialog.Dismiss();

                CheckStoragePermission();
            }
        }

        private void ActionDeleteAttachmentImageViewClick(object sender, EventArgs e)
        {
            // Asks for confirmation; only Yes changes anything.
            AndroidX.AppCompat.App.AlertDialog.Builder alertDialog = new AndroidX.AppCompat.App.AlertDialog.Builder(Activity, Resource.Style.AlertDialogTheme);
            alertDialog.SetTitle("Are you sure you want to delete this Attachment?");

            alertDialog.SetPositiveButton("Yes", ActionYesButtonClick);
            alertDialog.SetNegativeButton("No", ActionNoButtonClick);

            Activity.RunOnUiThread(() => { alertDialog.Show(); });
        }

        private void ActionNoButtonClick(object sender, DialogClickEventArgs e)
        {
        }

        private void ActionYesButtonClick(object sender, DialogClickEventArgs e)
        {
            // Clears URL, file name and contents and hides the delete icon, so nothing is sent as
            // an attachment on submit.
            UpdateAttachmentData(string.Empty, string.Empty, string.Empty, ViewStates.Gone);
        }

        /// <summary>
        /// The name shown is the document name when there is one, otherwise the URL; for a picked
        /// "report.pdf" the URL is cleared and "report.pdf" is shown.
        /// </summary>
        private void UpdateAttachmentData(string cloudUrl, string documentName, string documentContents, ViewStates viewStates)
        {
            _byteString = documentContents;
            _fileName = documentName;
            _cloudUrl = cloudUrl;

            FileNameTextView.Text = string.IsNullOrEmpty(documentName) ? cloudUrl : documentName;
            FileNameTextView.Enabled = false;
            DeleteAttachmentImageView.Visibility = viewStates;
        }

        private async void ActionFrameLayoutSubmitCommentClick(object sender, EventArgs e)
        {
            // The hosting activity must be a SparkActivity, or the cast throws. The values sent
            // are the ones held in fields at the moment of the click.
            Dismiss();

            SparkActivity sparkActivity = (SparkActivity)Activity;
            await sparkActivity.EditSpark(_categoryId, _classificationId, SparkEditText.Text.Trim(), _cloudUrl, _fileName, _byteString);
        }

        /// <summary>
        /// Loads the record and resets the form from it. When called after an attachment deletion
        /// the typed remarks are kept, while the spinners and attachment are reloaded. Any failure,
        /// including a record that can't be read, ends in a generic toast.
        /// </summary>
        private async void SetSparkData(bool isFromDeleteAttachment)
        {
            try
            {
                _sparkData = await App.Database.GetSparkAsync(_sparkId);

                // Loads classifications before the category spinner is set up, so the category
                // handler has a list to filter.
                await SetClassificationSpinnerData(_sparkData.ClassificationId);
                await SetCategorySpinnerData(_sparkData.CategoryId);

                // Shows the current local time, not a value from the record.
                DateTextView.Text = DateTime.Now.ToString("MM/dd/yyyy, hh:mm tt");

                if (!isFromDeleteAttachment)
                {
                    SparkEditText.Text = _sparkData.Remarks;

                    SparkEditText.SetSelection(SparkEditText.Text.Length);
                }

                // Attachment state is reset before being rebuilt from the stored document or URL
                // below.
                FileNameTextView.Text = string.Empty;
                _fileName = string.Empty;
                _cloudUrl = string.Empty;

                if (!string.IsNullOrEmpty(_sparkData.DocumentName))
                {
                    // The stored document name is a URL. Its last path segment is decoded and
                    // split at the first '$', and only the part after it is shown, while _fileName
                    // keeps the whole decoded segment. For a segment "abc%24my%20doc.pdf" the
                    // decoded text is "abc$my doc.pdf" and "my doc.pdf" is shown. A segment
                    // without '$' makes Substring throw and reaches the catch.
                    Uri uri = new Uri(_sparkData.DocumentName);

                    _fileName = WebUtility.UrlDecode(uri.Segments.LastOrDefault());
                    _byteString = string.Empty;
                    string timestamp = _fileName.Substring(0, _fileName.IndexOf('$'));
                    string name = _fileName.Substring(_fileName.IndexOf('$') + 1, _fileName.Length - (_fileName.IndexOf('$') + 1));

                    FileNameTextView.Text = WebUtility.UrlDecode(name);
                }
                else if (!string.IsNullOrEmpty(_sparkData.CloudFilePath))
                {
                    FileNameTextView.Text = _sparkData.CloudFilePath;
                    _cloudUrl = _sparkData.CloudFilePath;
                }
            }
            catch (Exception exception)
            {
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@belratix.com");
                Console.WriteLine(exception.Message);
            }
        }

        /// <summary>
        /// Fills the category spinner with a placeholder first, preselects the stored category and
        /// then attaches the selection handler.
        /// </summary>
        private async Task SetCategorySpinnerData(int categoryId)
        {
            _categoryList = await App.Database.GetAllRecord<SparkCategoryData>();

            List<string> names = new List<string>();
            names.Insert(0, "Select Category");

            foreach (SparkCategoryData model in _categoryList)
            {
                names.Add(model.Category);
            }

            CustomSpinnerAdapter adapter = new CustomSpinnerAdapter(Activity, Resource.Layout.spinner_item, names);
            adapter.SetDropDownViewResource(Resource.Layout.spinner_item_with_background);

            CategorySpinner.Adapter = adapter;

            // An unknown category id gives FindIndex -1, so the placeholder at position 0 is
            // selected.
            CategorySpinner.SetSelection(_categoryList.FindIndex(x => x.CategoryId == categoryId) + 1);

            CategorySpinner.ItemSelected += ActionCategorySpinnerItemSelected;
        }

        /// <summary>
        /// Only stores the id to preselect and loads every classification; the spinner itself is
        /// filled when the category selection is handled.
        /// </summary>
        private async Task SetClassificationSpinnerData(int classificationId)
        {
            _classificationId = classificationId;
            _allClassificationList = await App.Database.GetAllRecord<SparkClassificationData>();

            ClassificationSpinner.ItemSelected += ActionClassificationSpinnerItemSelected;
        }

        public void CheckStoragePermission()
        {
            // Runtime storage permissions apply from API 23; older versions open the picker
            // directly.
            if ((int)Build.VERSION.SdkInt >= 23)
            {
                Permission permissionRead = ContextCompat.CheckSelfPermission(Activity, Manifest.Permission.ReadExternalStorage);
                Permission permissionWrite = ContextCompat.CheckSelfPermission(Activity, Manifest.Permission.WriteExternalStorage);
                if (permissionRead != Permission.Granted || permissionWrite != Permission.Granted)
                {
                    // The answer comes back in OnRequestPermissionsResult under
                    // RequestCode.Storage.
                    RequestPermissions(new string[]
                    {
                        Manifest.Permission.ReadExternalStorage,
                        Manifest.Permission.WriteExternalStorage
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

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
            if (requestCode == (int)RequestCode.Storage)
            {
                // Opens the picker when both results are present and at least one was granted;
                // otherwise nothing further happens.
                if (grantResults.Length == 2 && (grantResults[0] == Permission.Granted || grantResults[1] == Permission.Granted))
                {
                    FindFiles();
                    return;
                }
            }
            else
            {
                base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            }
        }

        public void FindFiles()
        {
            // The chosen document comes back in OnActivityResult under RequestCode.Attachment.
            StartActivityForResult(AttachmentUtility.OpenDocumentIntent(), (int)RequestCode.Attachment);
        }

        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            try
            {
                // A cancelled picker gives null data and is ignored.
                if (requestCode == (int)RequestCode.Attachment && data != null)
                {
                    Android.Net.Uri? filePath = data.Data;
                    // The file type is checked first, then its size, and only a file passing both
                    // is read.
                    if (AttachmentUtility.IsValidFile(Activity, filePath))
                    {
                        long fileSize = FileUtility.GetFileSize(Activity, filePath);
                        if (AttachmentUtility.IsValidFileSize(fileSize))
                        {
                            // The whole file is read into a base64 string held until submit, and
                            // any cloud URL is cleared.
                            UpdateAttachmentData(string.Empty,
                                                 WebUtility.UrlDecode(FileUtility.GetFileName(Activity, filePath)),
                                                 FileUtility.ConvertUriToBase64String(Activity, filePath),
                                                 ViewStates.Visible);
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
            catch (Exception exception)
            {
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@belratix.com");
                Console.WriteLine(exception.Message);
            }
        }

        /// <summary>
        /// Called from the preview dialog after a deletion; reloads the stored record but keeps the
        /// typed remarks.
        /// </summary>
        public void OnDeleteAttachment()
        {
            SetSparkData(true);
        }
    }
}
