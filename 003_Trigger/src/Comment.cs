/*
 * Comment type ids; these numbers differ from AppConstant's category ids 1 to 3.
 */
namespace Trigger
{
    public enum Comment
    {
        Performance = 5,
        Attitude = 10,
        Maintenance = 13,
        General =0
    }
}
