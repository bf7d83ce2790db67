namespace Trigger.Droid
{
    /// <summary>
    /// A header row holding the question text.
    /// </summary>
    public class SurveyQuestion: ListItem
    {
        public string Question { get; set; }

        public override int Type
        {
            get { return Parent; }
        }
    }
}
