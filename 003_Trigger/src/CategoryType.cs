/*
 * Category filter ids, where All is 0, Other is 1 and RecognitionWall is 5.
 */
namespace Trigger
{
    public enum CategoryType
    {
        All = 0,
        Other = 1,
        RecognitionWall = 5
    }
}
