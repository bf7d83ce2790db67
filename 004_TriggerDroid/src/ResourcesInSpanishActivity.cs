using Android.App;
using AndroidX.AppCompat.App;

namespace Trigger.Droid
{
    /// <summary>
    /// Resources in Spanish.
    /// </summary>
    [Activity(Label = "ResourcesInSpanishActivity", MainLauncher = false, Theme = "@style/MyTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class ResourcesInSpanishActivity : AppCompatActivity
    {
    }
}
