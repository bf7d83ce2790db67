/*
 * Shows a list of EvaluationDetail records as rows of date, evaluator and score summary text. The
 * rows have no listeners, and the adapter only reads the data. OnCreateViewHolder inflates the row
 * layout and builds an AdapterDetailedScoreViewHolder, which looks up the three text views once.
 * OnBindViewHolder then copies one record's strings into them.
 */
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;

namespace Trigger.Droid
{
    public class DetailedScoreAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Kept by reference without copying, so ItemCount and binding reflect later changes to the
        /// caller's list once the view refreshes.
        /// </summary>
        private readonly List<EvaluationDetail> _evaluationDetails;

        public DetailedScoreAdapter(List<EvaluationDetail> evaluationDetails)
        {
            _evaluationDetails = evaluationDetails;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            int resId = Resource.Layout.row_detailedscore_view;
            View itemView = LayoutInflater.From(parent.Context)
                .Inflate(resId, parent, false);
            var holder = new AdapterDetailedScoreViewHolder(itemView);
            return holder;
        }

        /// <summary>
        /// Assumes every holder is an AdapterDetailedScoreViewHolder, which OnCreateViewHolder
        /// guarantees.
        /// </summary>
        public override void OnBindViewHolder(RecyclerView.ViewHolder viewHolder, int position)
        {
            var evaluationDetail = _evaluationDetails[position];
            var holder = viewHolder as AdapterDetailedScoreViewHolder;
            holder.DateTextView.Text = evaluationDetail.EvaluationDate;
            holder.EvaluatorTextView.Text = evaluationDetail.Evaluator;
            holder.EvalutionScoreTextView.Text = evaluationDetail.ScoreSummary;
        }

        public override int ItemCount => _evaluationDetails.Count;
    }

    /// <summary>
    /// Declared outside the adapter; it caches the date, evaluator and score text views found in
    /// the row layout.
    /// </summary>
    public class AdapterDetailedScoreViewHolder : RecyclerView.ViewHolder
    {
        public TextView DateTextView { get; set; }
        public TextView EvaluatorTextView { get; set; }
        public TextView EvalutionScoreTextView { get; set; }

        public AdapterDetailedScoreViewHolder(View itemView) : base(itemView)
        {
            DateTextView = itemView.FindViewById<TextView>(Resource.Id.date_text);
            EvaluatorTextView = itemView.FindViewById<TextView>(Resource.Id.evaluator_text);
            EvalutionScoreTextView = itemView.FindViewById<TextView>(Resource.Id.score_text);
        }
    }
}
