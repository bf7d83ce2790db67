/*
 * Dimension kinds numbered 1 to 5; GroupSparkFilter reuses 1, 3 and 4 for the same names.
 */
namespace Trigger
{
    public enum Dimension
    {
        Role=1,
        Relation=2,
        Department=3,
        Team=4,
        Protection=5
    }
}
