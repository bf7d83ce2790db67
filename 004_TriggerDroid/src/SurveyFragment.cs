/*
 * Shows one survey as an expandable list of questions and collects the answers into a submission.
 * OnCreateView inflates the layout, binds views, wires the buttons, fills the title and
 * description, and then builds the SurveyAdapter. The adapter reports single-choice, multi-choice
 * and free-text changes through events. The fragment writes each change back into the shared
 * _surveyWiseQuestions list before asking the adapter to redraw. On submit, that same list is
 * validated and flattened into SurveyQuestionAnswer items, which go to the host:
 * DashboardCommentsActivity when opened from a comment, otherwise the parent FragmentAssessment.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.Button;
using System;
using System.Collections.Generic;
using System.Linq;
using static Trigger.Droid.SurveyAdapter;

namespace Trigger.Droid
{
    public class SurveyFragment : Fragment, IAdapterExpandImageClickListener
    {
        View _view;
        RecyclerView SurveyRecyclerView;
        MaterialButton SubmitButton, CancelButton;
        List<SurveyWiseQuestion> _surveyWiseQuestions;
        SurveyAdapter AdapterSurvey;
        readonly string _surveyName;
        readonly bool _isFromComment;
        readonly string _description;
        TextView _titleTextView;
        LinearLayout _descriptionLinearLayout;
        TextView _descriptionTextView;
        TextView _descriptionMoreTextView;
        TextView _descriptionReadMoreTextView;
        /// <summary>
        /// Tag values for the read-more toggle: _readMore is left at the int default 0, and
        /// _readLess is 1.
        /// </summary>
        readonly int _readMore;
        readonly int _readLess = 1;
        readonly bool _isSurveyMandatory;
        /// <summary>
        /// Stores the questions list by reference, so answer changes made later through adapter
        /// events land in the caller's list objects.
        /// </summary>
        public SurveyFragment(List<SurveyWiseQuestion> SurveyWiseQuestions, string surveyName,string description, bool isSurveyMandatory, bool isFromComment = false)
        {
            _surveyWiseQuestions = SurveyWiseQuestions;
            _surveyName = surveyName;
            _isFromComment = isFromComment;

            _description = description;
            _isSurveyMandatory = isSurveyMandatory;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = inflater.Inflate(Resource.Layout.fragment_survey_single, container, false);

            // UIReference must run before SetSurveyTitle, which reads the read-more Tag that
            // UIReference sets, and before SetAdapter, which needs the RecyclerView.
            UIReference();
            UIClickEvents();
            SetSurveyTitle();
            SetAdapter();

            return _view;
        }

        void UIClickEvents()
        {
            SubmitButton.Click += SubmitButton_Click;
            CancelButton.Click += CancelButton_Click;
        }

        /// <summary>
        /// Leaves the survey by calling the host's GoToScoreScreen; the host type depends on
        /// _isFromComment. UIReference disables this button for mandatory surveys.
        /// </summary>
        void CancelButton_Click(object sender, EventArgs e)
        {
            if (_isFromComment)
            {
                ((DashboardCommentsActivity)Activity).GoToScoreScreen();
                return;
            }

            ((FragmentAssessment)ParentFragment).GoToScoreScreen();
        }

        /// <summary>
        /// Descriptions over 150 characters get the read-more toggle; both text views receive the
        /// full text and only their visibility changes. Because UIReference sets the Tag to
        /// _readMore just before this runs, creation always starts in the collapsed "Read more"
        /// state.
        /// </summary>
        void SetSurveyTitle()
        {
            _titleTextView.Text = _surveyName;
            if (!string.IsNullOrEmpty(_description))
            {
                _descriptionLinearLayout.Visibility = ViewStates.Visible;

                _descriptionTextView.Text = _description;

                _descriptionTextView.Visibility = ViewStates.Visible;
                if (_description.Length > 150)
                {
                    _descriptionReadMoreTextView.Visibility = ViewStates.Visible;
                    _descriptionMoreTextView.Text = _description;
                    if ((int)_descriptionReadMoreTextView.Tag == _readMore)
                    {
                        _descriptionReadMoreTextView.Text = "Read more";
                        _descriptionMoreTextView.Visibility = ViewStates.Gone;
                    } else {
                        _descriptionReadMoreTextView.Text = "Read less";
                        _descriptionMoreTextView.Visibility = ViewStates.Visible;
                        _descriptionTextView.Visibility = ViewStates.Gone;
                    }
                } else {
                    _descriptionReadMoreTextView.Visibility = ViewStates.Gone;
                    _descriptionMoreTextView.Visibility = ViewStates.Gone;
                }
            } else {
                // A null or empty description hides the whole description block.
                _descriptionLinearLayout.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Toggles by the current label text rather than by the Tag, and keeps the Tag in step with
        /// the label.
        /// </summary>
        void DescriptionReadMoreTextView_Click(object sender, EventArgs e)
        {
            var text = _descriptionReadMoreTextView.Text;
            if (text.Equals("Read more"))
            {
                _descriptionTextView.Visibility = ViewStates.Gone;
                _descriptionMoreTextView.Visibility = ViewStates.Visible;
                _descriptionReadMoreTextView.Text = "Read less";
                _descriptionReadMoreTextView.Tag = _readLess;
            } else {
                _descriptionTextView.Visibility = ViewStates.Visible;
                _descriptionMoreTextView.Visibility = ViewStates.Gone;
                _descriptionReadMoreTextView.Text = "Read more";
                _descriptionReadMoreTextView.Tag = _readMore;
            }
        }

        /// <summary>
        /// Validates before building anything. If any question is mandatory, each mandatory
        /// question needs a selected answer or a non-empty remark, and optional questions may stay
        /// blank. With no mandatory questions, at least one answer anywhere is required. The first
        /// failing check shows a toast and returns.
        /// </summary>
        void SubmitButton_Click(object sender, EventArgs e)
        {
            KeyboardUtility.HideKeyBoard(Activity);
            bool IsAnyMandatoryQuestion = _surveyWiseQuestions.Any(by => by.IsMandatory);
            if (IsAnyMandatoryQuestion)
            {
                List<SurveyWiseQuestion> mandatorySurveyWiseQuestionn = _surveyWiseQuestions.Where(@do => @do.IsMandatory).ToList();
                foreach (SurveyWiseQuestion mandatoryQuesion in mandatorySurveyWiseQuestionn)
                {
                    bool mandatoryQuestions = mandatoryQuesion.SurveyWiseQuestionAnswers.Any(x => x.IsSelected ||((x.Remark != null)&&(x.Remark.Length>0)));
                    if (!mandatoryQuestions)
                    {
                        ToastWrapper.ShowToast(Activity, "Please select one answer from mandatory questions.");
                        return;
                    }
                }
            } else {
                bool IsAnySelected = _surveyWiseQuestions.Any(dx => dx.SurveyWiseQuestionAnswers.Any(x => x.IsSelected || ((x.Remark != null) && (x.Remark.Length > 0))));
                if (!IsAnySelected)
                {
                    ToastWrapper.ShowToast(Activity, "Please select atleast one answer to submit survey.");
                    return;
                }
            }


            // Flattens every answered option into one SurveyQuestionAnswer, in question order and
            // then answer order. An answer with a non-empty remark is sent with AnswerId 0 and its
            // text; for example, remark "Too slow" gives AnswerId 0 and Remarks "Too slow". A
            // selected option without a remark keeps its AnswerId and sends its null or empty
            // Remarks.
            var surveyQuestionAnswerList = new List<SurveyQuestionAnswer>();

            foreach (var questionAnswer in _surveyWiseQuestions)
            {
                foreach (var answer in questionAnswer.SurveyWiseQuestionAnswers)
                {
                    if (answer.IsSelected || ((answer.Remark != null) && (answer.Remark.Length > 0)))
                    {
                        var answerId = answer.AnswerId;
                        if (answer.Remark != null && answer.Remark.Length > 0)
                        {
                            answerId = 0;
                        }

                        SurveyQuestionAnswer surveyQuestionAnswer = new SurveyQuestionAnswer
                        {
                            AnswerId = answerId,
                            Remarks = answer.Remark,
                            CreatedBy = SharedPreference.GetInt(Activity, "userId"),
                            QuestionId = answer.QuestionId
                        };
                        surveyQuestionAnswerList.Add(surveyQuestionAnswer);
                    }
                }
            }

            // Hands the list to the same host that CancelButton_Click targets.
            if (_isFromComment)
            {
                (Activity as DashboardCommentsActivity).SubmitSurvey(surveyQuestionAnswerList);
            } else {
                (ParentFragment as FragmentAssessment).SubmitSurvey(surveyQuestionAnswerList);
            }
        }

        void SetAdapter()
        {
            // Opens the first question initially; the list must hold at least one question or this
            // indexing throws.
            _surveyWiseQuestions[0].IsExpand = true;
            AdapterSurvey = new SurveyAdapter(_surveyWiseQuestions, this);
            AdapterSurvey.SingleChoiceClick += AdapterSurvey_SingleChoiceClick;
            AdapterSurvey.MultiChoiceClick += AdapterSurvey_MultiChoiceClick;
            AdapterSurvey.FreeFormTextChange += AdapterSurvey_FreeFormTextChange;
            SurveyRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            SurveyRecyclerView.SetItemAnimator(new DefaultItemAnimator());
            SurveyRecyclerView.SetAdapter(AdapterSurvey);
        }

        /// <summary>
        /// Free-form text is kept as the Remark of the question's first answer, so a free-form
        /// question's answer list needs at least one entry. No redraw is requested here.
        /// </summary>
        void AdapterSurvey_FreeFormTextChange(object sender, AdapterSurveyFreeFormEventArgs e)
        {
            _surveyWiseQuestions[e.Position].SurveyWiseQuestionAnswers[0].Remark = e.Remarks;
        }

        /// <summary>
        /// Multi-choice answers toggle independently; only the tapped answer's IsSelected changes.
        /// </summary>
        void AdapterSurvey_MultiChoiceClick(object sender, AdapterSurveyMultiChoiceEventArgs e)
        {
            _surveyWiseQuestions[e.QuestionPosition].SurveyWiseQuestionAnswers[e.AnswerPosition].IsSelected = e.IsCheck;
            AdapterSurvey.NotifyDataSetChanged();
        }

        /// <summary>
        /// Single choice with deselect: tapping the selected answer clears it, and tapping another
        /// clears every answer of that question, then selects the tapped one. For example, with B
        /// selected among A, B and C, tapping C leaves only C selected; tapping C again leaves
        /// none.
        /// </summary>
        void AdapterSurvey_SingleChoiceClick(object sender, AdapterSurveySingleChoiceEventArgs e)
        {
            if (_surveyWiseQuestions[e.QuestionPosition].SurveyWiseQuestionAnswers[e.AnswerPosition].IsSelected)
            {
                _surveyWiseQuestions[e.QuestionPosition].SurveyWiseQuestionAnswers[e.AnswerPosition].IsSelected = false;
            } else {
                // ToList forces the lazy Select to run, which is what applies the IsSelected
                // reset.
                _surveyWiseQuestions[e.QuestionPosition].SurveyWiseQuestionAnswers.Select(c =>
                {
                    c.IsSelected = false;
                    return c;
                }).ToList();
                _surveyWiseQuestions[e.QuestionPosition].SurveyWiseQuestionAnswers[e.AnswerPosition].IsSelected = true;
            }
            AdapterSurvey.NotifyDataSetChanged();
        }

        /// <summary>
        /// Accordion behaviour after hiding the keyboard: opening a question collapses all the
        /// others first, and tapping the expanded question collapses it, leaving none open.
        /// </summary>
        public void OnExpandImageClick(int position)
        {
            KeyboardUtility.HideKeyBoard(Activity);
            if (_surveyWiseQuestions[position].IsExpand)
            {
                _surveyWiseQuestions[position].IsExpand = false;
            } else {
                _surveyWiseQuestions.Select(c =>
                {
                    c.IsExpand = false;
                    return c;
                }).ToList();
                _surveyWiseQuestions[position].IsExpand = true;
            }
            AdapterSurvey.NotifyDataSetChanged();
        }

        /// <summary>
        /// A mandatory survey disables Cancel and dims it to half opacity.
        /// </summary>
        public void UIReference()
        {
            SurveyRecyclerView = _view.FindViewById<RecyclerView>(Resource.Id.recyclerView);
            _titleTextView = _view.FindViewById<TextView>(Resource.Id.titleTextView);
            SubmitButton = _view.FindViewById<MaterialButton>(Resource.Id.saveButton);
            CancelButton = _view.FindViewById<MaterialButton>(Resource.Id.cancelButton);
            if(_isSurveyMandatory) {
                CancelButton.Alpha = 0.5f;
                CancelButton.Enabled = false;
            } else {
                CancelButton.Alpha = 1.0f;
                CancelButton.Enabled = true;
            }

            _descriptionLinearLayout = _view.FindViewById<LinearLayout>(Resource.Id.descriptionLinearLayout);
            _descriptionTextView = _view.FindViewById<TextView>(Resource.Id.descriptionTextView);
            _descriptionMoreTextView = _view.FindViewById<TextView>(Resource.Id.descriptionMoreTextView);
            _descriptionReadMoreTextView = _view.FindViewById<TextView>(Resource.Id.descriptionReadMoreTextView);
            _descriptionReadMoreTextView.Tag = _readMore;
            _descriptionReadMoreTextView.Click += DescriptionReadMoreTextView_Click;
    }
    }
}
