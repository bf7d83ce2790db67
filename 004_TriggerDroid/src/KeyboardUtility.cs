using Android.App;
using Android.Content;
using Android.Views.InputMethods;

namespace Trigger.Droid
{
    public static class KeyboardUtility
    {
        /// <summary>
        /// Hides the soft keyboard of the view that has the focus; without a focused view there is
        /// nothing to hide.
        /// </summary>
        public static void HideKeyBoard(Activity activity)
        {
            var view = activity.CurrentFocus;
            if (view != null)
            {
                var inputMethodManager = (InputMethodManager)activity.GetSystemService(Context.InputMethodService);
                inputMethodManager.HideSoftInputFromWindow(view.WindowToken, HideSoftInputFlags.None);
            }
        }
    }
}
