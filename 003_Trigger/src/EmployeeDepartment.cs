/*
 * Two department scopes, Inside as 1 and Outside as 2; a default value of 0 matches no member.
 */
namespace Trigger
{
    public enum EmployeeDepartment
    {
        Inside=1,
        Outside=2
    }
}
