/*
 * Uppercase header labels for the nine configurable columns, one for each ColumnName member; the
 * field names differ slightly, so TotalSpark holds the text for TOTALSPARKS.
 */
namespace Trigger
{
    public static class ConfigColunmn
    {
        public const string LastEvaluationDate = "LAST EVALUATION DATE";
        public const string RatingCompleted = "RATING COMPLETED";
        public const string AverageScore = "AVERAGE SCORE";
        public const string LastEvaluation = "LAST EVALUATION";
        public const string TotalSpark = "TOTAL SPARKS";
        public const string LastSparkDate = "LAST SPARK DATE";
        public const string Name = "NAME";
        public const string Department = "DEPARTMENT";
        public const string Trending = "TRENDING";
    }
}
