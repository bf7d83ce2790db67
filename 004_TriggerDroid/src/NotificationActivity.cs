using Android.App;
using AndroidX.AppCompat.App;

namespace Trigger.Droid
{
    /// <summary>
    /// The signed-in user's notifications.
    /// </summary>
    [Activity(Label = "NotificationActivity", MainLauncher = false, Theme = "@style/MyTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class NotificationActivity : AppCompatActivity
    {
    }
}
