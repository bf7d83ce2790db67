/*
 * Numbers each kind of notification explicitly from 1 to 13 with no gaps, so reordering members
 * never changes any value, and zero is no member.
 */
namespace Trigger
{
    /// <summary>
    /// Notification Types
    /// </summary>
    public enum NotificationType
    {
        AddEmployee = 1,
        Trigger = 2,
        Spark = 3,
        UnapprovedSpark = 4,
        Mywall = 5,
        SparkList = 6,
        MyDashboard = 7,
        GlobalAssessment = 8,
        UpdateWorkLocation = 9,
        UpdateSurveyForm = 10,
        EvaluationInDraft = 11,
        MySpark = 12,
        MyTrigger = 13
    }
}
