/*
 * Filter kinds: Role, Department and Team share Dimension's numbers, and Position takes 2, which
 * is Relation's number in Dimension.
 */
namespace Trigger
{
  public  enum GroupSparkFilter
    {
        Role =1,
        Department = 3,
        Team = 4,
        Position = 2
    }
}
