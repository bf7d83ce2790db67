using Android.App;
using AndroidX.AppCompat.App;

namespace Trigger.Droid
{
    /// <summary>
    /// Annual reports already sent for one employee.
    /// </summary>
    [Activity(Label = "ReportsHistoryActivity", MainLauncher = false, Theme = "@style/MyTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class ReportsHistoryActivity : AppCompatActivity
    {
    }
}
