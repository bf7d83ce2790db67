using System;
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace Trigger.Droid
{
    /// <summary>
    /// Review list of the maintenance questions: each question header (type 1) followed by its answers
    /// (type 2), the chosen answer shown selected. A tap raises ItemClick with the row's type,
    /// position and view.
    /// </summary>
    public class MaintenanceAdapter : RecyclerView.Adapter
    {
        public event EventHandler<AdapterMaintenanceClickEventArgs> ItemClick;
        public List<ListItem> AssessmentListItemList { get; set; }
        /// <summary>
        /// The bound holders by position, so a click can reach the rows around it. Static, so it
        /// holds the rows of the newest adapter.
        /// </summary>
        public static List<RecyclerView.ViewHolder> Views { get; set; }

        public MaintenanceAdapter(List<ListItem> assessmentListItemList)
        {
            AssessmentListItemList = assessmentListItemList;
            Views = new List<RecyclerView.ViewHolder>();
        }

        public override int GetItemViewType(int position)
        {
            return AssessmentListItemList[position].Type;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            int layoutId = viewType == ListItem.Parent ? Resource.Layout.layout_assessment_question_item : Resource.Layout.layout_assessment_answer_item;
            View itemView = LayoutInflater.From(parent.Context).Inflate(layoutId, parent, false);
            return new MaintenanceViewHolder(itemView, OnClick);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var viewHolder = holder as MaintenanceViewHolder;
            if (AssessmentListItemList[position] is AssessmentQuestion assessmentQuestion)
            {
                viewHolder.QuestionTextView.Text = assessmentQuestion.Question;
            }
            else
            {
                var answer = ((AssessmentAnswer)AssessmentListItemList[position]).Answer;
                viewHolder.AnswerNoTextView.Text = answer.AnswerNo;
                viewHolder.AnswerTextView.Text = answer.Answers;
                viewHolder.ItemView.Selected = answer.IsSelected;
            }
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

        private void OnClick(AdapterMaintenanceClickEventArgs args) => ItemClick?.Invoke(this, args);

        public class MaintenanceViewHolder : RecyclerView.ViewHolder
        {
            public TextView QuestionTextView { get; set; }
            public TextView AnswerNoTextView { get; set; }
            public TextView AnswerTextView { get; set; }

            public MaintenanceViewHolder(View itemView, Action<AdapterMaintenanceClickEventArgs> listener) : base(itemView)
            {
                QuestionTextView = itemView.FindViewById<TextView>(Resource.Id.textViewQuestion);
                AnswerNoTextView = itemView.FindViewById<TextView>(Resource.Id.textViewAnswerNo);
                AnswerTextView = itemView.FindViewById<TextView>(Resource.Id.textViewAnswer);
                itemView.Click += (sender, e) => listener(new AdapterMaintenanceClickEventArgs { Itemtype = ItemViewType, Position = AbsoluteAdapterPosition, View = itemView });
            }
        }

        public class AdapterMaintenanceClickEventArgs : EventArgs
        {
            public int Itemtype { get; set; }
            public int Position { get; set; }
            public View View { get; set; }
        }
    }
}
