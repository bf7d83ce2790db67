/*
 * Opens notifications from the Menu tab and checks where each one leads and what the server
 * stored. The constructor does not sign in, so each fact signs in as its own user before calling
 * OpenNotification. One fact signs out afterwards and checks, as the manager, that the saved
 * location shows in the location list and its history. Another creates a request through the API
 * under a second user's key, then reads it as the recipient.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.Tabs;
using Tests.Trigger;
using Trigger;
using Trigger.Droid;
using Xunit;

namespace Tests.TriggerDroid
{
    /// <summary>
    /// The notifications screen from the menu: reading a notification and opening what it names,
    /// driven as a new user would.
    /// </summary>
    [Collection("TriggerServer")]
    public class NotificationTests : IDisposable
    {
        readonly TriggerDroidApp app;

        public NotificationTests(ApiCallHelperServer server)
        {
            app = new TriggerDroidApp(server);
        }

        public void Dispose()
        {
            app.Dispose();
        }

        /// <summary>
        /// Goes through the Menu tab, then the notifications entry, then the item whose quoted text
        /// equals the message.
        /// </summary>
        void OpenNotification(string message)
        {
            app.OpenTab("Menu");
            app.Host.Tap("notificationLinearLayout");
            app.Host.Tap("\"" + message + "\"");
        }

        [Fact]
        public void ChosenWorkLocationIsStored()
        {
            // The report answers the work-location notification by choosing Home.
            app.SignInAs(TriggerDroidApp.Report, TriggerDroidApp.ReportPassword);
            OpenNotification("Where are you working today?");
            app.Host.Tap("\"Home\"");
            app.Host.Tap("buttonSubmit");

            Assert.Equal("Your work location has been saved.", app.LastToast);
            // Saving returns the app to the main screen.
            Assert.IsType<MainActivity>(app.Current);
            app.OpenTab("Menu");
            app.Host.Tap("layoutSignOutMenu");
            // The sign-out dialog is confirmed with its positive button before the manager signs
            // in.
            app.Host.Press("positive");
            app.SignInAs(TriggerDroidApp.Manager, TriggerDroidApp.ManagerPassword);
            var reports = app.Host.Find<RecyclerView>("locationManagementRecyclerView");
            // Single throws unless exactly one shown row carries that name.
            var maya = Enumerable.Range(0, reports.ChildCount).Select(reports.GetChildAt).Single(r => r.FindViewById<TextView>(Resource.Id.tvName).Text == "Maya Singh");
            Assert.Equal("Home", maya.FindViewById<TextView>(Resource.Id.tvLocation).Text);
            // The history icon opens a screen titled with the employee, whose first row must show
            // Home.
            app.Host.TapRow("locationManagementRecyclerView", reports.IndexOfChild(maya), "ivViewHistory");
            Assert.Equal("Maya Singh", app.Host.Find<TextView>("TitleTextView").Text);
            Assert.Equal("Home", app.Host.Find<RecyclerView>("recyclerViewLocationHistory").GetChildAt(0).FindViewById<TextView>(Resource.Id.tvLocation).Text);
        }

        [Fact]
        public async Task SurveyNotificationOpensTheSurveyAndStoresTheAnswer()
        {
            app.SignInAs("noah.kim@northwind.example", "NoahKim@2025");
            OpenNotification("Please answer the survey: Engagement check");
            // The first answer in the survey's list is picked.
            app.Host.TapRow("recyclerView_survey_Answer", 0);
            app.Host.Tap("SubmitButton");

            Assert.Equal("Thank you, your survey has been submitted.", app.LastToast);
            Assert.IsType<MainActivity>(app.Current);
            // Read back from the server with ids 2 and 6, exactly one answer must be stored.
            var stored = (await app.Api.GetGlobalAssessmentSurvey(app.Key, 2, 6)).SurveyData.SubmittedSurveyAnswerDetails;
            Assert.Equal("Very satisfied", stored.Single().Answer);
        }

        [Fact]
        public async Task ReadNotificationIsMarkedReadAndBadgeDrops()
        {
            // A key for another user is fetched straight from the server, so the request can be
            // sent without going through the screens.
            string emmaKey = await app.Server.SignIn("emma.wilson@northwind.example", "EmmaWilson@2025");
            await app.Api.SendActionRequestApiCall(emmaKey, new SendActionRequestModel { EmpIdList = "6", ActionId = (int)global::Trigger.Action.TriggerEmployee, Remarks = "Please review my week" });
            // The newest notification for employee 6 is the one this request just produced.
            var request = app.Store.Notifications.Last(n => n.EmpId == 6);

            app.SignInAs("noah.kim@northwind.example", "NoahKim@2025");
            // The unread count for employee 6 is computed from the store after sign-in, and the
            // badge must show it.
            int unread = app.Store.Notifications.Count(n => n.EmpId == 6 && !n.MarkAs);
            Assert.Equal(unread.ToString(), app.Host.Find<TextView>("badgeCountTextView").Text);
            OpenNotification(request.Message);

            // Opening the notification marks that stored entry read, and the badge is then hidden.
            Assert.True(request.MarkAs);
            Assert.False(app.Host.Find<TextView>("badgeCountTextView").IsShown);
            // The request opens the Trigger employee tab on the employee who sent it.
            Assert.Equal((int)Tab.TriggerEmployee, app.Host.Find<TabLayout>("mainTabLayout").SelectedTabPosition);
            // The spinner must have the sender selected.
            Assert.Equal("Emma Wilson", app.Host.Find<Spinner>("employeesSpinner").SelectedItem.ToString());
        }
    }
}
