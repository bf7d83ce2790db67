using Android.App;
using AndroidX.AppCompat.App;

namespace Trigger.Droid
{
    /// <summary>
    /// Spark and trigger requests made to the signed-in user.
    /// </summary>
    [Activity(Label = "AssignedToMeActivity", MainLauncher = false, Theme = "@style/MyTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class AssignedToMeActivity : AppCompatActivity
    {
    }
}
