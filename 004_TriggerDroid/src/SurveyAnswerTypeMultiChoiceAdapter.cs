/*
 * Lists a question's answers with a checkbox each. A tap on a row flips that checkbox and reports
 * the row's adapter position and new state to a static listener. OnBindViewHolder sets the
 * checkbox from IsSelected, so the listener has to record the change for it to last after the row
 * is rebound or recycled.
 */
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;

namespace Trigger.Droid
{
    class SurveyAnswerTypeMultiChoiceAdapter : RecyclerView.Adapter
    {
        public List<SurveyWiseQuestionAnswer> mAnswerList { get; set; }
        /// <summary>
        /// Static, so all instances share it, and the most recently constructed adapter's listener
        /// receives every click.
        /// </summary>
        public static IAdapterCheckBoxClickListener mAdapterCheckBoxClickListener { get; set; }
        public SurveyAnswerTypeMultiChoiceAdapter(List<SurveyWiseQuestionAnswer> answerList, IAdapterCheckBoxClickListener adapterItemClicklListner)
        {
            mAnswerList = answerList;
            mAdapterCheckBoxClickListener = adapterItemClicklListner;
        }
        public class AdapterSurveyAnswerViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
        {
            public TextView TextViewAnswer { get; set; }
            public CheckBox CheckBoxAnswer { get; set; }
            public AdapterSurveyAnswerViewHolder(View itemView) : base(itemView)
            {
                TextViewAnswer = itemView.FindViewById<TextView>(Resource.Id.textView_answer);
                CheckBoxAnswer = itemView.FindViewById<CheckBox>(Resource.Id.checkBox_Answer);
                // The click listener is set on the row view; the checkbox is given none here.
                itemView.SetOnClickListener(this);
            }

            public void OnClick(View v)
            {
                // A checked row becomes unchecked and reports false; an unchecked one becomes
                // checked and reports true.
                if (CheckBoxAnswer.Checked)
                {
                    CheckBoxAnswer.Checked = false;
                    mAdapterCheckBoxClickListener.OnCheckBoxClick(base.AbsoluteAdapterPosition, false);
                }
                else
                {
                    CheckBoxAnswer.Checked = true;
                    mAdapterCheckBoxClickListener.OnCheckBoxClick(base.AbsoluteAdapterPosition, true);
                }
            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = null;
            var id = Resource.Layout.layout_emplyee_multi_choice_item;
            itemView = LayoutInflater.From(parent.Context).Inflate(id, parent, false);
            AdapterSurveyAnswerViewHolder viewHolder = new AdapterSurveyAnswerViewHolder(itemView);
            return viewHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var answer = mAnswerList[position];
            var viewHolder = holder as AdapterSurveyAnswerViewHolder;
            viewHolder.TextViewAnswer.Text = answer.Answers;

            // Both branches are needed because a recycled holder may still show the previous
            // answer's tick.
            if (answer.IsSelected)
            {
                viewHolder.CheckBoxAnswer.Checked = true;
            }
            else
            {
                viewHolder.CheckBoxAnswer.Checked = false;
            }
        }

        public override int ItemCount
        {
            get => mAnswerList.Count;
        }

        public interface IAdapterCheckBoxClickListener
        {
            void OnCheckBoxClick(int position, bool isCheck);
        }
    }
}
