using Android.App;
using AndroidX.AppCompat.App;

namespace Trigger.Droid
{
    /// <summary>
    /// Spark and trigger requests the signed-in user made.
    /// </summary>
    [Activity(Label = "MyRequestActivity", MainLauncher = false, Theme = "@style/MyTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class MyRequestActivity : AppCompatActivity
    {
    }
}
