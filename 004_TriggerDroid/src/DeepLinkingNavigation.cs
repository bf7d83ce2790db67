/*
 * Starts the screen for a deep link: action 2 opens SparkActivity, and any other action opens
 * MainActivity marked as a Trigger notification. Both receive the same ids and flags.
 */
using Android.Content;

namespace Trigger.Droid
{
    public static class DeepLinkingNavigation
    {
        public static void Navigate(Context context, int actionId, int requestId, int empId, int managerId)
        {
            Intent intent;
            if (actionId == 2)
            {
                intent = new Intent(context, typeof(SparkActivity));
                intent.PutExtra("requestRctionId", actionId);
            }
            else
            {
                intent = new Intent(context, typeof(MainActivity));
                intent.PutExtra("notificationType", (int)NotificationType.Trigger);
            }
            
            intent.PutExtra("empId", empId);
            intent.PutExtra("managerId", managerId);
            intent.PutExtra("requestId", requestId);
            intent.PutExtra("isFromNotification", false);
            intent.PutExtra("isFromDeepLinking", true);
            // ClearTask together with NewTask drops the app's existing task, so the opened screen
            // becomes its only activity.
            intent.SetFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask);
            context.StartActivity(intent);
        }
    }
}
