using System.Collections.Generic;
using Android.Widget;
using Com.Syncfusion.Charts;

namespace Trigger.Droid
{
    public partial class CurrentMonthDataGraph
    {
        /// <summary>
        /// One point per evaluation, dates along the bottom and the grade scale of
        /// UtilityDashboard.SetYAxisAllGrade (up to 55) up the side. Tapping a point shows
        /// CustomChartTooltipBehavior's view. The chart replaces whatever the layout held.
        /// </summary>
        private void SetGraph(List<DateWiseEvaluationScore> dateWiseEvaluationScoreList, string xBindingPath, string yBindingPath, LinearLayout linearLayout)
        {
            var chart = new SfChart(_context);
            var primaryAxis = new CategoryAxis { LabelPlacement = LabelPlacement.BetweenTicks };
            primaryAxis.LabelStyle.LabelFormat = "MM/dd";
            chart.PrimaryAxis = primaryAxis;
            chart.SecondaryAxis = new NumericalAxis { Minimum = 0, Maximum = 55 };
            chart.Behaviors.Add(new CustomChartTooltipBehavior(_context, dateWiseEvaluationScoreList));

            var lineSeries = new LineSeries
            {
                ItemsSource = dateWiseEvaluationScoreList,
                XBindingPath = xBindingPath,
                YBindingPath = yBindingPath,
                TooltipEnabled = true
            };
            lineSeries.DataMarker.ShowMarker = true;
            lineSeries.DataMarker.MarkerType = DataMarkerType.Circle;
            chart.Series.Add(lineSeries);

            linearLayout.RemoveAllViews();
            linearLayout.AddView(chart);
        }
    }
}
