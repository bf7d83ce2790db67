/*
 * Shows survey questions, each with a nested RecyclerView of answers whose adapter depends on
 * AnswerSelectionTypeId: 1 for single choice, 2 for multiple choice, 3 for free form.
 * SurveyAdapter is the listener for every nested adapter and turns their callbacks into its own
 * SingleChoiceClick, MultiChoiceClick and FreeFormTextChange events. The question those events
 * name comes from _position, not from the nested adapter. OnBindViewHolder sets _position to the
 * last bound question whose IsExpand is true. A tap on a question header goes to the static expand
 * listener; this adapter never changes IsExpand, so expanding or collapsing needs the model
 * updated and the row rebound.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.CardView.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager.Widget;

namespace Trigger.Droid
{
    public class SurveyAdapter : RecyclerView.Adapter, SurveyAnswerTypeSingleChoiceAdapter.IAdapterItemClickListener, SurveyAnswerTypeMultiChoiceAdapter.IAdapterCheckBoxClickListener, SurveyAnswerTypeFreeFormAdapter.IAdapterTextChangedListener
    {
        /// <summary>
        /// Held by reference; question and answer objects are read again on each bind.
        /// </summary>
        List<SurveyWiseQuestion> _surveyWiseQuestions;
        /// <summary>
        /// Position of the most recently bound expanded question, used as the question position in
        /// every forwarded event.
        /// </summary>
        int _position;
        /// <summary>
        /// Static, so the listener from the last constructed SurveyAdapter is the one every holder
        /// calls.
        /// </summary>
        public static IAdapterExpandImageClickListener _adapterExpandImageClick { get; set; }
        public event EventHandler<AdapterSurveySingleChoiceEventArgs> SingleChoiceClick;
        public event EventHandler<AdapterSurveyMultiChoiceEventArgs> MultiChoiceClick;
        public event EventHandler<AdapterSurveyFreeFormEventArgs> FreeFormTextChange;
        public SurveyAdapter(List<SurveyWiseQuestion> SurveyWiseQuestions, IAdapterExpandImageClickListener adapterExpandImageClick)
        {
            _surveyWiseQuestions = SurveyWiseQuestions;
            _adapterExpandImageClick = adapterExpandImageClick;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.layout_survey_question_item, parent, false);
            ViewHolderSurveyQuestion viewHolder = new ViewHolderSurveyQuestion(itemView);
            return viewHolder;
        } 

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var itemQuestion = _surveyWiseQuestions[position];
            var viewHolderQuestion = holder as ViewHolderSurveyQuestion;
            viewHolderQuestion.TextViewQuestion.Text = itemQuestion.Question;
            // An OrderNo of 3 is shown as "3 .".
            viewHolderQuestion.TextViewQuestionNo.Text = itemQuestion.OrderNo.ToString() + " .";
            if(itemQuestion.IsMandatory)
            {
                viewHolderQuestion.TextViewMandatory.Visibility = ViewStates.Visible;
            }
            else
            {
                viewHolderQuestion.TextViewMandatory.Visibility = ViewStates.Gone;
            }
            // Runs on every bind, so each rebind builds a fresh nested adapter from the question's
            // answer list.
            SetAdapter(itemQuestion, viewHolderQuestion);
            if (itemQuestion.IsExpand)
            {
                // If more than one question is expanded, whichever was bound last sets _position.
                _position = position;
                viewHolderQuestion.ImageviewExpand.SetImageResource(Resource.Drawable.up_top_arrow_icon);
                viewHolderQuestion.RecyclerViewSurveyAnswer.Visibility = ViewStates.Visible;
                viewHolderQuestion.RelativeLayoutQuestion.SetBackgroundResource(Resource.Drawable.white_top_curved_rect_with_line);

            }
            else
            {
                viewHolderQuestion.ImageviewExpand.SetImageResource(Resource.Drawable.down_arrow_icon);
                viewHolderQuestion.RecyclerViewSurveyAnswer.Visibility = ViewStates.Gone;
                viewHolderQuestion.RelativeLayoutQuestion.SetBackgroundResource(Resource.Drawable.white_all_curved_background);
            }
        }

        private void SetAdapter(SurveyWiseQuestion surveyWiseQuestion, ViewHolderSurveyQuestion viewHolderQuestion)
        {
            var linearLayoutManager = new LinearLayoutManager(viewHolderQuestion.RecyclerViewSurveyAnswer.Context);
            viewHolderQuestion.RecyclerViewSurveyAnswer.SetLayoutManager(linearLayoutManager);
            // Any id other than 1, 2 or 3 sets no adapter in this call.
            if (surveyWiseQuestion.AnswerSelectionTypeId == 1)
            {
                // Passing this wires the nested adapter's callbacks back to OnItemClick,
                // OnCheckBoxClick or OnTextChanged below.
                viewHolderQuestion.RecyclerViewSurveyAnswer.SetAdapter(new SurveyAnswerTypeSingleChoiceAdapter(surveyWiseQuestion.SurveyWiseQuestionAnswers, this));

            }
            else if(surveyWiseQuestion.AnswerSelectionTypeId == 2)
            {
                viewHolderQuestion.RecyclerViewSurveyAnswer.SetAdapter(new SurveyAnswerTypeMultiChoiceAdapter(surveyWiseQuestion.SurveyWiseQuestionAnswers, this));
            }
            else if (surveyWiseQuestion.AnswerSelectionTypeId == 3)
            {
                viewHolderQuestion.RecyclerViewSurveyAnswer.SetAdapter(new SurveyAnswerTypeFreeFormAdapter(surveyWiseQuestion.SurveyWiseQuestionAnswers, this));
            }
        }

        /// <summary>
        /// Called by the single-choice adapter with the answer's position, while the question
        /// position is _position. Tapping answer 2 under expanded question 4 raises
        /// QuestionPosition 4 and AnswerPosition 2.
        /// </summary>
        public void OnItemClick(int position)
        {
            OnSingleChoiceClick(new AdapterSurveySingleChoiceEventArgs() {QuestionPosition = _position, AnswerPosition = position });
        }

        /// <summary>
        /// The null-conditional call makes raising an event with no subscribers do nothing.
        /// </summary>
        void OnSingleChoiceClick(AdapterSurveySingleChoiceEventArgs args) =>
            SingleChoiceClick?.Invoke(this, args);
        void OnMultiChoiceClick(AdapterSurveyMultiChoiceEventArgs args) =>
            MultiChoiceClick?.Invoke(this, args);
        void OnFreeFormTextChange(AdapterSurveyFreeFormEventArgs args) =>
            FreeFormTextChange?.Invoke(this, args);

        /// <summary>
        /// Forwards a multiple-choice tick with the answer position and new state, tagged with
        /// _position.
        /// </summary>
        public void OnCheckBoxClick(int position, bool isCheck)
        {
            OnMultiChoiceClick(new AdapterSurveyMultiChoiceEventArgs() { QuestionPosition = _position, AnswerPosition = position, IsCheck = isCheck });
        }

        /// <summary>
        /// Forwards free-form text; the event args carry only the question position and the text,
        /// with no answer index.
        /// </summary>
        public void OnTextChanged(string remark)
        {
            OnFreeFormTextChange(new AdapterSurveyFreeFormEventArgs() { Position = _position, Remarks = remark});
        }

        public class ViewHolderSurveyQuestion : RecyclerView.ViewHolder
        {
            public TextView TextViewQuestion { get; set; }
            public TextView TextViewQuestionNo { get; set; }
            public RecyclerView RecyclerViewSurveyAnswer { get; set; }
            public RelativeLayout RelativeLayoutQuestion { get; set; }
            public ImageView ImageviewExpand { get; set; }
            public TextView TextViewMandatory { get; set; }
            public ViewHolderSurveyQuestion(View itemView) : base(itemView)
            {
                TextViewQuestion = itemView.FindViewById<TextView>(Resource.Id.textView_question);
                TextViewQuestionNo = itemView.FindViewById<TextView>(Resource.Id.textView_question_no);
                TextViewMandatory = itemView.FindViewById<TextView>(Resource.Id.textView_mandatory);
                RecyclerViewSurveyAnswer = itemView.FindViewById<RecyclerView>(Resource.Id.recyclerView_survey_Answer);
                RelativeLayoutQuestion = itemView.FindViewById<RelativeLayout>(Resource.Id.relativeLayout_question);
                ImageviewExpand = itemView.FindViewById<ImageView>(Resource.Id.imageView_expand);
                // The whole header area, not only the arrow image, triggers the expand callback.
                RelativeLayoutQuestion.Click += RelativeLayoutQuestion_Click;
            }

            private void RelativeLayoutQuestion_Click(object sender, EventArgs e)
            {
                // Without a listener the tap is ignored.
                if (_adapterExpandImageClick != null)
                {
                    _adapterExpandImageClick.OnExpandImageClick(base.AbsoluteAdapterPosition);
                }
            }
        }

        public interface IAdapterExpandImageClickListener
        {
            void OnExpandImageClick(int position);
        }

        public class AdapterSurveySingleChoiceEventArgs : EventArgs
        {
            public int QuestionPosition { get; set; }
            public int AnswerPosition { get; set; }
        }

        public class AdapterSurveyMultiChoiceEventArgs : EventArgs
        {
            public int QuestionPosition { get; set; }
            public int AnswerPosition { get; set; }
            public bool IsCheck { get; set; }
        }

        /// <summary>
        /// Position here is the question position.
        /// </summary>
        public class AdapterSurveyFreeFormEventArgs : EventArgs
        {
            public int Position { get; set; }
            public string Remarks { get; set; }
        }

        public override int ItemCount
        {
            get => _surveyWiseQuestions.Count;
        }

    }
}
