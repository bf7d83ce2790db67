/*
 * Gives app actions fixed numeric ids, skipping 5, 7 and 8, and lists View, Add, Edit and Delete
 * operations numbered 0 to 3.
 */
using System;

namespace Trigger
{
    public enum Action
    {
        TriggerEmployee = 1,
        SparkAnEmployee = 2,
        EmployeeDashboard = 3,
        Comment = 4,
        TeamDashboard = 6,
        SummeryReporting = 9,
        DetailReporting = 10,
        ContextualReporting = 11,
        ScoreReporting = 12,
        EvaluationsInDraft = 13
    };
    public enum ActionOperation
    {
        View,
        Add,
        Edit,
        Delete
    };
}
