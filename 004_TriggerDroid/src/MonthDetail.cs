namespace Trigger.Droid
{
    /// <summary>
    /// One month column of a dashboard chart: its id (for ordering) and its label.
    /// </summary>
    public class MonthDetail
    {
        public MonthDetail(int monthId, string monthName)
        {
            MonthId = monthId;
            MonthName = monthName;
        }

        public int MonthId { get; set; }
        public string MonthName { get; set; }
    }
}
