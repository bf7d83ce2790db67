namespace Trigger.Droid
{
    /// <summary>
    /// Which status panel an EvaluationStatusWidgetModel fills: its XAxis value.
    /// </summary>
    public enum XAxis
    {
        QualitativeEvaluation3to6MonthPeriod = 1,
        Trend3to6MonthPeriod = 2
    }
}
