using Android.App;
using Android.Content.PM;

namespace Trigger.Droid
{
    /// <summary>
    /// How the Trigger process works (the app tips pages), from ApiConstant.TipsUrl.
    /// </summary>
    [Activity(Label = nameof(TriggerProcessActivity), MainLauncher = (false), Theme = "@style/MyTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class TriggerProcessActivity : WebPageActivity
    {
        public TriggerProcessActivity() : base("Trigger Process", ApiConstant.TipsUrl)
        {
        }
    }
}
