/*
 * Actions offered for an employee entry, numbered consecutively from 0 to 3.
 */
namespace Trigger.Droid
{
    public enum EnumEmployeeList
    {
        EmployeeDashboard = 0,
        EditSalary = 1,
        Spark = 2,
        Evaluate = 3
    }
}
