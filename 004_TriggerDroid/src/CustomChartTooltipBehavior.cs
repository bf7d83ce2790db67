/*
 * Replaces the chart's default tooltip with an inflated layout showing a data point's assessment
 * date, its score summary and the evaluator names. It receives the full list of chart records so
 * it can collect every evaluator whose record shares the tapped point's date and summary. The date
 * and evaluator lines are rendered as HTML through HtmlTextView.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Service.Voice;
using Android.Text;
using Android.Views;
using Android.Widget;
using Com.Syncfusion.Charts;
using Java.Lang.Reflect;
using Java.Nio;
using System.Collections.Generic;

namespace Trigger.Droid
{
    public class CustomChartTooltipBehavior : ChartTooltipBehavior
    {
        private readonly Context _context;
        private readonly List<DateWiseEvaluationScore> _dateWiseEvaluationScoreList;
        public CustomChartTooltipBehavior(Context context, List<DateWiseEvaluationScore> dateWiseEvaluationScoreList)
        {
            _context = context;
            _dateWiseEvaluationScoreList = dateWiseEvaluationScoreList;
        }
        protected override View GetView(TooltipView tooltipView)
        {
            BackgroundColor = Color.ParseColor("#6F71C8");
            // The cast assumes every data point bound to the chart is a DateWiseEvaluationScore.
            var DateWiseEvaluationScore = (DateWiseEvaluationScore)tooltipView.ChartDataPoint;
            var assessmentDateTime = $"Assessment Date: <b>{DateWiseEvaluationScore.AssessmentDateTime:MM/dd}</b>";
            var scoreSummary = DateWiseEvaluationScore.ScoreSummary;
            var evaluatterInfo = $"Evaluator: ";
            var managerList = new List<string>();
            for (int i = 0; i < _dateWiseEvaluationScoreList.Count; i++)
            {
                // Static object.Equals compares the boxed dates and the summary strings by value,
                // so all records from the same moment with the same summary contribute names.
                if (Equals(_dateWiseEvaluationScoreList[i].AssessmentDateTime, DateWiseEvaluationScore.AssessmentDateTime) && Equals(_dateWiseEvaluationScoreList[i].ScoreSummary, DateWiseEvaluationScore.ScoreSummary))
                {
                    // Here i is the position in the full list, not in managerList. For example,
                    // matches at i = 0, 1 and 2 give <b>A</b><br>,<b>B</b>,<b>C</b>, so the line
                    // breaks only after A.
                    var skipNewLine = ((i % 4) == 0) ? "</b><br>" : "</b>";
                    managerList.Add("<b>" + _dateWiseEvaluationScoreList[i].ManagerName + skipNewLine);
                }

            }
            var managerLabelInfo = evaluatterInfo + string.Join(",", managerList);
            // Clearing the label keeps the default tooltip text from showing alongside the custom
            // view added below.
            tooltipView.Label = string.Empty;
            var view = LayoutInflater.From(_context).Inflate(Resource.Layout.tooltip_chart_design, null);
            TextView textview = view.FindViewById<TextView>(Resource.Id.ScoreTextView);
            TextView dateTextView = view.FindViewById<TextView>(Resource.Id.AssessmentDateTextView);
            TextView assessorTextView = view.FindViewById<TextView>(Resource.Id.AssessorTextView);

            HtmlTextView.SetText(dateTextView, assessmentDateTime);
            textview.Text = scoreSummary;
            HtmlTextView.SetText(assessorTextView, managerLabelInfo);
            tooltipView.AddView(view);

            return tooltipView;


        }
    }
}
