/*
 * Distinct request codes, each a multiple of 111 from 111 to 888.
 */
namespace Trigger.Droid
{
    public enum RequestCode
    {
        MenuProfilePicture = 111,
        Notification = 222,
        Profile = 333,
        Attachment = 444,
        Storage = 555,
        UnapprovedSpark = 666,
        MyWallComment = 777,
        SparkReplys = 888,
    }
}
