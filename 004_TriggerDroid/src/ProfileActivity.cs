using Android.App;
using AndroidX.AppCompat.App;

namespace Trigger.Droid
{
    /// <summary>
    /// The signed-in user's profile; FragmentDialogCountryCode hands back the picked country code.
    /// </summary>
    [Activity(Label = "ProfileActivity", MainLauncher = false, Theme = "@style/MyTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class ProfileActivity : AppCompatActivity
    {
        public void SetCountryCode(string countryCode)
        {
        }
    }
}
