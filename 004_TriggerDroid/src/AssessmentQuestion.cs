/*
 * Defines two list row kinds that report their kind through the abstract Type: AssessmentQuestion
 * returns Parent (1) and holds a question string, while AssessmentAnswer returns Child (2) and
 * holds an Answer.
 */
namespace Trigger.Droid
{
    public abstract class ListItem
    {
        public abstract int Type { get; }

        public const int Parent = 1;
        public const int Child = 2;
    }

    public class AssessmentQuestion : ListItem
    {
        public string Question { get; set; }

        public override int Type
        {
            get { return Parent; }
        }
    }

    public class AssessmentAnswer : ListItem
    {
        public Answer Answer { get; set; }

        public override int Type
        {
            get { return Child; }
        }
    }
}
