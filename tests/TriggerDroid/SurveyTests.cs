/*
 * Drives the Survey tab as seed users: opening the active survey, filling in its form and
 * submitting, then checking the result on screen and on the server. OpenSurveyAndWriteRemark
 * covers the shared steps up to the free-form answer of the second question. The first test then
 * answers the first question and submits, while the second leaves it unanswered. The two tests
 * sign in as different users, because a submitted survey leaves that user's list.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.Widget;
using Tests.Trigger;
using Trigger.Droid;
using Xunit;

namespace Tests.TriggerDroid
{
    /// <summary>
    /// The Survey tab: taking part in an active survey through its form, driven as a new user
    /// would.
    /// </summary>
    [Collection("TriggerServer")]
    public class SurveyTests : IDisposable
    {
        readonly TriggerDroidApp app;

        public SurveyTests(ApiCallHelperServer server)
        {
            app = new TriggerDroidApp(server);
        }

        public void Dispose()
        {
            app.Dispose();
        }

        /// <summary>
        /// Opens "Engagement check" from the Survey tab and writes the free-form answer of its
        /// second question.
        /// </summary>
        void OpenSurveyAndWriteRemark(string remark)
        {
            app.OpenTab("Survey");
            app.Host.Tap("\"Engagement check\"");
            app.Host.Tap("participateButton");
            // Row index 1 is the second question, whose comment field is typed into next.
            app.Host.TapRow("SurveyRecyclerView", 1, "relativeLayout_question");
            app.Host.Type("editText_comment", remark);
        }

        [Fact]
        public async Task AnsweredSurveyIsStoredAndLeavesTheList()
        {
            app.SignInAs("sofia.garcia@northwind.example", "SofiaGarcia@2025");
            OpenSurveyAndWriteRemark("More focus time");
            // Row 0 is the first question; answer row 1 is the choice that is read back below as
            // Satisfied.
            app.Host.TapRow("SurveyRecyclerView", 0, "relativeLayout_question");
            app.Host.TapRow("recyclerView_survey_Answer", 1);
            app.Host.Tap("SubmitButton");

            Assert.IsType<MainActivity>(app.Current);
            Assert.Equal("Thank you, your survey has been submitted.", app.LastToast);
            // The empty-list text being shown means the submitted survey has left the list.
            Assert.True(app.Host.Find<TextView>("noDataTextView").IsShown);
            // The answers are read back from the server through the API with the current key, and
            // they are expected in question order.
            var stored = (await app.Api.GetGlobalAssessmentSurvey(app.Key, 2, 5)).SurveyData.SubmittedSurveyAnswerDetails;
            Assert.Equal(new[] { "Satisfied", "More focus time" }, stored.Select(a => a.Answer));
        }

        [Fact]
        public void UnansweredMandatoryQuestionIsRefused()
        {
            app.SignInAs("emma.wilson@northwind.example", "EmmaWilson@2025");
            OpenSurveyAndWriteRemark("Fewer meetings");
            app.Host.Tap("SubmitButton");

            Assert.Equal("Please select one answer from mandatory questions.", app.LastToast);
            // The form stays open, and the Store holds no submission from employee 7.
            Assert.IsType<NotificationHandlerActivity>(app.Current);
            Assert.NotNull(app.Host.Find("SubmitButton"));
            Assert.DoesNotContain(app.Store.Submissions, s => s.Employee.EmpId == 7);
        }
    }
}
