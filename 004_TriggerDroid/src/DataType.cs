/*
 * Contract for any item that reports its own integer item type.
 */
namespace Trigger.Droid
{
    public interface DataType
    {
        int GetItemType();
    }
}
