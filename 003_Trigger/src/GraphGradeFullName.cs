/*
 * Ten grade labels as display text, from Exceptional Contributor to Not Performing in declared
 * order. GraphGrade has eleven codes, so the labels can't be paired with those codes one to one by
 * position.
 */
namespace Trigger
{
    public static class GraphGradeFullName
    {
        public const string ExceptionalContributor = "Exceptional Contributor";

        public const string LeadingContributor = "Leading Contributor";

        public const string CoreContributor = "Core Contributor";

        public const string RisingPerformer = "Rising Performer";

        public const string SteadyPerformer = "Steady Performer";

        public const string ImprovementPerformer = "Improvement Performer";

        public const string LaggingPerformer = "Lagging Performer";

        public const string LowPerformer = "Low Performer";

        public const string UnderPerforming = "Under Performing";

        public const string NotPerforming = "Not Performing";
    }
}
