/*
 * Turns one area's questions and answers into one flat list of two row types. Each item's Type
 * picks the question or answer layout. OnBindViewHolder fills the matching text views and stores
 * the holder in the static Views list by position. A tap builds the area's own event-args type T
 * in the holder and raises ItemClick through the adapter. The subscriber can then reach
 * neighbouring rows through Views.
 */
using System;
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace Trigger.Droid
{
    /// <summary>
    /// Review list of one area's questions (PerformanceAdapter, AttitudeAdapter, MaintenanceAdapter):
    /// each question header (type 1) followed by its answers (type 2), the chosen answer shown
    /// selected. A tap raises ItemClick with the row's type, position and view.
    /// </summary>
    public abstract class AssessmentAdapter<T> : RecyclerView.Adapter where T : AssessmentClickEventArgs, new()
    {
        /// <summary>
        /// Raised once per tap with the tapped row's type, position and view.
        /// </summary>
        public event EventHandler<T> ItemClick;
        /// <summary>
        /// Each item is either an AssessmentQuestion or an AssessmentAnswer, and its Type must
        /// match, because the bind step casts by class.
        /// </summary>
        public List<ListItem> AssessmentListItemList { get; set; }
        /// <summary>
        /// The bound holders by position, so a click can reach the rows around it. Static for each
        /// area, so it holds the rows of the area's newest adapter.
        /// </summary>
        public static List<RecyclerView.ViewHolder> Views { get; set; }

        protected AssessmentAdapter(List<ListItem> assessmentListItemList)
        {
            AssessmentListItemList = assessmentListItemList;
            // Each new adapter empties the list, dropping the holders of the previous adapter of
            // the same T.
            Views = new List<RecyclerView.ViewHolder>();
        }

        public override int GetItemViewType(int position)
        {
            return AssessmentListItemList[position].Type;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Any type other than ListItem.Parent gets the answer layout.
            int layoutId = viewType == ListItem.Parent ? Resource.Layout.layout_assessment_question_item : Resource.Layout.layout_assessment_answer_item;
            View itemView = LayoutInflater.From(parent.Context).Inflate(layoutId, parent, false);
            return new AssessmentViewHolder(itemView, OnClick);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var viewHolder = holder as AssessmentViewHolder;
            // Items that are not questions are cast to AssessmentAnswer. Any other class throws
            // here.
            if (AssessmentListItemList[position] is AssessmentQuestion assessmentQuestion)
            {
                viewHolder.QuestionTextView.Text = assessmentQuestion.Question;
            }
            else
            {
                var answer = ((AssessmentAnswer)AssessmentListItemList[position]).Answer;
                viewHolder.AnswerNoTextView.Text = answer.AnswerNo;
                viewHolder.AnswerTextView.Text = answer.Answers;
                // The row view's selected state shows the chosen answer.
                viewHolder.ItemView.Selected = answer.IsSelected;
            }
            // Pads with nulls up to the bound position. A first bind at position 3 with an empty
            // list adds four nulls, then stores the holder at index 3.
            while (Views.Count <= position)
            {
                Views.Add(null);
            }
            Views[position] = holder;
        }

        public override int ItemCount
        {
            get { return AssessmentListItemList.Count; }
        }

        /// <summary>
        /// With no subscriber, the tap does nothing.
        /// </summary>
        private void OnClick(T args) => ItemClick?.Invoke(this, args);

        public class AssessmentViewHolder : RecyclerView.ViewHolder
        {
            public TextView QuestionTextView { get; set; }
            public TextView AnswerNoTextView { get; set; }
            public TextView AnswerTextView { get; set; }

            public AssessmentViewHolder(View itemView, Action<T> listener) : base(itemView)
            {
                // FindViewById gives null for views the inflated layout lacks. A question row has
                // no answer views and an answer row has no question view, and the bind step
                // touches only the right ones.
                QuestionTextView = itemView.FindViewById<TextView>(Resource.Id.textViewQuestion);
                AnswerNoTextView = itemView.FindViewById<TextView>(Resource.Id.textViewAnswerNo);
                AnswerTextView = itemView.FindViewById<TextView>(Resource.Id.textViewAnswer);
                // Type and position are read at tap time, so they match the row's current place
                // after scrolling or recycling.
                itemView.Click += (sender, e) => listener(new T { Itemtype = ItemViewType, Position = AbsoluteAdapterPosition, View = itemView });
            }
        }
    }

    /// <summary>
    /// Base of each area's click arguments. The adapter's new() constraint lets the holder create
    /// the subclass.
    /// </summary>
    public class AssessmentClickEventArgs : EventArgs
    {
        public int Itemtype { get; set; }
        public int Position { get; set; }
        public View View { get; set; }
    }
}
