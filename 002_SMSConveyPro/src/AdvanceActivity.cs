using Android.App;
using Android.OS;

namespace SMSConveyPro
{
    /// <summary>
    /// Advanced settings screen opened from a rule. It sets no result.
    /// </summary>
    [Activity(Label = "SMSConvey",
              MainLauncher = false,
              Icon = "@drawable/conveysmsicon")]
    public class AdvanceActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.Advanced);
        }
    }
}
