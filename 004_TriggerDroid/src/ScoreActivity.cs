using Android.App;
using AndroidX.AppCompat.App;

namespace Trigger.Droid
{
    /// <summary>
    /// Score of the evaluation just submitted.
    /// </summary>
    [Activity(Label = "ScoreActivity", MainLauncher = false, Theme = "@style/MyTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class ScoreActivity : AppCompatActivity
    {
    }
}
