using Android.App;
using AndroidX.AppCompat.App;

namespace Trigger.Droid
{
    /// <summary>
    /// Annual report of one employee.
    /// </summary>
    [Activity(Label = "ActivityAnnualReport", MainLauncher = false, Theme = "@style/MyTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class ActivityAnnualReport : AppCompatActivity
    {
    }
}
