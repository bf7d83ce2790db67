/*
 * Employee relation kinds numbered from 1; a default value of 0 matches no named member.
 */
namespace Trigger
{
    public enum EmployeeRelation
    {
        Direct=1,
        Hierarchal=2,
        Indirect=3
    }
}
