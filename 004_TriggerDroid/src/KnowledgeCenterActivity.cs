using Android.App;
using AndroidX.AppCompat.App;

namespace Trigger.Droid
{
    /// <summary>
    /// Knowledge center articles.
    /// </summary>
    [Activity(Label = "KnowledgeCenterActivity", MainLauncher = false, Theme = "@style/MyTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class KnowledgeCenterActivity : AppCompatActivity
    {
    }
}
