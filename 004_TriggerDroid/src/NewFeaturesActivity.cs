using Android.App;
using Android.Content.PM;

namespace Trigger.Droid
{
    /// <summary>
    /// What is new in the app, from ApiConstant.NewFeaturesUrl.
    /// </summary>
    [Activity(Label = nameof(NewFeaturesActivity), MainLauncher = (false), Theme = "@style/MyTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class NewFeaturesActivity : WebPageActivity
    {
        public NewFeaturesActivity() : base("New Features", ApiConstant.NewFeaturesUrl)
        {
        }
    }
}
