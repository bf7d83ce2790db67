/*
 * Drives one page of an assessment. A ViewFlipper switches between three pages: the answer list
 * for a question, a category comment page and a general comment page. Each page saves its text and
 * attachment to question rows through App.Database. OnCreateView reads the position and question
 * id, binds views in UIReference, wires handlers, and then SetAdapter loads the question and its
 * answers. Picking an answer, pressing Next or going back saves the current input before the
 * parent FragmentAssessment moves on. _selectedQuestionId and _remarkType are set by the page
 * opened last, and they decide which stored row and which attachment views later saves use.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using System;
using Android.Text;
using Android.Content;
using AndroidX.AppCompat.App;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.Button;
using System.Globalization;
using System.Threading.Tasks;
using System.Collections.Generic;
using AndroidX.AppCompat.Widget;
using Android.Views.InputMethods;
using Android.Views.Animations;
using Xamarin.Essentials;

namespace Trigger.Droid
{
    /// <summary>
    /// Shows one question or comment page and receives answer taps from AnswerAdapter through
    /// OnItemClick. The parent fragment must be a FragmentAssessment, because UIReference casts
    /// ParentFragment to that type.
    /// </summary>
    public class QuesAnsFragment : Fragment, AnswerAdapter.IAdapterItemClickListener
    {
        View _view;
        RecyclerView _answerRecyclerView;
        ImageView _showHideImageView;
        int _questionId;
        int _position;
        FrameLayout _backFrameLayout;
        TextView mTextViewQuestion;
        AnswerAdapter mAdapterAnswer;
        ViewFlipper QuesAnsViewFlipper;
        FrameLayout FrameLayoutSubmitComment;
        LinearLayout FrustrationRemarkLinearLayout;
        MaterialButton NextButton;
        /// <summary>
        /// These are the ViewFlipper child indexes: 0 is the answer list, 1 is the category comment
        /// page and 2 is the general comment page. The last two values also serve as _remarkType
        /// codes, next to the bare value 3 that NavigateToGeneralRemark uses.
        /// </summary>
        const int _quesAns = 0, _categoryComment = 1, _generalComment = 2;
        TextView RemarkTitleTextView;
        EditText CategoryRemarkEditText;
        ImageView AttachmentImageView;
        TextView FileNameTextView;
        ImageView DeleteAttachmentImageView;
        FragmentAssessment _fragmentAssessment;
        EditText FrustrationRemarkEditText;
        ImageView FrustrationAttachmentImageView;
        TextView FrustrationFileNameTextView;
        ImageView FrustrationDeleteAttachmentImageView;
        EditText GeneralCommentEditText;
        ImageView GeneralAttachmentImageView;
        TextView GeneralFileNameTextView;
        ImageView GeneralDeleteAttachmentImageView;
        /// <summary>
        /// Holds the id that saves and attachment changes target. On the category page the stored
        /// row is found by integer division, so 45 looks up row 2.
        /// </summary>
        int _selectedQuestionId;
        /// <summary>
        /// Selects which file-name and delete views UpdateAttachmentData refreshes. A value of 1
        /// selects the category views, 2 the frustration views of question 13, and anything else
        /// the general comment views. For category saves it also turns on the divide-by-20 lookup.
        /// </summary>
        int _remarkType;
        AlertDialog _attachmentChooserAlertDialog;
        EditText CloudUrlEditText;
        /// <summary>
        /// Holds the cloud link that is already stored, so the attachment dialog opens with it
        /// filled in. It is cleared whenever a local file is attached or the attachment is deleted.
        /// </summary>
        string _cloudUrl;
        SwitchCompat _shareCommentSwitch;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Runs before the view is inflated, so the night mode is set before any widget is
            // drawn.
            SetTheme();
        }

        /// <summary>
        /// UIReference must run before UIClickEvents and SetAdapter, because both use the view
        /// fields that it assigns.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = inflater.Inflate(Resource.Layout.viewpager_child, container, false);
            try
            {
                // If the arguments are missing or unreadable, _position and _questionId stay 0.
                // Position 0 then hides the back button in SetAdapter.
                if (Arguments is not null)
                {
                    _position = Arguments.GetInt("Position");
                    _questionId = Arguments.GetInt("QuestionId");
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }

            UIReference();
            UIClickEvents();
            // The returned Task is not awaited, so the view is returned before the question text
            // and answers have loaded from the database.
            SetAdapter(_questionId, _position);
            return _view;
        }

        void SetTheme()
        {
            // AppCompatDelegate.DefaultNightMode is static, so this choice applies to the whole
            // app and not only to this fragment.
            if (SharedPreference.GetBoolean(Activity, "DarkMode"))
            {
                AppCompatDelegate.DefaultNightMode = AppCompatDelegate.ModeNightYes;
            }
            else
            {
                AppCompatDelegate.DefaultNightMode = AppCompatDelegate.ModeNightNo;
            }
        }

        void UIReference()
        {
            _answerRecyclerView = _view.FindViewById<RecyclerView>(Resource.Id.answerRecyclerView);
            _showHideImageView = _view.FindViewById<ImageView>(Resource.Id.showHideImageView);
            _backFrameLayout = _view.FindViewById<FrameLayout>(Resource.Id.backFrameLayout);
            _backFrameLayout.Click += ActionBackFrameLayoutClick;
            mTextViewQuestion = _view.FindViewById<TextView>(Resource.Id.textView_question);
            QuesAnsViewFlipper = _view.FindViewById<ViewFlipper>(Resource.Id.QuesAnsViewFlipper);
            FrameLayoutSubmitComment = _view.FindViewById<FrameLayout>(Resource.Id.FrameLayoutSubmitComment);
            FrustrationRemarkLinearLayout = _view.FindViewById<LinearLayout>(Resource.Id.FrustrationRemarkLinearLayout);
            NextButton = _view.FindViewById<MaterialButton>(Resource.Id.NextButton);
            NextButton.Click += ActionNextButtonClick;
            RemarkTitleTextView = _view.FindViewById<TextView>(Resource.Id.RemarkTitleTextView);

            CategoryRemarkEditText = _view.FindViewById<EditText>(Resource.Id.CommentEditText);
            CategoryRemarkEditText.AfterTextChanged += ActionCategoryRemarkEditTextAfterTextChanged;
            CategoryRemarkEditText.SetOnTouchListener(new MyTouchListener());

            AttachmentImageView = _view.FindViewById<ImageView>(Resource.Id.AttachmentImageView);
            // Each of the three attachment icons shares one click handler; the tags 1, 2 and 3
            // mirror the _remarkType codes.
            AttachmentImageView.Tag = _categoryComment;
            AttachmentImageView.Click += ActionAttachmentImageViewClick;

            FileNameTextView = _view.FindViewById<TextView>(Resource.Id.FileNameTextView);
            DeleteAttachmentImageView = _view.FindViewById<ImageView>(Resource.Id.DeleteAttachmentImageView);
            DeleteAttachmentImageView.Click += ActionDeleteAttachmentImageViewClick;
            FrustrationRemarkEditText = _view.FindViewById<EditText>(Resource.Id.FrustrationRemarkEditText);
            FrustrationRemarkEditText.AfterTextChanged += ActionFrustrationRemarkEditTextAfterTextChanged;
            FrustrationRemarkEditText.SetOnTouchListener(new MyTouchListener());

            FrustrationAttachmentImageView = _view.FindViewById<ImageView>(Resource.Id.FrustrationAttachmentImageView);
            FrustrationAttachmentImageView.Tag = _generalComment;
            FrustrationAttachmentImageView.Click += ActionAttachmentImageViewClick;

            FrustrationFileNameTextView = _view.FindViewById<TextView>(Resource.Id.FrustrationFileNameTextView);
            FrustrationDeleteAttachmentImageView = _view.FindViewById<ImageView>(Resource.Id.FrustrationDeleteAttachmentImageView);
            FrustrationDeleteAttachmentImageView.Click += ActionDeleteAttachmentImageViewClick;

            GeneralCommentEditText = _view.FindViewById<EditText>(Resource.Id.GeneralCommentEditText);
            GeneralCommentEditText.AfterTextChanged += ActionGeneralCommentEditTextAfterTextChanged;
            GeneralCommentEditText.SetOnTouchListener(new MyTouchListener());

            GeneralAttachmentImageView = _view.FindViewById<ImageView>(Resource.Id.GeneralAttachmentImageView);
            GeneralAttachmentImageView.Tag = 3;
            GeneralAttachmentImageView.Click += ActionAttachmentImageViewClick;

            GeneralFileNameTextView = _view.FindViewById<TextView>(Resource.Id.GeneralFileNameTextView);
            GeneralDeleteAttachmentImageView = _view.FindViewById<ImageView>(Resource.Id.GeneralDeleteAttachmentImageView);
            GeneralDeleteAttachmentImageView.Click += ActionDeleteAttachmentImageViewClick;
            // The parent fragment is cached here for the back, comment and attachment handlers.
            // OnItemClick and NavigateToNextQuestion cast ParentFragment again instead of using
            // this field.
            _fragmentAssessment = (FragmentAssessment)ParentFragment;
            _shareCommentSwitch = _view.FindViewById<SwitchCompat>(Resource.Id.ShareCommentSwitch);
        }

        /// <summary>
        /// Saves the input of the current page before stepping back. The awaits finish before the
        /// slide animation and PreviousQuestion run.
        /// </summary>
        async void ActionBackFrameLayoutClick(object sender, EventArgs e)
        {
            KeyboardUtility.HideKeyBoard(Activity);
            // Category remarks are stored on the row at _selectedQuestionId / 20, together with
            // the share flag. This matches ActionNextButtonClick, so both ways off the page keep
            // the comment.
            if (QuesAnsViewFlipper.DisplayedChild == _categoryComment)
            {
                _remarkType = _categoryComment;
                var questionData = await App.Database.GetQuestionAsync(_selectedQuestionId / 20);
                questionData.Remarks = CategoryRemarkEditText.Text.Trim();
                questionData.IsCommentSend = _shareCommentSwitch.Checked;
                await App.Database.UpdateAsync(questionData);
            }
            else if (QuesAnsViewFlipper.DisplayedChild == _quesAns && _selectedQuestionId == 13)
            {
                _remarkType = _generalComment;
                var questionData = await App.Database.GetQuestionAsync(_selectedQuestionId);
                questionData.Remarks = FrustrationRemarkEditText.Text.Trim();
                await App.Database.UpdateAsync(questionData);
            }
            var slideAnimation = AnimationUtils.LoadAnimation(Activity, Resource.Animation.slide_right);
            _view.StartAnimation(slideAnimation);
            _fragmentAssessment.PreviousQuestion();
        }

        void ActionCategoryRemarkEditTextAfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            // A leading space clears the whole field, not just the space. Setting Text fires this
            // handler again, but the field is empty by then, so there is no loop.
            if (CategoryRemarkEditText.Text.ToString().StartsWith(" "))
            {
                CategoryRemarkEditText.Text = string.Empty;
            }
            // The share switch turns on only when a comment exists and the parent's SendTrigger()
            // returns true. Clearing the text disables the switch again.
            _shareCommentSwitch.Enabled = CategoryRemarkEditText.Text.Length > 0 && _fragmentAssessment.SendTrigger();
        }

        void ActionFrustrationRemarkEditTextAfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            if (FrustrationRemarkEditText.Text.ToString().StartsWith(" "))
            {
                FrustrationRemarkEditText.Text = string.Empty;
            }
        }

        void ActionGeneralCommentEditTextAfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            if (GeneralCommentEditText.Text.ToString().StartsWith(" "))
            {
                GeneralCommentEditText.Text = string.Empty;
            }
        }

        void UIClickEvents()
        {
            // Toggles the question 13 remark panel and swaps the arrow icon to match. The keyboard
            // is hidden only when the panel collapses, so it does not stay over a field that has
            // just been hidden.
            _showHideImageView.Click += (object sender, EventArgs e) =>
            {
                if (FrustrationRemarkLinearLayout.Visibility == ViewStates.Visible)
                {
                    KeyboardUtility.HideKeyBoard(Activity);
                    FrustrationRemarkLinearLayout.Visibility = ViewStates.Gone;
                    _showHideImageView.SetImageResource(Resource.Drawable.ic_down_arrow);
                }
                else
                {
                    FrustrationRemarkLinearLayout.Visibility = ViewStates.Visible;
                    _showHideImageView.SetImageResource(Resource.Drawable.ic_up_arrow);
                }
            };

            FrameLayoutSubmitComment.Click += async delegate
            {
                // The text watcher removes leading spaces, so an empty length here means nothing
                // was typed. The saved remark is trimmed.
                if (GeneralCommentEditText.Text.Length == 0)
                {
                    ToastWrapper.ShowToast(Activity, "Please enter general comment.");
                    return;
                }
                KeyboardUtility.HideKeyBoard(Activity);
                await UpdateRemark(_selectedQuestionId, GeneralCommentEditText.Text.Trim());
                // GoToPreview runs only after the remark has been written, so the preview reads
                // the saved text.
                _fragmentAssessment.GoToPreview();
            };
        }

        /// <summary>
        /// Resets the fragment to the answer page for the given question. The back button is hidden
        /// at position 0, the first page. Both ids are overwritten here, so any category or general
        /// page state from before is dropped.
        /// </summary>
        public async Task SetAdapter(int questionID, int position)
        {
            if (QuesAnsViewFlipper.DisplayedChild != _quesAns)
            {
                QuesAnsViewFlipper.DisplayedChild = _quesAns;
            }
            _selectedQuestionId = questionID;
            _questionId = questionID;
            _backFrameLayout.Visibility = position == 0 ? ViewStates.Gone : ViewStates.Visible;

            var question = await App.Database.GetQuestionAsync(questionID);
            mTextViewQuestion.Text = question.Questions;

            // Question 13 is the only question with the frustration remark panel. _remarkType is
            // set to 2 so that attachments picked here update the frustration views. The panel's
            // visibility is left as it was; other questions force it to Gone.
            if (questionID == 13)
            {
                _remarkType = _generalComment;
                _cloudUrl = question.CloudFilePath;
                _showHideImageView.Visibility = ViewStates.Visible;
                // The arrow is shown for question 13; the icon is reset to the collapsed state.
                _showHideImageView.SetImageResource(Resource.Drawable.ic_down_arrow);
            }
            else
            {
                FrustrationRemarkLinearLayout.Visibility = ViewStates.Gone;
                _showHideImageView.Visibility = ViewStates.Gone;
            }

            List<Answer> answers = await App.Database.GetAllAnswersAsync(questionID);
            // The adapter and layout manager are created only once. Later calls swap in the new
            // list and redraw it, so the RecyclerView keeps its setup.
            if (mAdapterAnswer is null)
            {
                mAdapterAnswer = new AnswerAdapter(answers, this);
                _answerRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
                _answerRecyclerView.SetItemAnimator(new DefaultItemAnimator());
                _answerRecyclerView.SetAdapter(mAdapterAnswer);
            }
            else
            {
                mAdapterAnswer.mAnswerList = answers;
                mAdapterAnswer.NotifyDataSetChanged();
            }
        }

        /// <summary>
        /// Clears IsSelected on every stored Answer of every question, writing back only the rows
        /// that were selected. It then reloads the current question's answers if the list has
        /// already been built.
        /// </summary>
        public async Task RefreshData()
        {
            List<Answer> allAnswers = await App.Database.GetAllRecord<Answer>();
            foreach (var answer in allAnswers)
            {
                if (answer.IsSelected)
                {
                    answer.IsSelected = false;
                    await App.Database.UpdateAnswerAsync(answer.Id, answer);
                }
            }
            if (mAdapterAnswer is not null)
            {
                // Uses _questionId, the question last shown by SetAdapter.
                List<Answer> answers = await App.Database.GetAllAnswersAsync(_questionId);
                mAdapterAnswer.mAnswerList = answers;
                mAdapterAnswer.NotifyDataSetChanged();
            }
        }

        /// <summary>
        /// Answers are accepted only once the parent's spinner position is above 0; otherwise a
        /// toast asks for a team member.
        /// </summary>
        public async void OnItemClick(int position)
        {
            if (((FragmentAssessment)ParentFragment).GetSpinnerPosition() > 0)
            {
                // Writes each answer of this question one after another so that exactly one stays
                // selected. If position is 2 in a list of four, row 2 is set true and rows 0, 1
                // and 3 are set false.
                for (int i = 0; i < mAdapterAnswer.mAnswerList.Count; i++)
                {
                    mAdapterAnswer.mAnswerList[i].IsSelected = position == i;
                    await App.Database.UpdateAnswerAsync(mAdapterAnswer.mAnswerList[i].Id, mAdapterAnswer.mAnswerList[i]);
                }
                KeyboardUtility.HideKeyBoard(Activity);
                // Question 13 also stores the frustration remark before leaving. UpdateRemark uses
                // the id as it is, with no division.
                if (_selectedQuestionId == 13)
                {
                    await UpdateRemark(_selectedQuestionId, FrustrationRemarkEditText.Text.Trim());
                }
                NavigateToNextQuestion();
            }
            else
            {
                ToastWrapper.ShowToast(Activity, "Please select team member.");
            }
        }

        void NavigateToNextQuestion()
        {
            KeyboardUtility.HideKeyBoard(Activity);
            var slideAnimation = AnimationUtils.LoadAnimation(Activity, Resource.Animation.slide_left);
            _view.StartAnimation(slideAnimation);
            ((FragmentAssessment)ParentFragment).NextQuestion();
        }

        /// <summary>
        /// Switches to the general comment page. _remarkType is set to 3 so that attachment changes
        /// land on the general views. _cloudUrl is cleared so the attachment dialog opens empty.
        /// The back button is hidden on this page.
        /// </summary>
        public void NavigateToGeneralRemark(int generalQuestionId)
        {
            _selectedQuestionId = generalQuestionId;
            _remarkType = 3;
            QuesAnsViewFlipper.DisplayedChild = _generalComment;
            _cloudUrl = string.Empty;
            var currentDateTime = _view.FindViewById<TextView>(Resource.Id.GeneralDateTimeTextView);
            // The en-US culture fixes the layout to month/day/year with a 12-hour clock and an
            // AM/PM marker, whatever the device locale.
            currentDateTime.Text = DateTime.Now.ToString("MM/dd/yyyy, hh:mm tt", new CultureInfo("en-US"));
            _backFrameLayout.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Each click builds a new dialog and subscribes its handlers to the new views. The dialog
        /// and CloudUrlEditText fields always refer to the latest one, which the submit and local
        /// storage handlers then use.
        /// </summary>
        void ActionAttachmentImageViewClick(object sender, EventArgs e)
        {
            AlertDialog.Builder attachmentChooserDialog = new AlertDialog.Builder(Activity, Resource.Style.AlertDialogBoxStyle);
            LayoutInflater inflater = Activity.LayoutInflater;
            View dialogView = inflater.Inflate(Resource.Layout.attachment_alert_dialog, null);
            TextView localStorageTextView = dialogView.FindViewById<TextView>(Resource.Id.localStorageTextView);
            localStorageTextView.Click += ActionLocalStorageTextViewClick;

            CloudUrlEditText = dialogView.FindViewById<EditText>(Resource.Id.CloudUrlEditText);
            CloudUrlEditText.Text = _cloudUrl;
            // Puts the cursor after the link that was filled in, so typing continues at its end.
            CloudUrlEditText.SetSelection(CloudUrlEditText.Text.Length);
            CloudUrlEditText.AfterTextChanged += ActionCloudUrlEditTextAfterTextChanged;

            FrameLayout SubmitCloudUrlFrameLayout = dialogView.FindViewById<FrameLayout>(Resource.Id.SubmitCloudUrlFrameLayout);
            SubmitCloudUrlFrameLayout.Click += ActionSubmitCloudUrlFrameLayoutClick;

            attachmentChooserDialog.SetView(dialogView);
            _attachmentChooserAlertDialog = attachmentChooserDialog.Create();
            Activity.RunOnUiThread(() =>
            {
                _attachmentChooserAlertDialog.Show();
            });
        }

        async void ActionSubmitCloudUrlFrameLayoutClick(object sender, EventArgs e)
        {
            // Validate returns null for an acceptable link and a message otherwise. The message is
            // shown as a toast and the dialog stays open.
            var cloudUrlValidationResult = ValidationCloudUrl.Validate(CloudUrlEditText.Text.Trim());
            if (cloudUrlValidationResult is null)
            {
                _attachmentChooserAlertDialog.Dismiss();
                _cloudUrl = CloudUrlEditText.Text.Trim();
                // A cloud link replaces any stored file: the document name and contents are
                // written as empty. The delete icon is shown.
                await UpdateAttachmentData(CloudUrlEditText.Text.Trim(), string.Empty, string.Empty, ViewStates.Visible);
            }
            else
            {
                ToastWrapper.ShowToast(Activity, cloudUrlValidationResult);
            }
        }

        void ActionCloudUrlEditTextAfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            if (CloudUrlEditText.Text.ToString().StartsWith(" "))
            {
                CloudUrlEditText.Text = string.Empty;
            }
        }

        /// <summary>
        /// Closing the chooser first, then asking the parent to check storage permission.
        /// </summary>
        void ActionLocalStorageTextViewClick(object sender, EventArgs e)
        {
            if (_attachmentChooserAlertDialog is not null)
            {
                _attachmentChooserAlertDialog.Dismiss();
                _fragmentAssessment.CheckStoragePermission();
            }
        }

        /// <summary>
        /// Opens the comment page for a category and restores what was saved on the row at
        /// questionId / 20. The file name falls back to the cloud link when no document name is
        /// stored.
        /// </summary>
        public async void NavigateToCategoryRemark(int questionId, string remarkTitle)
        {
            _selectedQuestionId = questionId;
            _remarkType = _categoryComment;
            QuesAnsViewFlipper.DisplayedChild = _categoryComment;
            RemarkTitleTextView.Text = remarkTitle + " Comment";
            _shareCommentSwitch.Text = "Share " + remarkTitle + " comments with Team Member when sharing evaluation summary.";
            var currentDateTime = _view.FindViewById<TextView>(Resource.Id.CategoryDateTimeTextView);
            currentDateTime.Text = DateTime.Now.ToString("MM/dd/yyyy, hh:mm tt", new CultureInfo("en-US"));
            // The switch starts disabled. Setting CategoryRemarkEditText.Text below fires its text
            // watcher, which enables the switch again when the saved remark is not empty and
            // SendTrigger allows it.
            _shareCommentSwitch.Enabled = false;
            var questionData = await App.Database.GetQuestionAsync(questionId / 20);
            _cloudUrl = questionData.CloudFilePath;
            FileNameTextView.Text = string.IsNullOrEmpty(questionData.DocumentName) ? questionData.CloudFilePath : questionData.DocumentName;
            CategoryRemarkEditText.Text = questionData.Remarks;
            CategoryRemarkEditText.SetSelection(CategoryRemarkEditText.Text.Length);
            // The delete icon is hidden only when neither a document nor a cloud link is stored.
            DeleteAttachmentImageView.Visibility = string.IsNullOrEmpty(questionData.DocumentName) && string.IsNullOrEmpty(questionData.CloudFilePath) ? ViewStates.Gone : ViewStates.Visible;
            _shareCommentSwitch.Checked = questionData.IsCommentSend;
        }

        /// <summary>
        /// Stores a locally picked file for the page given by questionId. The cloud link is cleared
        /// because the two kinds of attachment replace each other. The current _remarkType still
        /// decides whether the id is divided by 20.
        /// </summary>
        public async Task SetAttachmentData(int questionId, string fileName, string byteString)
        {
            _selectedQuestionId = questionId;
            _cloudUrl = string.Empty;
            await UpdateAttachmentData(string.Empty, fileName, byteString, ViewStates.Visible);
        }

        /// <summary>
        /// Asks for confirmation first; only Yes changes anything, through ActionYesButtonClick.
        /// </summary>
        void ActionDeleteAttachmentImageViewClick(object sender, EventArgs e)
        {
            AlertDialog.Builder alertDialog = new AlertDialog.Builder(Activity, Resource.Style.AlertDialogBoxStyle);
            alertDialog.SetTitle("Are you sure you want to delete this Attachment?");
            alertDialog.SetPositiveButton("Yes", ActionYesButtonClick);
            alertDialog.SetNegativeButton("No", ActionNoButtonClick);
            Activity.RunOnUiThread(() =>
            {
                alertDialog.Show();
            });
        }

        void ActionNoButtonClick(object sender, DialogClickEventArgs e)
        {

        }

        async void ActionYesButtonClick(object sender, DialogClickEventArgs e)
        {
            // Writes empty link, name and contents and hides the delete icon of the current page.
            _cloudUrl = string.Empty;
            await UpdateAttachmentData(string.Empty, string.Empty, string.Empty, ViewStates.Gone);
        }

        /// <summary>
        /// Writes the attachment fields to the stored row and refreshes the file-name and delete
        /// views of the page given by _remarkType. For category comments the row is
        /// _selectedQuestionId / 20; for the other pages it is the id itself. The label shows the
        /// document name, or the cloud link when no name is given.
        /// </summary>
        async Task UpdateAttachmentData(string cloudUrl, string documentName, string documentContents, ViewStates viewStates)
        {
            int questionId = _remarkType == _categoryComment ? _selectedQuestionId / 20 : _selectedQuestionId;
            var questionData = await App.Database.GetQuestionAsync(questionId);
            questionData.DocumentName = documentName;
            questionData.DocumentContents = documentContents;
            questionData.CloudFilePath = cloudUrl;

            if (_remarkType == _categoryComment)
            {
                FileNameTextView.Text = string.IsNullOrEmpty(documentName) ? cloudUrl : documentName;
                DeleteAttachmentImageView.Visibility = viewStates;
            }
            else if (_remarkType == _generalComment)
            {
                FrustrationFileNameTextView.Text = string.IsNullOrEmpty(documentName) ? cloudUrl : documentName;
                FrustrationDeleteAttachmentImageView.Visibility = viewStates;
            }
            else
            {
                GeneralFileNameTextView.Text = string.IsNullOrEmpty(documentName) ? cloudUrl : documentName;
                GeneralDeleteAttachmentImageView.Visibility = viewStates;
            }
            await App.Database.UpdateAsync(questionData);
        }

        /// <summary>
        /// Loads the row by the id as passed and replaces only its Remarks.
        /// </summary>
        async Task UpdateRemark(int questionId, string remark)
        {
            var questionData = await App.Database.GetQuestionAsync(questionId);
            questionData.Remarks = remark;
            await App.Database.UpdateAsync(questionData);
        }

        /// <summary>
        /// Used on the category comment page. It saves the remark and share flag to the row at
        /// _selectedQuestionId / 20 before moving forward, the same way the back handler does.
        /// </summary>
        async void ActionNextButtonClick(object sender, EventArgs e)
        {
            var questionData = await App.Database.GetQuestionAsync(_selectedQuestionId / 20);
            questionData.Remarks = CategoryRemarkEditText.Text.Trim();
            questionData.IsCommentSend = _shareCommentSwitch.Checked;
            await App.Database.UpdateAsync(questionData);
            NavigateToNextQuestion();
        }

        /// <summary>
        /// Lets the three multi-line comment fields scroll their own text inside a scrolling
        /// parent.
        /// </summary>
        class MyTouchListener : Java.Lang.Object, View.IOnTouchListener
        {
            public bool OnTouch(View v, MotionEvent e)
            {
                if (v.Id == Resource.Id.FrustrationRemarkEditText || v.Id == Resource.Id.GeneralCommentEditText || v.Id == Resource.Id.CommentEditText)
                {
                    // While the finger is down, the parent is asked not to take over the gesture.
                    // Android passes this request up through the parent chain.
                    v.Parent.RequestDisallowInterceptTouchEvent(true);

                    MotionEventActions action = e.Action & MotionEventActions.Mask;
                    if ((action) == MotionEventActions.Up)
                    {
                        // On Up the request is lifted so that the parent can scroll again on the
                        // next gesture.
                        v.Parent.RequestDisallowInterceptTouchEvent(false);
                    }

                }
                // Returning false lets the EditText still run its own touch handling for focus,
                // cursor and text scrolling.
                return false;
            }
        }
    }
}
