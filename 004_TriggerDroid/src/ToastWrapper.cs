/*
 * Shows a message as a short toast on the given context in one call.
 */
using Android.Content;
using Android.Widget;

namespace Trigger.Droid
{
    public static class ToastWrapper
    {
        public static void ShowToast(Context context, string message)
        {
            Toast.MakeText(context, message, ToastLength.Short).Show();
        }
    }
}
