using Android.App;
using Android.OS;
using AndroidX.AppCompat.App;

namespace Trigger.Droid
{
    /// <summary>
    /// The sign-in screen, where the app starts and where a finished session returns to.
    /// </summary>
    [Activity(Label = "Trigger", MainLauncher = true, Theme = "@style/MyTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class LoginActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }
    }
}
