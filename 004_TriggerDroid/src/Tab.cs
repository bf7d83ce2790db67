/*
 * Seven tabs numbered 0 to 6 with no gaps.
 */
namespace Trigger.Droid
{
	public enum Tab
	{
		Dashboard =0,
		MyWall = 1,
		Employees =2,
		TriggerEmployee = 3,
		GroupSpark =4,
		Survey = 5,
		Menu = 6
	}
}
