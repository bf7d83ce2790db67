/*
 * Drives the Android app's Dashboard tab as the seed's manager and compares each figure on screen
 * with the same call made straight to the server through app.Api with the session key. The
 * constructor signs in, so every fact starts on the manager dashboard. Dispose turns the network
 * back on before disposing the app, because one fact switches it off. Small helpers read text
 * views and list rows by id. Expected turns a server reply, plus the box texts shown before, into
 * the four box texts the screen should hold.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Tests.Trigger;
using Trigger;
using Trigger.Droid;
using TriggerServer;
using Xunit;

namespace Tests.TriggerDroid
{
    /// <summary>
    /// The Dashboard tab as the seed's manager sees it: the manager, team and own dashboards, the
    /// lists they open and the requests to managers, each compared with what the server computes.
    /// </summary>
    [Collection("TriggerServer")]
    public class DashboardTests : IDisposable
    {
        /// <summary>
        /// The server comes from the TriggerServer collection fixture and is shared by every class
        /// in that collection, so data written here stays visible to later facts.
        /// </summary>
        readonly TriggerDroidApp app;

        public DashboardTests(ApiCallHelperServer server)
        {
            app = new TriggerDroidApp(server);
            app.SignInAs(TriggerDroidApp.Manager, TriggerDroidApp.ManagerPassword);
        }

        public void Dispose()
        {
            // Connectivity is restored before disposal, since the offline fact leaves it off.
            app.Host.SetConnectivity(true);
            app.Dispose();
        }

        string Text(string id) => app.Host.Find<TextView>(id).Text;

        /// <summary>
        /// The texts a list's rows show in one of their views.
        /// </summary>
        string[] Rows(string list, int id)
        {
            var rows = app.Host.Find<RecyclerView>(list);
            // Only rows currently attached as children of the list are read. Rows that lack the
            // given view yield null and are dropped.
            return Enumerable.Range(0, rows.ChildCount).Select(i => rows.GetChildAt(i).FindViewById<TextView>(id)?.Text).Where(t => t != null).ToArray();
        }

        (string, string, string, string) Boxes() => (Text("reportsNumberTextView"), Text("reportsScoreTextView"), Text("organizationNumberTextView"), Text("organizationScoreTextView"));

        /// <summary>
        /// Asks the server directly for company 1, manager 2, the given year and a comma-separated
        /// department list, and takes the first entry. The first fact compares year 0 with the
        /// opening screen.
        /// </summary>
        async Task<ManagerDashBoardData> Server(int year, string departments) =>
            (await app.Api.PostManagerDashboardDataApiCall(app.Key, new ModelDashboard { CompanyId = 1, ManagerId = 2, YearId = year, DepartmentList = departments })).DashboardData[0];

        /// <summary>
        /// The boxes as the server computes them; a period without a grade keeps the grade shown
        /// before.
        /// </summary>
        static (string, string, string, string) Expected(ManagerDashBoardData data, (string, string, string, string) before) =>
            (data.DirectRptCnt.ToString(), data.directRptAvgScoreRank ?? before.Item2, data.orgRptCnt.ToString(), data.orgRptAvgScoreRank ?? before.Item4);

        /// <summary>
        /// Other tests take back the manager's evaluations of his direct reports, so the year
        /// before gets one of its own here: Emma of his team, on its first day, a C+.
        /// </summary>
        async Task EvaluateEmmaLastYear()
        {
            // The questions of every category are flattened into one list, so the assessment
            // answers each question once.
            var questions = (await app.Api.GetQuestionListApiCall(app.Key)).CategoryDataList.SelectMany(c => c.QuestionneriesList);
            // Every question gets the answer at index 2, so each answer list needs at least three
            // entries. The date is 1 January of the previous year at 10:00, in day-month-year
            // form.
            await app.Api.AssessmentApiCall(app.Key, new ModelAssessmentRequest
            {
                EmpId = 7, AssessmentBy = 102, CreatedBy = 102, AssessmentDate = "01-01-" + (DateTime.Now.Year - 1) + " 10:00:00",
                AssessmentDetailList = questions.Select(q => new AssessmentDetail { QuestionId = q.Id, AnswerId = q.AnswerList[2].Id }).ToList()
            });
        }

        [Fact]
        public async Task ManagerDashboardFollowsYearAndDepartments()
        {
            // Seeds a graded assessment in the previous year. The NotEqual on the organization
            // grade below relies on it.
            await EvaluateEmmaLastYear();
            var lastTwelveMonths = await Server(0, "1,2");
            // Nothing was shown before the opening screen, so a period without a grade is expected
            // to show an empty string.
            Assert.Equal(Expected(lastTwelveMonths, ("", "", "", "")), Boxes());

            int lastYear = DateTime.Now.Year - 1;
            // Captured before the switch, because Expected keeps these grades when the new period
            // has none.
            var beforeYear = Boxes();
            app.Host.Tap("selectYearRelativeLayout");
            // Picker items are tapped by their quoted label text.
            app.Host.Tap("\"" + lastYear + "\"");
            var yearData = await Server(lastYear, "1,2");
            Assert.Equal(Expected(yearData, beforeYear), Boxes());
            Assert.NotEqual(lastTwelveMonths.orgRptAvgScoreRank, yearData.orgRptAvgScoreRank);

            var beforeDepartments = Boxes();
            app.Host.Tap("selectDepartmentRelativeLayout");
            // Both departments start selected. Tapping Sales, which is department 2 as
            // EmployeeListTests' filter shows, deselects it, so the server is asked with "1"
            // alone.
            app.Host.Tap("\"Sales\"");
            app.Host.Tap("buttonApply");
            Assert.Equal(Expected(await Server(lastYear, "1"), beforeDepartments), Boxes());
            // With only department 1 selected, there are three direct reports, and the department
            // count label reads "+ 1".
            Assert.Equal(("3", "+ 1"), (Text("reportsNumberTextView"), Text("departmentCountTextView")));
        }

        [Fact]
        public void DashboardShowsWhenTheAppStartsOffline()
        {
            // The network is off before Start, so the launch runs offline from its first request.
            app.Host.SetConnectivity(false);
            app.Start();

            // The app warns with a toast but still lays out the dashboard, including its year
            // selector.
            Assert.Equal("Please check your network connection!", app.LastToast);
            Assert.NotNull(app.Host.Find("selectYearRelativeLayout"));
        }

        [Fact]
        public async Task GradeBarListsThoseDirectReports()
        {
            // Fetches the grade A list straight from the server, with the default search text and
            // the same two departments the dashboard opens with.
            var graded = (await app.Api.GetEmployeeListGradeWiseApiCall(app.Key, "0", 1, 2, "A", 1, AppConstant.DefaultSearchText, "1,2")).EmployeeData;

            // The A bar's label is the size of that list.
            Assert.Equal(graded.Count.ToString(), Text("TextViewAChart"));
            app.Host.Tap("FrameLayoutA");

            // The names must match the server's order, not only its set.
            Assert.Equal(graded.Select(e => e.FirstName + " " + e.LastName), Rows("employeesExpandableListView", Resource.Id.textViewEmpName));
        }

        [Fact]
        public async Task TeamDashboardFollowsTheYear()
        {
            await EvaluateEmmaLastYear();
            // Spinner items are chosen by their quoted label.
            app.Host.Select("spinnerDashboard", "\"Team Dashboard\"");
            string year = DateTime.Now.Year.ToString(), lastYear = (DateTime.Now.Year - 1).ToString();
            // The team dashboard opens on the current year and the seed's team.
            Assert.Equal((year, "Mobile App"), (Text("yearTextView"), Text("teamName")));
            // Team 1's score for the current year, taken from the first entry.
            var thisYearScore = (await app.Api.GetTeamDashboardApiCall(app.Key, 1, year, 1)).TeamDashboardData.TeamAvgScore[0].TeamAvgscoreRank;
            Assert.Equal(thisYearScore, Text("averageScoreTextView"));

            app.Host.Tap("selectYearRelativeLayout");
            app.Host.Tap("\"" + lastYear + "\"");

            var lastYearScore = (await app.Api.GetTeamDashboardApiCall(app.Key, 1, lastYear, 1)).TeamDashboardData.TeamAvgScore[0].TeamAvgscoreRank;
            Assert.Equal(lastYearScore, Text("averageScoreTextView"));
            // This holds only because EvaluateEmmaLastYear gave the previous year a grade of its
            // own.
            Assert.NotEqual(thisYearScore, lastYearScore);
        }

        [Fact]
        public async Task MyDashboardShowsOwnScores()
        {
            app.Host.Select("spinnerDashboard", "\"My Dashboard\"");

            // Four values of the manager's own dashboard model must each match a text view, with
            // the rating count compared as a string.
            var mine = (await app.Api.GetMyDashboardDataApiCall(app.Key)).MyDashboardData.EmployeeDashboardModel;
            Assert.Equal((mine.lastScoreRank, mine.currentYrAvgScoreRank, mine.noOfRatings.ToString(), mine.lastScoreSummary),
                (Text("currentScoreTextView"), Text("averageScoreTextView"), Text("TextViewCurrentYearRatings"), Text("TextViewLastScoreSummary")));
            // With data present, the no-data label must stay hidden.
            Assert.False(app.Host.Find<TextView>("textViewNoData").IsShown);
        }

        [Fact]
        public void SparkRequestReachesTheManagerAndMyRequests()
        {
            app.Host.Select("spinnerDashboard", "\"My Dashboard\"");
            app.Host.Tap("requestRelativeLayout");
            app.Host.Tap("sparkRequestCardView");
            app.Host.Tap("button_dialog_select_manager_apply");
            // Applying with no manager ticked is refused, and the dialog stays open for the next
            // taps.
            Assert.Equal("Please select at least one manager.", app.LastToast);

            app.Host.Tap("\"Olivia Reed\"");
            app.Host.Type("edittext_dialog_manager_remark", "Please spark my quarter");
            app.Host.Tap("button_dialog_select_manager_apply");

            Assert.Equal("Your request has been sent.", app.LastToast);
            // The newest stored request must carry employee 2 as sender, employee 1 as the chosen
            // manager, the spark action id and the typed remark.
            var request = app.Store.Requests.Last();
            // The global:: prefix is needed because, under using System, a bare Action would
            // resolve to System.Action.
            Assert.Equal((2, 1, (int)global::Trigger.Action.SparkAnEmployee, "Please spark my quarter"), (request.Employee.EmpId, request.Manager.EmpId, request.ActionId, request.Remarks));
            app.Host.Tap("relativeLayoutMyRequest");
            // The remark then shows among the rows of the My Request list.
            Assert.Contains("Please spark my quarter", Rows("recyclerviewCreateRequest", Resource.Id.textViewRemark));
        }

        [Fact]
        public void RequestsAssignedToMeSplitPendingFromDone()
        {
            // Two requests to employee 2 go straight into the store, one open and one with
            // Completed set, before the dashboard is opened so that it loads them.
            app.Store.Requests.Add(new ActionRequest { Id = app.Store.NextId(), Employee = app.Store.Employee(3), Manager = app.Store.Employee(2), ActionId = 1, Remarks = "Please review my sprint", Created = DateTime.Now });
            app.Store.Requests.Add(new ActionRequest { Id = app.Store.NextId(), Employee = app.Store.Employee(4), Manager = app.Store.Employee(2), ActionId = 2, Remarks = "Thanks for the spark", Created = DateTime.Now, Completed = true });
            app.Host.Select("spinnerDashboard", "\"My Dashboard\"");

            // The current list shows only the open request.
            app.Host.Tap("relativeLayoutCurrentRequest");
            Assert.Contains("Please review my sprint", Rows("recyclerViewMyRequest", Resource.Id.textViewRemark));
            Assert.DoesNotContain("Thanks for the spark", Rows("recyclerViewMyRequest", Resource.Id.textViewRemark));
            // The history view shows only the completed request.
            app.Host.Tap("textviewMyRequestHistory");
            Assert.Contains("Thanks for the spark", Rows("recyclerViewMyRequest", Resource.Id.textViewRemark));
            Assert.DoesNotContain("Please review my sprint", Rows("recyclerViewMyRequest", Resource.Id.textViewRemark));
        }
    }
}
