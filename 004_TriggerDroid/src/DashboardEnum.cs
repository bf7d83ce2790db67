/*
 * Numbers the four dashboard kinds, starting at 1 rather than 0.
 */
namespace Trigger.Droid
{
    public enum DashboardEnum
    {
        ManagerDashboard = 1,
        TeamDashboard = 2,
        MyDashboard = 3,
        MyWall = 4


    }
}
