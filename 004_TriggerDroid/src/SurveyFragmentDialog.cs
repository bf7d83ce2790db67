/*
 * A full-screen dialog that lists a survey's questions in a RecyclerView, lets the user pick
 * single or multiple choices or type free text, then validates and collects the answers.
 * OnCreateView wires things up in a fixed order: view references (plus pre-filling from submitted
 * answers in view mode), button handlers, title and description, then the adapter. Adapter events
 * write directly into the shared _surveyWiseQuestions models, which the adapter renders and the
 * submit handler reads. Outside view mode the host activity must be a NotificationHandlerActivity,
 * which receives either the answer list or a cancel notice.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using Button = Google.Android.Material.Button.MaterialButton;
using DialogFragment = AndroidX.Fragment.App.DialogFragment;

namespace Trigger.Droid
{
    public class SurveyFragmentDialog : DialogFragment, SurveyAdapter.IAdapterExpandImageClickListener
    {
        private View _view;
        private RecyclerView _surveyRecyclerView;
        private Android.Widget.TextView _titleTextView;
        private Button _submitButton, _cancelButton;
        private readonly List<SurveyWiseQuestion> _surveyWiseQuestions;
        private readonly List<SubmittedSurveyAnswerDetail> _submittedSurveyAnswerDetails;
        private SurveyAdapter _surveyAdapter;
        private readonly string _surveyName;
        private readonly bool _isViewSurevy;
        private readonly string _description;
        private Android.Widget.LinearLayout _descriptionLinearLayout;
        private Android.Widget.TextView _descriptionTextView;
        private Android.Widget.TextView _descriptionMoreTextView;
        private Android.Widget.TextView _descriptionReadMoreTextView;
        /// <summary>
        /// _readMore keeps its default of 0 and _readLess is 1; these values are stored as the
        /// read-more label's Tag.
        /// </summary>
        private readonly int _readMore, _readLess = 1;

        public SurveyFragmentDialog (List<SurveyWiseQuestion> SurveyWiseQuestions, List<SubmittedSurveyAnswerDetail> SubmittedSurveyAnswerDetails, string surveyName, bool isViewSurvey, string description)
        {
            _surveyWiseQuestions = SurveyWiseQuestions;
            _submittedSurveyAnswerDetails = SubmittedSurveyAnswerDetails;
            _surveyName = surveyName;
            _isViewSurevy = isViewSurvey;
            _description = description;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = base.OnCreateDialog(savedInstanceState);
            // NoTitle must be requested before the dialog gets its content, which the fragment
            // attaches after this method returns.
            dialog.Window.RequestFeature(WindowFeatures.NoTitle);
            // An outside touch cancels the dialog, and that cancel arrives in OnCancel.
            dialog.SetCanceledOnTouchOutside(true);
            return dialog;
        }

        public override void OnStart()
        {
            base.OnStart();
            // Runs after base.OnStart so the dialog window exists; the window is then stretched to
            // fill the screen in both directions.
            Dialog.Window.SetLayout(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = inflater.Inflate(Resource.Layout.survey_bottom_sheet_design, container, false);
            // UIReference must run first because the later steps use the fields it fills. In view
            // mode it also pre-fills the answer models before SetAdapter hands them to the
            // adapter.
            UIReference();
            UIClickEvents();
            SetSurveyTitle();
            SetAdapter();
            return _view;
        }

        public void UIReference()
        {
            _surveyRecyclerView = _view.FindViewById<RecyclerView>(Resource.Id.SurveyRecyclerView);
            _titleTextView = _view.FindViewById<Android.Widget.TextView>(Resource.Id.TitleTextView);
            _submitButton = _view.FindViewById<Button>(Resource.Id.SubmitButton);
            _cancelButton = _view.FindViewById<Button>(Resource.Id.CancelButton);
            _descriptionLinearLayout = _view.FindViewById<Android.Widget.LinearLayout>(Resource.Id.DescriptionLinearLayout);
            _descriptionTextView = _view.FindViewById<Android.Widget.TextView>(Resource.Id.DescriptionTextView);
            _descriptionMoreTextView = _view.FindViewById<Android.Widget.TextView>(Resource.Id.DescriptionMoreTextView);
            _descriptionReadMoreTextView = _view.FindViewById<Android.Widget.TextView>(Resource.Id.DescriptionReadMoreTextView);
            _descriptionReadMoreTextView.Tag = _readMore;
            _descriptionReadMoreTextView.Click += DescriptionReadMoreTextView_Click;
            if (_isViewSurevy)
            {
                // View mode only shows past answers, so the submit button is hidden and the models
                // are marked from the submitted details.
                _submitButton.Visibility = ViewStates.Gone;
                SetAnswerDetail();
            }

        }
        private void DescriptionReadMoreTextView_Click(object sender, EventArgs e)
        {
            // The toggle is decided by the label text, not the Tag; the Tag is only kept in step
            // for SetSurveyTitle to read.
            string text = _descriptionReadMoreTextView.Text;

            //show 
            if (text.Equals("Read more"))
            {
                // The expanded state hides the first text view and shows the second; both text
                // views hold the full description.
                _descriptionTextView.Visibility = ViewStates.Gone;
                _descriptionMoreTextView.Visibility = ViewStates.Visible;
                _descriptionReadMoreTextView.Text = "Read less";
                _descriptionReadMoreTextView.Tag = _readLess;
            }
            else
            {
                _descriptionTextView.Visibility = ViewStates.Visible;
                _descriptionMoreTextView.Visibility = ViewStates.Gone;
                _descriptionReadMoreTextView.Text = "Read more";
                _descriptionReadMoreTextView.Tag = _readMore;
            }
        }

        private void SetSurveyTitle()
        {
            _titleTextView.Text = _surveyName;
            // A null or empty description hides the whole description block.
            if (!string.IsNullOrEmpty(_description))
            {
                _descriptionLinearLayout.Visibility = ViewStates.Visible;
                _descriptionTextView.Text = _description;
                _descriptionTextView.Visibility = ViewStates.Visible;
                // The toggle appears only for descriptions longer than 150 characters; at 150 or
                // fewer, both the toggle and the second text view stay hidden.
                if (_description.Length > 150)
                {
                    _descriptionReadMoreTextView.Visibility = ViewStates.Visible;
                    _descriptionMoreTextView.Text = _description;

                    // On the OnCreateView path, UIReference has just set the Tag to _readMore, so
                    // the description starts collapsed.
                    if ((int)_descriptionReadMoreTextView.Tag == _readMore)
                    {
                        _descriptionReadMoreTextView.Text = "Read more";
                        _descriptionMoreTextView.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        _descriptionReadMoreTextView.Text = "Read less";
                        _descriptionMoreTextView.Visibility = ViewStates.Visible;
                        _descriptionTextView.Visibility = ViewStates.Gone;
                    }

                }
                else
                {
                    _descriptionReadMoreTextView.Visibility = ViewStates.Gone;
                    _descriptionMoreTextView.Visibility = ViewStates.Gone;
                }
            }
            else
            {
                _descriptionLinearLayout.Visibility = ViewStates.Gone;
            }


        }

        private void SetAnswerDetail()
        {
            foreach (var item in _surveyWiseQuestions)
            {
                SetAnswer(item);
            }
        }
        /// <summary>
        /// Applies every submitted answer to one question's answer models. AnswerId 0 marks a
        /// free-text answer, whose text is copied into Remark on the models with the same
        /// QuestionId. Any other id marks the model with that AnswerId as selected.
        /// </summary>
        private void SetAnswer(SurveyWiseQuestion questions)
        {
            foreach (SubmittedSurveyAnswerDetail ans in _submittedSurveyAnswerDetails)
            {
                if (ans.AnswerId == 0)
                {
                    var oldItem = questions.SurveyWiseQuestionAnswers.Where(s => s.QuestionId == ans.QuestionId).Select(s =>
                    {
                        s.Remark = ans.Answer;
                        return s;
                    });
                    // Select is lazy, so ToList is what actually runs the lambdas; without it no
                    // model would change.
                    oldItem.ToList();
                }
                else
                {
                    var oldItem = questions.SurveyWiseQuestionAnswers.Where(s => s.AnswerId == ans.AnswerId).Select(s =>
                    {
                        s.IsSelected = true;
                        return s;
                    });
                    oldItem.ToList();

                }
            }
        }
        private void UIClickEvents()
        {
            _submitButton.Click += SubmitButton_Click;
            _cancelButton.Click += CancelButton_Click;
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            // Dismiss does not pass through OnCancel, so the activity is notified here directly.
            Dismiss();
            if (!_isViewSurevy)
            {
                // The cast requires the host to be a NotificationHandlerActivity whenever the
                // dialog is not in view mode.
                NotificationHandlerActivity notificationHandlerActivity = (NotificationHandlerActivity)Activity;
                notificationHandlerActivity.SurveyCancelClick();
            }
        }

        private void SubmitButton_Click(object sender, EventArgs e)
        {
            KeyboardUtility.HideKeyBoard(Activity);

            // When any question is mandatory, each mandatory question needs a selected option or a
            // non-empty remark, and optional questions are not checked.
            var AnyMandatoriQuestionAvailable = _surveyWiseQuestions.Any(@do => @do.IsMandatory == true);

            if (AnyMandatoriQuestionAvailable)
            {

                List<SurveyWiseQuestion> SurveyWiseQuestionsMandatory = _surveyWiseQuestions.Where(dx => dx.IsMandatory == true).ToList();

                foreach (var SurveyWiseQuestionMandatory in SurveyWiseQuestionsMandatory)
                {
                    var IsMandatoryQuestionAnswerAdded = SurveyWiseQuestionMandatory.SurveyWiseQuestionAnswers.Any(x => x.IsSelected == true || (x.Remark != null && x.Remark.Length > 0));

                    if (!IsMandatoryQuestionAnswerAdded)
                    {
                        ToastWrapper.ShowToast(Activity, "Please select one answer from mandatory questions.");
                        return;
                    }

                }

            }
            else
            {
                // With no mandatory questions, one answered option anywhere in the survey is
                // enough.
                var IsAnyAnserSelected = _surveyWiseQuestions.Any(dy => dy.SurveyWiseQuestionAnswers.Any(x => (x.IsSelected == true || (x.Remark != null && x.Remark.Length > 0))));

                if (!IsAnyAnserSelected)
                {
                    ToastWrapper.ShowToast(Activity, "Please select atleast one answer to submit survey.");
                    return;
                }

            }


            var surveyQuestionAnswers = new List<SurveyQuestionAnswer>();
            foreach (var item in _surveyWiseQuestions)
            {

                foreach (var ans in item.SurveyWiseQuestionAnswers)
                {
                    // Only answered options are sent, so a question with two ticked options yields
                    // two entries.
                    if (ans.IsSelected == true || (ans.Remark != null && ans.Remark.Length > 0))
                    {
                        var ansValue = ans.AnswerId;
                        // A non-empty remark forces AnswerId to 0, the free-text marker that
                        // SetAnswer reads, even if the option was also selected.
                        if (ans.Remark != null && ans.Remark.Length > 0)
                        {
                            ansValue = 0;
                        }

                        // CreatedBy is the userId integer read from shared preferences.
                        var surveyQuestionAnswer = new SurveyQuestionAnswer
                        {
                            AnswerId = ansValue,
                            Remarks = ans.Remark,
                            CreatedBy = SharedPreference.GetInt(Activity, "userId"),
                            QuestionId = ans.QuestionId
                        };

                        surveyQuestionAnswers.Add(surveyQuestionAnswer);
                    }
                }
            }
            // The dialog closes first; then, outside view mode, the list goes to the host
            // activity's SubmitSurvey.
            Dismiss();
            if (!_isViewSurevy)
            {
                NotificationHandlerActivity notificationHandlerActivity = (NotificationHandlerActivity)Activity;
                notificationHandlerActivity.SubmitSurvey(surveyQuestionAnswers);
            }
        }

        private void SetAdapter()
        {
            // The first question starts expanded, which requires at least one question because
            // index 0 is read directly.
            _surveyWiseQuestions[0].IsExpand = true;
            _surveyAdapter = new SurveyAdapter(_surveyWiseQuestions, this);
            _surveyAdapter.SingleChoiceClick += AdapterSurvey_SingleChoiceClick;
            _surveyAdapter.MultiChoiceClick += AdapterSurvey_MultiChoiceClick;
            _surveyAdapter.FreeFormTextChange += AdapterSurvey_FreeFormTextChange;
            _surveyRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            _surveyRecyclerView.SetItemAnimator(new DefaultItemAnimator());
            _surveyRecyclerView.SetAdapter(_surveyAdapter);
        }

        private void AdapterSurvey_FreeFormTextChange(object sender, SurveyAdapter.AdapterSurveyFreeFormEventArgs e)
        {
            // A free-text question keeps its text in its first answer model, and no adapter
            // refresh is requested here.
            _surveyWiseQuestions[e.Position].SurveyWiseQuestionAnswers[0].Remark = e.Remarks;
        }

        private void AdapterSurvey_MultiChoiceClick(object sender, SurveyAdapter.AdapterSurveyMultiChoiceEventArgs e)
        {
            // Multi-choice only sets the tapped option to the checkbox state and leaves the other
            // options untouched.
            _surveyWiseQuestions[e.QuestionPosition].SurveyWiseQuestionAnswers[e.AnswerPosition].IsSelected = e.IsCheck;
            _surveyAdapter.NotifyDataSetChanged();
        }

        private void AdapterSurvey_SingleChoiceClick(object sender, SurveyAdapter.AdapterSurveySingleChoiceEventArgs e)
        {
            // Single choice acts like radio buttons that can be cleared. With B selected, tapping
            // B leaves nothing selected, while tapping C clears B and then selects C.
            if (_surveyWiseQuestions[e.QuestionPosition].SurveyWiseQuestionAnswers[e.AnswerPosition].IsSelected)
            {
                _surveyWiseQuestions[e.QuestionPosition].SurveyWiseQuestionAnswers[e.AnswerPosition].IsSelected = false;
            }
            else
            {
                // ToList forces the lazy Select so that every option is actually cleared.
                _surveyWiseQuestions[e.QuestionPosition].SurveyWiseQuestionAnswers.Select(c => { c.IsSelected = false; return c; }).ToList();
                _surveyWiseQuestions[e.QuestionPosition].SurveyWiseQuestionAnswers[e.AnswerPosition].IsSelected = true;
            }
            _surveyAdapter.NotifyDataSetChanged();
        }

        public void OnExpandImageClick(int position)
        {
            KeyboardUtility.HideKeyBoard(Activity);
            // Accordion behaviour keeps at most one question expanded: tapping the open one
            // collapses it, and tapping another closes all questions and opens that one.
            if (_surveyWiseQuestions[position].IsExpand)
            {
                _surveyWiseQuestions[position].IsExpand = false;
            }
            else
            {
                _surveyWiseQuestions.Select(c => { c.IsExpand = false; return c; }).ToList();
                _surveyWiseQuestions[position].IsExpand = true;
            }

            _surveyAdapter.NotifyDataSetChanged();
        }

        public override void OnCancel(IDialogInterface dialog)
        {
            base.OnCancel(dialog);

            // Back presses and outside touches arrive here. The Cancel button is handled
            // separately because it dismisses rather than cancels.
            if (!_isViewSurevy)
            {
                NotificationHandlerActivity notificationHandlerActivity = (NotificationHandlerActivity)Activity;
                notificationHandlerActivity.SurveyCancelClick();
            }
        }
    }
}
