/*
 * Loads one offline spark by its local id and fills the category spinner; the spinner's selection
 * handler then rebuilds the classification spinner. The text and attachment are shown as stored.
 * The attachment lives in three fields: a cloud link, or a file name with its base64 contents.
 * UpdateAttachmentData is the only method that changes them, and each call empties the other kind.
 * Picking a file runs through OnActivityResult, and a typed link runs through
 * ActionSubmitCloudUrlClick. Submit dismisses the dialog and passes the ids, trimmed text and
 * attachment fields to the parent fragment's EditSpark, without checking the selections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Trigger.Droid
{
    /// <summary>
    /// Edit of a spark saved offline, found by its local id; the changes go back to the hosting
    /// OfflineSparkFragment (EditSpark). The form is the one of EditSparkDialogFragment, but the
    /// attachment is still the file's base64 text or a cloud link, so nothing is asked of the
    /// server.
    /// </summary>
    public class EditOfflineSparkDialogFragment : AndroidX.Fragment.App.DialogFragment
    {
        /// <summary>
        /// Matched against the Id column of the locally stored AddNewSparkRequestModel records.
        /// </summary>
        private readonly int _id;

        private View RootView;
        private Spinner CategorySpinner;
        private Spinner ClassificationSpinner;
        private EditText SparkEditText;
        private TextView FileNameTextView;
        private ImageView DeleteAttachmentImageView;
        private EditText CloudUrlEditText;
        private Android.App.AlertDialog _attachmentChooserAlertDialog;

        /// <summary>
        /// This is the filtered list for the current category. Its index plus one equals the
        /// position in the classification spinner, because of the placeholder at position 0.
        /// </summary>
        private List<SparkCategoryData> _categoryList;
        private List<SparkClassificationData> _classificationList;
        /// <summary>
        /// Loaded once in SetSparkData and filtered again on every category change.
        /// </summary>
        private List<SparkClassificationData> _allClassificationList;

        private int _categoryId;
        /// <summary>
        /// Zero means no classification is selected; that value is what gets submitted when the
        /// placeholder is showing.
        /// </summary>
        private int _classificationId;
        /// <summary>
        /// Empty strings mean no attachment. These three fields are exactly what ActionSubmitClick
        /// passes on.
        /// </summary>
        private string _cloudUrl = string.Empty;
        private string _fileName = string.Empty;
        private string _byteString = string.Empty;

        public EditOfflineSparkDialogFragment(int id)
        {
            _id = id;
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

            CategorySpinner = RootView.FindViewById<Spinner>(Resource.Id.spinner_EditSparkDialog_category);
            ClassificationSpinner = RootView.FindViewById<Spinner>(Resource.Id.spinner_EditSparkDialog_classification);
            SparkEditText = RootView.FindViewById<EditText>(Resource.Id.editText_EditSparkDialog_spark);
            FileNameTextView = RootView.FindViewById<TextView>(Resource.Id.textView_EditSparkDialog_attachment);
            DeleteAttachmentImageView = RootView.FindViewById<ImageView>(Resource.Id.imageView_EditSparkDialog_delete);
            // Removing the attachment clears the link, the file name and the base64 contents
            // together, and hides the icon.
            DeleteAttachmentImageView.Click += (s, e) => UpdateAttachmentData(string.Empty, string.Empty, string.Empty, ViewStates.Gone);
            RootView.FindViewById<ImageView>(Resource.Id.imageView_EditSparkDialog_attachment).Click += ActionAttachmentImageViewClick;
            RootView.FindViewById<FrameLayout>(Resource.Id.frameLayout_EditSparkDialog_submit_comment).Click += ActionSubmitClick;

            SetSparkData();
            return RootView;
        }

        public override void OnStart()
        {
            base.OnStart();
            // The layout is applied in OnStart, after the dialog window exists, to stretch it to
            // full width; the null check covers a fragment with no dialog.
            Dialog?.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
        }

        private async void SetSparkData()
        {
            try
            {
                // First throws when no stored spark has this id; the catch below turns that into a
                // toast and leaves the form empty.
                AddNewSparkRequestModel spark = (await App.Database.GetAllRecord<AddNewSparkRequestModel>()).First(x => x.Id == _id);
                _categoryId = spark.CategoryId;
                _classificationId = spark.ClassificationId;
                _categoryList = await App.Database.GetAllRecord<SparkCategoryData>();
                _allClassificationList = await App.Database.GetAllRecord<SparkClassificationData>();

                // The placeholder occupies position 0, so every handler subtracts one to reach the
                // list index.
                List<string> names = new List<string> { "Select Category" };
                names.AddRange(_categoryList.Select(c => c.Category));
                CustomSpinnerAdapter adapter = new CustomSpinnerAdapter(Activity, Resource.Layout.spinner_item, names);
                adapter.SetDropDownViewResource(Resource.Layout.spinner_item_with_background);
                CategorySpinner.Adapter = adapter;
                // As in EditSparkDialogFragment, the posted first selection builds the
                // classification list, which then restores the stored classification.
                CategorySpinner.SetSelection(_categoryList.FindIndex(x => x.CategoryId == _categoryId) + 1);
                CategorySpinner.ItemSelected += ActionCategorySpinnerItemSelected;
                ClassificationSpinner.ItemSelected += ActionClassificationSpinnerItemSelected;

                SparkEditText.Text = spark.Remarks;
                // The delete icon stays hidden only when there is neither a cloud path nor a
                // document name.
                UpdateAttachmentData(spark.CloudFilePath ?? string.Empty, spark.DocumentName ?? string.Empty, spark.DocumentContents ?? string.Empty,
                    string.IsNullOrEmpty(spark.CloudFilePath) && string.IsNullOrEmpty(spark.DocumentName) ? ViewStates.Gone : ViewStates.Visible);
            }
            catch (Exception exception)
            {
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                Console.WriteLine(exception.Message);
            }
        }

        private void ActionCategorySpinnerItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            // The placeholder is ignored, which keeps the previous category id and classification
            // list.
            if (e.Position <= 0)
            {
                return;
            }
            // The stored classification is kept only when the chosen category is the one already
            // held. For example, if the stored category is 3 with classification 7, choosing 3
            // restores 7, while choosing 4 passes 0 and lands on the placeholder.
            int classificationId = _categoryList[e.Position - 1].CategoryId == _categoryId ? _classificationId : 0;
            _categoryId = _categoryList[e.Position - 1].CategoryId;
            // Category 5 has its own classifications, every other one those of type 1.
            int categoryType = _categoryId == (int)CategoryType.RecognitionWall ? (int)CategoryType.RecognitionWall : (int)CategoryType.Other;
            // Classifications with CategoryId 0 appear under every category; the list is sorted by
            // Sequence.
            _classificationList = _allClassificationList.Where(s => s.CategoryId == 0 || s.CategoryId == categoryType).OrderBy(s => s.Sequence).ToList();

            List<string> names = new List<string> { "Select Classification" };
            names.AddRange(_classificationList.Select(c => c.Classification));
            CustomSpinnerAdapter adapter = new CustomSpinnerAdapter(Activity, Resource.Layout.spinner_item, names);
            adapter.SetDropDownViewResource(Resource.Layout.spinner_item_with_background);
            ClassificationSpinner.Adapter = adapter;
            // An id of 0, or one not in the filtered list, gives FindIndex -1 and so selects the
            // placeholder.
            ClassificationSpinner.SetSelection(_classificationList.FindIndex(x => x.ClassificationId == classificationId) + 1);
        }

        private void ActionClassificationSpinnerItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            _classificationId = e.Position > 0 ? _classificationList[e.Position - 1].ClassificationId : 0;
        }

        private void ActionAttachmentImageViewClick(object sender, EventArgs e)
        {
            Android.App.AlertDialog.Builder alertDialogBuilder = new Android.App.AlertDialog.Builder(Activity, Resource.Style.AlertDialogTheme);
            View dialogView = Activity.LayoutInflater.Inflate(Resource.Layout.dialog_attachment_chooser, null);
            dialogView.FindViewById<TextView>(Resource.Id.textView_AttachmentChooserDialog_chooseFromLocalStorage).Click += (s, args) =>
            {
                _attachmentChooserAlertDialog.Dismiss();
                // The picked file comes back through OnActivityResult under
                // RequestCode.Attachment.
                StartActivityForResult(AttachmentUtility.OpenDocumentIntent(), (int)RequestCode.Attachment);
            };
            CloudUrlEditText = dialogView.FindViewById<EditText>(Resource.Id.editText_AttachmentChooserDialog_cloudUrl);
            // The current link is prefilled so it can be edited; it is empty when a file is
            // attached.
            CloudUrlEditText.Text = _cloudUrl;
            dialogView.FindViewById<FrameLayout>(Resource.Id.frameLayout_AttachmentChooserDialog_done).Click += ActionSubmitCloudUrlClick;
            alertDialogBuilder.SetView(dialogView);
            // A new chooser is built on every click and kept in a field so both of its actions can
            // dismiss it.
            _attachmentChooserAlertDialog = alertDialogBuilder.Create();
            _attachmentChooserAlertDialog.Show();
        }

        private void ActionSubmitCloudUrlClick(object sender, EventArgs e)
        {
            string cloudUrl = CloudUrlEditText.Text.Trim();
            // Validate returns null for an acceptable link and otherwise the message to show.
            string validationResult = ValidationCloudUrl.Validate(cloudUrl);
            if (validationResult != null)
            {
                ToastWrapper.ShowToast(Activity, validationResult);
                return;
            }
            _attachmentChooserAlertDialog.Dismiss();
            // Accepting a link drops any file name and contents that were chosen before.
            UpdateAttachmentData(cloudUrl, string.Empty, string.Empty, ViewStates.Visible);
        }

        public override void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            // Other request codes, and a picker closed without a result (no data), are ignored.
            if (requestCode != (int)RequestCode.Attachment || data == null)
            {
                return;
            }
            // The file type is checked first, then the size. Only a file that passes both replaces
            // the attachment, and that clears any cloud link.
            if (!AttachmentUtility.IsValidFile(Activity, data.Data))
            {
                ToastWrapper.ShowToast(Activity, "Invalid File Format.");
            }
            else if (!AttachmentUtility.IsValidFileSize(FileUtility.GetFileSize(Activity, data.Data)))
            {
                ToastWrapper.ShowToast(Activity, "File size should be less than 3 MB.");
            }
            else
            {
                UpdateAttachmentData(string.Empty, WebUtility.UrlDecode(FileUtility.GetFileName(Activity, data.Data)), FileUtility.ConvertUriToBase64String(Activity, data.Data), ViewStates.Visible);
            }
        }

        /// <summary>
        /// A cloud link and a file are exclusive, as in the other spark forms.
        /// </summary>
        private void UpdateAttachmentData(string cloudUrl, string documentName, string documentContents, ViewStates viewStates)
        {
            _cloudUrl = cloudUrl;
            _fileName = documentName;
            _byteString = documentContents;
            // The file name is shown when there is one; otherwise the link is shown, which is
            // empty when there is no attachment.
            FileNameTextView.Text = string.IsNullOrEmpty(documentName) ? cloudUrl : documentName;
            DeleteAttachmentImageView.Visibility = viewStates;
        }

        private async void ActionSubmitClick(object sender, EventArgs e)
        {
            // The cast requires this dialog to be shown as a child of OfflineSparkFragment. The
            // reference is taken before Dismiss, and the edit is awaited after the dialog has
            // closed.
            OfflineSparkFragment offlineSparkFragment = (OfflineSparkFragment)ParentFragment;
            Dismiss();
            await offlineSparkFragment.EditSpark(_categoryId, _classificationId, SparkEditText.Text.Trim(), _cloudUrl, _fileName, _byteString);
        }
    }
}
