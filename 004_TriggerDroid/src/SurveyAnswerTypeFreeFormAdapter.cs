/*
 * Shows one EditText per answer, filled from its Remark, and forwards what the user types to a
 * static listener. IsBinding is raised around the text written by OnBindViewHolder so that write
 * is not reported. Text that begins with a space is cleared instead of being forwarded.
 */
using System;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using Android.Text;
using System.Collections.Generic;

namespace Trigger.Droid
{
    class SurveyAnswerTypeFreeFormAdapter : RecyclerView.Adapter
    {
        public List<SurveyWiseQuestionAnswer> mAnswerList { get; set; }
        /// <summary>
        /// Static, so it is shared across instances and holds whichever listener was passed to the
        /// last constructed adapter.
        /// </summary>
        public static IAdapterTextChangedListener _adapterTextChangedListener { get; set; }

        public SurveyAnswerTypeFreeFormAdapter(List<SurveyWiseQuestionAnswer> answerList, IAdapterTextChangedListener adapterTextChangedListener)
        {
            mAnswerList = answerList;
            _adapterTextChangedListener = adapterTextChangedListener;
        }

        public class AdapterSurveyAnswerViewHolder : RecyclerView.ViewHolder
        {
            public EditText EditTextComment { get; set; }
            /// <summary>
            /// True only while OnBindViewHolder assigns the text.
            /// </summary>
            public bool IsBinding { get; set; }
            public AdapterSurveyAnswerViewHolder(View itemView) : base(itemView)
            {
                EditTextComment = itemView.FindViewById<EditText>(Resource.Id.editText_comment);

            }
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = null;
            var id = Resource.Layout.layout_emplyee_answer_free_form_item;
            itemView = LayoutInflater.From(parent.Context).Inflate(id, parent, false);
            AdapterSurveyAnswerViewHolder viewHolder = new AdapterSurveyAnswerViewHolder(itemView);
            // The handler is added once per view holder; text set while binding is not forwarded.
            viewHolder.EditTextComment.AfterTextChanged += (sender, args) =>
            {
                if (viewHolder.IsBinding)
                {
                    return;
                }
                if (_adapterTextChangedListener != null)
                {
                    // Clearing the field fires AfterTextChanged again with empty text, which does
                    // not start with a space and so is forwarded. Typing " a" ends with the
                    // listener receiving an empty string.
                    if (viewHolder.EditTextComment.Text.ToString().StartsWith(" "))
                    {
                        viewHolder.EditTextComment.Text = string.Empty;
                    }
                    else
                    {
                         _adapterTextChangedListener.OnTextChanged(viewHolder.EditTextComment.Text);
                    }
                }
            };
            return viewHolder;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var Item = mAnswerList[position];
            var viewHolder = holder as AdapterSurveyAnswerViewHolder;
            viewHolder.IsBinding = true;
            // Only the view is written; this adapter never updates the model's Remark, and the
            // listener receives the text instead.
            viewHolder.EditTextComment.Text = Item.Remark;
            viewHolder.IsBinding = false;
        }

        public override int ItemCount
        {
            get => mAnswerList.Count;
        }

        public interface IAdapterTextChangedListener
        {
            void OnTextChanged(string remark);
        }
    }
}
