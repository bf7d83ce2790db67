/*
 * A portrait-locked screen whose page loading and display come entirely from WebPageActivity. The
 * parameterless constructor only passes up a fixed title and address.
 */
using Android.App;
using Android.Content.PM;

namespace Trigger.Droid
{
    /// <summary>
    /// Resources in Spanish, from ApiConstant.ResourcesInSpanishUrl.
    /// </summary>
    [Activity(Label = nameof(ResourcesInSpanishActivity), MainLauncher = (false), Theme = "@style/MyTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ResourcesInSpanishActivity : WebPageActivity
    {
        public ResourcesInSpanishActivity() : base("Resources in Spanish", ApiConstant.ResourcesInSpanishUrl)
        {
        }
    }
}
