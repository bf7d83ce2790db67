using Android.App;
using AndroidX.AppCompat.App;
using System.Threading.Tasks;

namespace Trigger.Droid
{
    /// <summary>
    /// Sparks given to one employee, with replies; edits come back from EditSparkDialogFragment.
    /// </summary>
    [Activity(Label = "SparkActivity", MainLauncher = false, Theme = "@style/MyTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class SparkActivity : AppCompatActivity
    {
        public Task EditSpark(int categoryId, int classificationId, string remarks, string cloudUrl, string fileName, string base64)
        {
            return Task.CompletedTask;
        }
    }
}
