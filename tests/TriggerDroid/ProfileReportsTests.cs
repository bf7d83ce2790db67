/*
 * xUnit tests for the profile screen, the annual report and its history, a menu web page and the
 * crash handler, all driven through Host with results checked in app.Store. The tests share the
 * "TriggerServer" collection fixture. Each test builds a fresh TriggerDroidApp but signs in only
 * in the test or helper, as the user that test needs. OpenAnnualReport seeds an evaluation and two
 * sparks through the API before it opens the report screen.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Webkit;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Tests.Trigger;
using Trigger;
using Trigger.Droid;
using Xunit;

namespace Tests.TriggerDroid
{
    /// <summary>
    /// The profile, the annual report and its history, the menu's web pages and the crash report,
    /// driven as a new user would.
    /// </summary>
    [Collection("TriggerServer")]
    public class ProfileReportsTests : IDisposable
    {
        /// <summary>
        /// The seed user these tests sign in as, with the password and the EmpId used to read their
        /// record from the store.
        /// </summary>
        const string Sofia = "sofia.garcia@northwind.example";
        const string SofiaPassword = "SofiaGarcia@2025";
        const int SofiaEmpId = 5;

        readonly TriggerDroidApp app;

        public ProfileReportsTests(ApiCallHelperServer server)
        {
            app = new TriggerDroidApp(server);
        }

        public void Dispose()
        {
            app.Dispose();
        }

        /// <summary>
        /// Reads the text of a view found by its id on the current screen.
        /// </summary>
        string Text(string id) => app.Host.Find<TextView>(id).Text;

        void OpenProfile(string userName, string password)
        {
            app.SignInAs(userName, password);
            app.OpenTab("Menu");
            app.Host.Tap("menuProfileImageView");
            Assert.IsType<ProfileActivity>(app.Current);
        }

        [Fact]
        public void ProfileChangeIsStoredAndShownAgain()
        {
            OpenProfile(Sofia, SofiaPassword);
            app.Host.Type("editTextCity", "Salem");
            app.Host.Tap("buttonSave");

            Assert.Equal("Salem", app.Store.Employee(SofiaEmpId).WorkCity);
            app.Host.Back();
            app.Host.Tap("menuProfileImageView");
            // The saved city must still be there after leaving the profile and opening it again.
            Assert.Equal("Salem", Text("editTextCity"));
        }

        [Fact]
        public void InvalidPhoneOrZipGivesTheValidatorsMessageAndStoresNothing()
        {
            OpenProfile(Sofia, SofiaPassword);
            app.Host.Type("editTextPhoneNumber", "12345");
            app.Host.Tap("buttonSave");
            // Five digits are too few for a phone number, so the validator's message is shown.
            Assert.Equal("Phone Number must be atleast 7 digits.", app.LastToast);

            app.Host.Type("editTextPhoneNumber", "5550100105");
            app.Host.Type("editTextZipCode", "972");
            app.Host.Tap("buttonSave");
            Assert.Equal("Zip Code must be atleast 5 digits.", app.LastToast);
            // The stored zip still holds its seed value after both refused saves.
            Assert.Equal("97204", app.Store.Employee(SofiaEmpId).WorkZipcode);
        }

        [Fact]
        public void NewPictureIsStoredAndShownInTheMenu()
        {
            string picture = Path.Combine(app.DataDir, "me.png");
            // Writes a picture file from the embedded Base64 bytes for the picker to return.
            File.WriteAllBytes(picture, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNk+M9QDwADhgGAWjR9awAAAABJRU5ErkJggg=="));
            OpenProfile(Sofia, SofiaPassword);
            app.Host.Tap("textViewChoosePicture");
            app.Host.Pick(picture);

            string path = app.Store.Employee(SofiaEmpId).EmpImgPath;
            // The stored path ends in .jpg although a .png file was picked.
            Assert.EndsWith(".jpg", path);
            app.Host.Back();
            // The menu's screen dump names its image view together with the stored path.
            Assert.Contains("menuProfileImageView image=" + path, app.Host.Show());
        }

        [Fact]
        public void SmsNotificationsNeedTheVerifiedPhone()
        {
            OpenProfile(Sofia, SofiaPassword);
            app.Host.Tap("textViewCode");
            app.Host.TapRow("recyclerView_country_code", 0);
            app.Host.Check("switchSMSNotification", true);
            var sofia = app.Store.Employee(SofiaEmpId);
            // Turning the switch on sends a verification code to the phone as the last outbox
            // entry. The switch stays off until that code is verified.
            Assert.Equal("+15550100105: Your verification code is " + sofia.SmsCode, app.Store.Outbox.Last());
            Assert.False(app.Host.Find<CompoundButton>("switchSMSNotification").Checked);

            app.Host.Type("editTextCode", "000000");
            app.Host.Tap("buttonVerify");
            Assert.Equal("The verification code is not valid.", app.LastToast);
            app.Host.Type("editTextCode", sofia.SmsCode);
            app.Host.Tap("buttonVerify");

            Assert.True(sofia.PhoneConfirmed);
            Assert.True(sofia.OptForSms);
            Assert.True(app.Host.Find<CompoundButton>("switchSMSNotification").Checked);
        }

        [Fact]
        public void DarkModeIsStoredOnTheServerAndForTheScreens()
        {
            OpenProfile(Sofia, SofiaPassword);
            app.Host.Check("switchCompatThemes", true);

            Assert.Equal((int)Theme.Dark, app.Store.Employee(SofiaEmpId).MobileThemeMode);
            Assert.True(SharedPreference.GetBoolean(app.Current, "DarkMode"));
            // Turns the theme back off, so the stored dark mode does not carry into later tests.
            app.Host.Check("switchCompatThemes", false);
        }

        /// <summary>
        /// Daniel evaluates Sofia and gives her two sparks, then opens her dashboard as the
        /// employee list does and taps the report button.
        /// </summary>
        void OpenAnnualReport()
        {
            app.SignInAs(TriggerDroidApp.Manager, TriggerDroidApp.ManagerPassword);
            // The questions are read through the API, so the seeded assessment answers every
            // question with its first answer. Only the performance question gets a comment.
            var questions = app.Api.GetQuestionListApiCall(app.Key).Result.CategoryDataList.SelectMany(c => c.QuestionneriesList).ToList();
            app.Api.AssessmentApiCall(app.Key, new ModelAssessmentRequest
            {
                EmpId = SofiaEmpId, AssessmentBy = 102, CreatedBy = 102, AssessmentPeriod = "Quarterly", Remarks = "Strong quarter",
                AssessmentDate = DateTime.Now.ToString("MM-dd-yyyy HH:mm:ss", CultureInfo.InvariantCulture),
                AssessmentDetailList = questions.Select(q => new AssessmentDetail { QuestionId = q.Id, AnswerId = q.AnswerList[0].Id, Remarks = q.Id == (int)Comment.Performance ? "Closes every ticket" : null }).ToList()
            }).Wait();
            foreach (string remarks in new[] { "Ran the demo day", "Mentored the interns" })
                app.Api.AddNewSparkApiCall(app.Key, new AddNewSparkRequestModel { EmpIds = new List<int> { SofiaEmpId }, CategoryId = 1, ClassificationId = 1, Remarks = remarks, SparkPrivacy = (int)SparkPrivacy.Public }).Wait();

            // Starts the dashboard on the UI thread with the extras the employee list passes.
            // WaitIdle then lets it load before the report button is tapped.
            ActivityThread.RunOnUiThread(() =>
            {
                var intent = new Intent(app.Current, typeof(TeamMemberDashboardActivity));
                intent.PutExtra("empId", SofiaEmpId);
                intent.PutExtra("employeeFirstName", "Sofia");
                intent.PutExtra("employeeLastName", "Garcia");
                intent.PutExtra("empRelation", (int)EmployeeRelation.Direct);
                intent.PutExtra("departmentId", 2);
                intent.PutExtra("teamType", 2);
                intent.PutExtra("protectionLevel", 1);
                intent.PutExtra("JoiningDate", "2020-04-20T00:00:00");
                app.Current.StartActivity(intent);
            });
            app.Host.WaitIdle();
            app.Host.Tap("generateReportRelativeLayout");
            Assert.IsType<ActivityAnnualReport>(app.Current);
        }

        [Fact]
        public void AnnualReportHoldsScoresCommentsAndChosenSparksAndLandsInTheHistory()
        {
            OpenAnnualReport();
            app.Host.Select("spinnerYears", "\"" + DateTime.Now.Year + "\"");
            app.Host.Tap("buttonGetReport");
            // This test's spark and evaluation are the last rows.
            app.Host.TapRow("recyclerViewSpark", app.Host.Find<RecyclerView>("recyclerViewSpark").ChildCount - 1);
            app.Host.TapRow("recyclerViewComments", app.Host.Find<RecyclerView>("recyclerViewComments").ChildCount - 1);
            app.Host.Type("editTextLeaveComment", "A year to remember");

            string year = DateTime.Now.Year.ToString();
            // The expected values come from the API for the full current year, 1 January to 31
            // December. The grade remark is looked up by the returned rank.
            var expected = app.Api.GetAnnualReportDataApiCall(app.Key, year + "-01-01", year + "-12-31", SofiaEmpId, 102).Result.AnnualReportData;
            string remarks = app.Store.Seed.Grades.Single(g => g.Rank == expected.YearlyScoreRank).Remarks;
            Assert.Equal((expected.YearlyScoreRank, remarks), (Text("textViewScoreAnnual"), Text("textViewAnnualScoreRemark")));
            // The preview's URL points to a local HTML file, and it is read from disk.
            string html = File.ReadAllText(new Uri(app.Host.Find<WebView>("annualPreviewWebview").Url).LocalPath);
            foreach (string part in new[] { "A year to remember", expected.ScoreSummary, remarks, "Daniel Park", "Closes every ticket", "Strong quarter", "Mentored the interns" })
                Assert.Contains(part, html);
            Assert.DoesNotContain("Ran the demo day", html);

            app.Host.Tap("sendEmailButton");
            Assert.IsType<TeamMemberDashboardActivity>(app.Current);
            Assert.Contains(app.Store.Outbox, m => m == "sofia.garcia@northwind.example: Annual review report " + DateTime.Now.Year);
            string sent = System.Text.Encoding.UTF8.GetString(app.Store.Reports.Last().Document);
            Assert.Contains("OVERALL YEARLY SCORE", sent);
            Assert.Contains(remarks, sent);
            app.Host.Tap("reportsRelativeLayout");
            app.Host.TapRow("reportsHistoryExpandableListView", 0);
            // Expanding the first group shows one child, whose fields match the history entry
            // SetAdapter copied into it.
            Assert.Equal(new[] { "Annual Review Report " + DateTime.Now.Year, "Sofia Garcia", "Sent", "A year to remember" },
                new[] { "ReportName", "ChildName", "Status", "Remark" }.Select(Text));
        }

        [Fact]
        public void ExportDownloadsTheReportOfItsOwnGroup()
        {
            OpenAnnualReport();
            app.Host.Tap("buttonGetReport");
            app.Host.Type("editTextLeaveComment", "Kept for the file");
            app.Host.Tap("exportButton");
            app.Host.Tap("generateReportRelativeLayout");
            app.Host.Tap("buttonGetReport");
            app.Host.Type("editTextLeaveComment", "Sent to Sofia");
            app.Host.Tap("sendEmailButton");

            // Newest first: the sent report, then the saved one; both expanded.
            app.Host.Tap("reportsRelativeLayout");
            // Group 1 is expanded before group 0. Expanding 0 first would put its child at row 1,
            // so the second tap would hit a child instead of group 1. With both open, the rows are
            // group, child, group, child, so rows 1 and 3 are the children.
            app.Host.TapRow("reportsHistoryExpandableListView", 1);
            app.Host.TapRow("reportsHistoryExpandableListView", 0);
            var rows = app.Host.Find<ExpandableListView>("reportsHistoryExpandableListView");
            Assert.Equal(new[] { "Sent", "Download" }, new[] { 1, 3 }.Select(i => rows.GetChildAt(i).FindViewById<TextView>(Resource.Id.Status).Text));
            // Row 1 is the child of the newest group, the sent report. Its export downloads that
            // report's document.
            app.Host.TapRow("reportsHistoryExpandableListView", 1, "btn_export_report");

            string downloads = Path.Combine(app.DataDir, "external", "Download");
            Assert.Contains("Sent to Sofia", File.ReadAllText(Path.Combine(downloads, app.Store.Reports.Last().History.DocumentName)));
            // Only the one exported file is in Downloads.
            Assert.Single(Directory.GetFiles(downloads));

            // A report the server no longer holds is not said to be downloaded.
            app.Store.Reports.Last().History.DocumentName = "Moved.pdf";
            // The same export for a document the server no longer holds must end in the failure
            // toast.
            app.Host.TapRow("reportsHistoryExpandableListView", 1, "btn_export_report");
            Assert.Equal("Sorry, please try again. If the issue continues please contact support@helpdesk.example", app.LastToast);
        }

        [Fact]
        public void MenuPageOpensItsAddress()
        {
            app.SignInAs(Sofia, SofiaPassword);
            app.OpenTab("Menu");
            app.Host.Tap("layoutKnowledgeCenterMenu");
            Assert.Equal(ApiConstant.KnowledgeCenterUrl, app.Host.Find<WebView>("webView").Url);
        }

        [Fact]
        public void CrashOpensTheBugReportEmailAndEndsTheApp()
        {
            app.SignInAs(Sofia, SofiaPassword);
            int started = ActivityThread.ExternalIntents.Count;
            // Throws on the main looper so the app's crash handler runs. WaitIdle lets it finish.
            new Handler(Looper.MainLooper).Post(() => throw new InvalidOperationException("tab state lost"));
            app.Host.WaitIdle();

            // Exactly one external intent started after the crash, a send intent carrying the
            // exception message.
            Intent email = ActivityThread.ExternalIntents.Skip(started).Single();
            Assert.Equal(Intent.ActionSend, email.Action);
            Assert.Equal(new[] { "bugreports@mail.example" }, email.GetStringArrayExtra(Intent.ExtraEmail));
            Assert.Contains("tab state lost", email.GetStringExtra(Intent.ExtraText));
            // No current activity remains, so the app has ended.
            Assert.Null(app.Current);
            // The crash was the test's own; the fixture fails a test in which the app crashed.
            ActivityThread.Crashes.Clear();
        }
    }
}
