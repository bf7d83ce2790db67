using Android.App;
using AndroidX.AppCompat.App;
using System.Threading.Tasks;

namespace Trigger.Droid
{
    /// <summary>
    /// Sparks waiting for approval; RejectSparkRemarkDialogFragment hands back a rejection with its
    /// remark.
    /// </summary>
    [Activity(Label = "UnapprovedSparkActivity", MainLauncher = false, Theme = "@style/MyTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class UnapprovedSparkActivity : AppCompatActivity
    {
        public Task SparkApprovalData(SparkApproval sparkApproval, string remark)
        {
            return Task.CompletedTask;
        }
    }
}
