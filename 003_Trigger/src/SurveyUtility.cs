namespace Trigger
{
    public static class SurveyUtility
    {
        /// <summary>
        /// Get the display name of a survey type.
        /// </summary>
        /// <param name="surveyType">Survey type.</param>
        /// <returns>Survey type name.</returns>
        public static string GetSurveyType(int surveyType)
        {
            if (surveyType == 1)
            {
                return "Evaluation Survey";
            }

            if (surveyType == 2)
            {
                return "Global Assessment";
            }

            if (surveyType == 3)
            {
                return "Dimensional Survey";
            }

            return string.Empty;
        }
    }
}
