/*
 * Numeric column ids with gaps between them; ConfigColunmn holds header text for the same column
 * names.
 */
namespace Trigger
{
    public enum ColumnName
    {
        NAME = 2,
        DEPARTMENT = 5,
        LASTEVALUATIONDATE = 6,
        RATINGCOMPLETED = 7,
        AVERAGESCORE = 8,
        LASTEVALUATION = 9,
        TOTALSPARKS = 10,
        LASTSPARKDATE = 11,
        TRENDING = 15
    }
}
