/*
 * Binds answers to rows that each show an answer text and a radio button, and reports the tapped
 * row's position to a click listener. A row's checked state comes only from its answer's
 * IsSelected at bind time. A tap changes nothing here and only passes the position on.
 */
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;

namespace Trigger.Droid
{
    /// <summary>
    /// Radio list for single-select answers; a tap on the row or its button reports the position.
    /// The listener must update IsSelected, or a rebind restores the old state.
    /// </summary>
    class SurveyAnswerTypeSingleChoiceAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// ItemCount and OnBindViewHolder read this list directly, so a caller that changes or
        /// replaces it must notify the adapter before the rows show the change.
        /// </summary>
        public List<SurveyWiseQuestionAnswer> mAnswerList { get; set; }
        /// <summary>
        /// Static, so every view holder of every adapter instance reports to the listener passed to
        /// the most recent constructor.
        /// </summary>
        public static IAdapterItemClickListener mAdapterItemClickListener { get; set; }
        public SurveyAnswerTypeSingleChoiceAdapter(List<SurveyWiseQuestionAnswer> answerList, IAdapterItemClickListener adapterItemClicklListner)
        {
            mAnswerList = answerList;
            mAdapterItemClickListener = adapterItemClicklListner;
        }
        public class AdapterSurveyAnswerViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
        {
            public TextView TextViewAnswer { get; set; }
            public RadioButton RadioButtonAnswer { get; set; }
            public AdapterSurveyAnswerViewHolder(View itemView) : base(itemView)
            {
                TextViewAnswer = itemView.FindViewById<TextView>(Resource.Id.textViewAnswer);
                RadioButtonAnswer = itemView.FindViewById<RadioButton>(Resource.Id.radioButtonAnswer);
                itemView.SetOnClickListener(this);
                // The radio button takes its own clicks. Without its own listener, a tap on the
                // button would not reach OnClick.
                RadioButtonAnswer.SetOnClickListener(this);
            }

            public void OnClick(View v)
            {
                mAdapterItemClickListener.OnItemClick(base.AbsoluteAdapterPosition);
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.layout_answer_item, parent, false);
            return new AdapterSurveyAnswerViewHolder(itemView);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var answer = mAnswerList[position];
            var viewHolder = holder as AdapterSurveyAnswerViewHolder;
            viewHolder.TextViewAnswer.Text = answer.Answers;
            // Set on every bind, true or false, because holders are reused and would otherwise
            // keep the check of the row they showed before.
            viewHolder.RadioButtonAnswer.Checked = answer.IsSelected;
        }

        public override int ItemCount
        {
            get => mAnswerList.Count;
        }

        public interface IAdapterItemClickListener
        {
            void OnItemClick(int position);
        }
    }
}
