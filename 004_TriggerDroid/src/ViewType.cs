/*
 * Group and Child take the implicit values 0 and 1.
 */
namespace Trigger.Droid
{
    public enum ViewType
    {
        Group,
        Child
    }
}
