/*
 * Drives the Employees tab as the seed's manager and compares the list and its dialogs with the
 * server's store through app.Store. The constructor signs in and lands on that tab before each
 * fact. Names reads the shown rows. Expand taps one row so that its child row, which holds the
 * salary editor and the dashboard button, can be reached by index. One fact grows the shared seed
 * with extra employees and removes them in finally, so later facts see the original data.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Tests.Trigger;
using Trigger;
using Trigger.Droid;
using Xunit;

namespace Tests.TriggerDroid
{
    /// <summary>
    /// The Employees tab as the seed's manager uses it: filtering, paging, editing a salary and
    /// opening a team member's dashboard.
    /// </summary>
    [Collection("TriggerServer")]
    public class EmployeeListTests : IDisposable
    {
        readonly TriggerDroidApp app;

        public EmployeeListTests(ApiCallHelperServer server)
        {
            app = new TriggerDroidApp(server);
            app.SignInAs(TriggerDroidApp.Manager, TriggerDroidApp.ManagerPassword);
            app.OpenTab("Employees");
        }

        public void Dispose()
        {
            app.Dispose();
        }

        string Text(string id) => app.Host.Find<TextView>(id).Text;

        /// <summary>
        /// Unlike the Rows helper in DashboardTests, this keeps nulls, so indexes match row
        /// positions; Expand relies on that.
        /// </summary>
        string[] Names()
        {
            var rows = app.Host.Find<RecyclerView>("employeesExpandableListView");
            return Enumerable.Range(0, rows.ChildCount).Select(i => rows.GetChildAt(i).FindViewById<TextView>(Resource.Id.textViewEmpName)?.Text).ToArray();
        }

        /// <summary>
        /// Expands an employee's row; their child row is the next one.
        /// </summary>
        int Expand(string name)
        {
            // The name must be on screen; otherwise IndexOf gives -1.
            int row = Array.IndexOf(Names(), name);
            app.Host.TapRow("employeesExpandableListView", row);
            return row + 1;
        }

        [Fact]
        public void FilterListsOnlyThatDepartment()
        {
            var organization = app.Store.Organization(app.Store.Employee(2));
            // Both sides are sorted, so only the set of names is compared. Store.Name builds the
            // full name that the rows show.
            Assert.Equal(organization.Select(TriggerServer.Store.Name).OrderBy(n => n), Names().OrderBy(n => n));

            app.Host.Tap("FilterEmployeeListImageView");
            app.Host.Select("spinnerDepartment", "\"Sales\"");
            app.Host.Tap("buttonApply");

            // Sales is department 2 in the seed.
            Assert.Equal(organization.Where(e => e.DepartmentId == 2).Select(TriggerServer.Store.Name).OrderBy(n => n), Names().OrderBy(n => n));
        }

        [Fact]
        public void SalaryWithLettersIsRefusedAndGoodOneIsStored()
        {
            // Expand returns the child row index, which is used to reach the salary editor.
            int child = Expand("Lucas Brown");
            app.Host.TapRow("employeesExpandableListView", child, "linearLayoutEditSalary");
            // The dialog opens on the current salary with a thousands separator, so 91000 shows as
            // 91,000.
            Assert.Equal("91,000", Text("dialogDataEditText"));
            app.Host.Type("dialogDataEditText", "12345678901234567890");
            // A 20-digit entry is kept in full, so the field does not cap its length.
            Assert.Equal("12345678901234567890", Text("dialogDataEditText"));

            app.Host.Type("dialogDataEditText", "12ab");
            app.Host.Tap("profileDialogDataUpdateButton");
            // The toast must equal the validator's message for the same text, and employee 4's
            // stored salary must stay 91000.
            Assert.Equal(ValidationSalary.Validate("12ab"), app.LastToast);
            Assert.Equal(91000m, app.Store.Employee(4).CurrentSalary);

            app.Host.Type("dialogDataEditText", "101500");
            app.Host.Tap("profileDialogDataUpdateButton");
            Assert.Equal("Salary updated successfully.", app.LastToast);
            Assert.Equal(101500m, app.Store.Employee(4).CurrentSalary);
            // After the update, the row shows 101500 as 101,500.
            Assert.Equal("101,500", Text("textViewCurrentSalary"));
        }

        [Fact]
        public void ListEndLoadsTheNextPage()
        {
            // Adds one page's worth of active direct reports of employee 2, with ids from 901 up,
            // so the list needs a second page.
            var added = Enumerable.Range(1, AppConstant.PageSize).Select(i => new TriggerServer.SeedEmployee { EmpId = 900 + i, FirstName = "Zoe", LastName = "Page " + i, ManagerId = 2, RoleId = 5, Active = true }).ToList();
            app.Store.Seed.Employees.AddRange(added);
            try
            {
                app.OpenTab("Employees");
                // Before scrolling, only one page of rows is shown.
                Assert.Equal(AppConstant.PageSize, Names().Length);
                app.Host.Scroll("employeesExpandableListView");
                // Scrolling to the end loads the rest, so the row count equals employee 2's whole
                // organization.
                Assert.Equal(app.Store.Organization(app.Store.Employee(2)).Count, Names().Length);
            }
            finally
            {
                // The added employees are removed even when an assertion fails, because the seed
                // is shared with other facts.
                app.Store.Seed.Employees.RemoveAll(added.Contains);
            }
        }

        [Fact]
        public async Task RowOpensTheMembersDashboard()
        {
            int child = Expand("Sofia Garcia");
            app.Host.TapRow("employeesExpandableListView", child, "buttonEmployeeDashboard");

            Assert.IsType<TeamMemberDashboardActivity>(app.Current);
            // Server dashboard data for employee 5, with the other ids as given, is the reference
            // for the member's screen.
            var sofia = (await app.Api.GetDashboardDataApiCall(app.Key, 5, 1, 102)).DashboardData[0];
            Assert.Equal(("Sofia Garcia", sofia.LastScoreRank, sofia.CurrentYrAvgScoreRank, sofia.NoOfRatings.ToString()),
                (Text("TitleTextView"), Text("currentScore_textView"), Text("averageScore_textView"), Text("CurrentYearTextView")));
            // A direct report's sparks may be seen and sent.
            Assert.True(app.Host.Find("sparkRelativeLayout").IsShown);
        }
    }
}
