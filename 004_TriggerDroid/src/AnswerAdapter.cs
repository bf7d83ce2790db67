/*
 * Shows one question's answer choices and passes taps back to the screen. The adapter keeps the
 * caller's list, not a copy. The listener changes IsSelected on that shared list and must notify
 * the adapter, and OnBindViewHolder then sets each radio button from IsSelected. Each row's holder
 * reports only its current position and leaves all state changes to the listener.
 */
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace Trigger.Droid
{
    /// <summary>
    /// The answer choices of one question; the selected answer shows its radio button checked.
    /// A tap on a row or its button reports the position; the listener updates IsSelected.
    /// </summary>
    public class AnswerAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// The caller's own list, so the listener's IsSelected changes are what the next bind
        /// shows.
        /// </summary>
        public List<Answer> mAnswerList { get; set; }
        private readonly IAdapterItemClickListener _adapterItemClickListener;

        public AnswerAdapter(List<Answer> answerList, IAdapterItemClickListener adapterItemClickListener)
        {
            mAnswerList = answerList;
            _adapterItemClickListener = adapterItemClickListener;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.layout_answer_item, parent, false);
            return new AnswerViewHolder(itemView, _adapterItemClickListener);
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var answer = mAnswerList[position];
            var viewHolder = holder as AnswerViewHolder;
            viewHolder.AnswerNoTextView.Text = answer.AnswerNo;
            viewHolder.AnswerTextView.Text = answer.Answers;
            // Set on every bind so that a recycled row does not keep the checked state of the
            // answer it showed before.
            viewHolder.AnswerRadioButton.Checked = answer.IsSelected;
        }

        public override int ItemCount
        {
            get { return mAnswerList.Count; }
        }

        public class AnswerViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
        {
            public TextView AnswerNoTextView { get; set; }
            public TextView AnswerTextView { get; set; }
            public RadioButton AnswerRadioButton { get; set; }
            private readonly IAdapterItemClickListener _adapterItemClickListener;

            public AnswerViewHolder(View itemView, IAdapterItemClickListener adapterItemClickListener) : base(itemView)
            {
                _adapterItemClickListener = adapterItemClickListener;
                AnswerNoTextView = itemView.FindViewById<TextView>(Resource.Id.textViewAnswerNo);
                AnswerTextView = itemView.FindViewById<TextView>(Resource.Id.textViewAnswer);
                AnswerRadioButton = itemView.FindViewById<RadioButton>(Resource.Id.radioButtonAnswer);
                // The row and its radio button both route to this holder's OnClick. A clickable
                // child handles its own taps, so the button needs its own listener or taps on it
                // would not reach the row.
                itemView.SetOnClickListener(this);
                // Tapping the button also checks it at once. The bound IsSelected value replaces
                // that state at the next bind.
                AnswerRadioButton.SetOnClickListener(this);
            }

            public void OnClick(View v)
            {
                // This is the row's position at tap time. While a row is being removed it can be
                // RecyclerView.NO_POSITION (-1).
                _adapterItemClickListener.OnItemClick(AbsoluteAdapterPosition);
            }
        }

        /// <summary>
        /// Implemented by the screen that owns the answers. OnItemClick receives the tapped
        /// position.
        /// </summary>
        public interface IAdapterItemClickListener
        {
            void OnItemClick(int position);
        }
    }
}
