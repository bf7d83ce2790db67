using Android.App;
using AndroidX.AppCompat.App;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Trigger.Droid
{
    /// <summary>
    /// Evaluation comments of one employee; edits come back from EditCommentFragmentDialog and the
    /// survey from SurveyFragment.
    /// </summary>
    [Activity(Label = "DashboardCommentsActivity", MainLauncher = false, Theme = "@style/MyTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class DashboardCommentsActivity : AppCompatActivity
    {
        public Task EditComment(ModelEditCommentRequest modelEditCommentRequest)
        {
            return Task.CompletedTask;
        }

        public void GoToScoreScreen()
        {
        }

        public void SubmitSurvey(List<SurveyQuestionAnswer> surveyQuestionAnswers)
        {
        }
    }
}
