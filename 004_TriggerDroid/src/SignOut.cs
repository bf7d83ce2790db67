using Android.Content;
using AndroidX.AppCompat.App;

namespace Trigger.Droid
{
    /// <summary>
    /// Ends the session: either forced by the server (402/403, shown as an alert first) or asked
    /// for by the user from the menu.
    /// </summary>
    public class SignOut
    {
        private readonly Context _context;

        public SignOut(Context context)
        {
            _context = context;
        }

        /// <summary>
        /// The alert cannot be cancelled; OK goes to the sign-in screen.
        /// </summary>
        public void ShowAlert(string message)
        {
            new AlertDialog.Builder(_context, Resource.Style.MyDialogTheme)
                .SetMessage(message)
                .SetCancelable(false)
                .SetPositiveButton("OK", async (sender, args) => await LoginRoute.GoToLogin(_context))
                .Show();
        }

        /// <summary>
        /// Tells the server to end this device's session, then goes to the sign-in screen whatever
        /// the answer.
        /// </summary>
        public async void ServiceCallSignOut()
        {
            Progress.Show(_context);
            await App.ApiCallHelper.LogoutApiCall(SharedPreference.GetString(_context, "authorizationKey"), SharedPreference.GetString(_context, "deviceId"));
            Progress.Dismiss();
            await LoginRoute.GoToLogin(_context);
        }
    }
}
