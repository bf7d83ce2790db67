namespace Trigger
{
    /// <summary>
    /// Types of survey
    /// </summary>
    public enum SurveyType
    {
        /// <summary>
        /// Values 1 to 3 are fixed explicitly.
        /// </summary>
        EvaluationSurvey = 1,
        GlobalAssessment = 2,
        DimensionalSurvey = 3
    }
}
