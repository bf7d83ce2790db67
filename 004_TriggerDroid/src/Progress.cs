using Android.Content;

namespace Trigger.Droid
{
    /// <summary>
    /// The one loader of the app: a CustomProgress for the screen that asked last. Dismiss closes
    /// it whichever screen calls.
    /// </summary>
    public static class Progress
    {
        private static CustomProgress _customProgress;

        public static void Show(Context context, string title = null)
        {
            _customProgress?.Dismiss();
            _customProgress = new CustomProgress(context);
            _customProgress.Show(title);
        }

        public static void Dismiss()
        {
            _customProgress?.Dismiss();
        }
    }
}
