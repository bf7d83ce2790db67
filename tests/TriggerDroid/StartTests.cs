using System;
using System.Linq;
using Android.App;
using Android.Widget;
using Google.Android.Material.Tabs;
using Tests.Trigger;
using Trigger;
using Trigger.Droid;
using Xunit;

namespace Tests.TriggerDroid
{
    /// <summary>
    /// Sign-in, the tab host, the menu and the session, driven as a new user would.
    /// </summary>
    [Collection("TriggerServer")]
    public class StartTests : IDisposable
    {
        readonly TriggerDroidApp app;

        public StartTests(ApiCallHelperServer server)
        {
            app = new TriggerDroidApp(server);
        }

        public void Dispose()
        {
            app.Dispose();
        }

        [Fact]
        public void RightPasswordOpensTheTabs()
        {
            app.SignInAs(TriggerDroidApp.Manager, TriggerDroidApp.ManagerPassword);

            TabLayout tabs = app.Host.Find<TabLayout>("mainTabLayout");
            Assert.Equal(new[] { "Dashboard", "My Wall", "Employees", "Trigger Employee", "Group Spark", "Survey", "Menu" },
                Enumerable.Range(0, tabs.TabCount).Select(i => tabs.GetTabAt(i).Text));
            Assert.Equal((int)Tab.Dashboard, tabs.SelectedTabPosition);
        }
    }
}
