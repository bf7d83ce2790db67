/*
 * Builds the current month's evaluation-score chart into a given layout as soon as the object is
 * constructed. Each raw score record is turned into a new chart-ready record, and the resulting
 * list is passed to SetGraph together with the layout and two property names. The constructor
 * stores its inputs before calling SetCurrentMonthGraphData because that method reads them.
 */
using Com.Syncfusion.Charts;
using System;
using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using Android.Graphics.Drawables;
using Xamarin.Essentials;
using Com.Syncfusion.Charts.Enums;
using Android.Graphics;
using Color = Android.Graphics.Color;
using View = Android.Views.View;
using LinearLayout = Android.Widget.LinearLayout;
using Android.Content;

namespace Trigger.Droid
{
    public partial class CurrentMonthDataGraph
    {
        private readonly Context _context;
        private readonly LinearLayout _linearLayout;
        private readonly List<DateWiseEvaluationScore> _dateWiseEvaluationScoreData;
        private readonly DateTime _firstDayOfMonth, _lastDayOfMonth;

        public CurrentMonthDataGraph(Context context, LinearLayout linearLayout, List<DateWiseEvaluationScore> dateWiseEvaluationScoreData, DateTime firstDayOfMonth, DateTime lastDayOfMonth)
        {
            _context = context;
            _linearLayout = linearLayout;
            _dateWiseEvaluationScoreData = dateWiseEvaluationScoreData;
            _firstDayOfMonth = firstDayOfMonth;
            _lastDayOfMonth = lastDayOfMonth;
            SetCurrentMonthGraphData();

        }

        /// <summary>
        /// Builds a new record for each source item and leaves the input list unchanged.
        /// ScoreSummary is computed from the raw item.DayScore, while the new record's DayScore
        /// holds the SetYAxisAllGrade result.
        /// </summary>
        void SetCurrentMonthGraphData()
        {
            var dateWiseEvaluationScoreList = new List<DateWiseEvaluationScore>();
            foreach (var item in _dateWiseEvaluationScoreData)
            {
                // DateTime.Parse uses the current culture and throws FormatException if an
                // AssessmentDate string cannot be read, which stops the whole graph from being
                // built.
                var dateWiseEvaluationScore = new DateWiseEvaluationScore
                {
                    DayScore = UtilityDashboard.SetYAxisAllGrade(item.DayScore),
                    AssessmentDateTime = DateTime.Parse(item.AssessmentDate),
                    ManagerName = item.ManagerName,
                    ScoreSummary = ScoreUtility.GetScoreSummary(_context, item.DayScore)
                };
                dateWiseEvaluationScoreList.Add(dateWiseEvaluationScore);
            }

            // The two strings name properties set on each record above.
            SetGraph(dateWiseEvaluationScoreList, "AssessmentDateTime", "DayScore", _linearLayout);
        }
    }
}
