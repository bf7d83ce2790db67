namespace Trigger
{
    /// <summary>
    /// Types of survey questions
    /// </summary>
    public enum SurveryAnswerType
    {
        /// <summary>
        /// Values 1 to 3 are fixed explicitly.
        /// </summary>
        SingleChoice = 1,
        MultiChoice = 2,        
        FreeForm = 3
    }
}
