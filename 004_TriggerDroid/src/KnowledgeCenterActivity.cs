/*
 * Shows the knowledge center page by handing a title and ApiConstant.KnowledgeCenterUrl to the
 * WebPageActivity base constructor, adding no behavior of its own.
 */
using Android.App;
using Android.Content.PM;

namespace Trigger.Droid
{
    /// <summary>
    /// Knowledge center articles, from ApiConstant.KnowledgeCenterUrl.
    /// </summary>
    [Activity(Label = nameof(KnowledgeCenterActivity), MainLauncher = (false), Theme = "@style/MyTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class KnowledgeCenterActivity : WebPageActivity
    {
        public KnowledgeCenterActivity() : base("Knowledge Center", ApiConstant.KnowledgeCenterUrl)
        {
        }
    }
}
