/*
 * Ids of the three dashboard views, numbered 1 to 3: team member, own dashboard and spark list.
 */
namespace Trigger
{
    public enum DashboardId
    {
        TeamMemberDashboard = 1,
        MyDashboard = 2,
        SparkList = 3
    }
}
