using System;
using System.Linq;
using System.Threading.Tasks;
using Android.Widget;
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

        void OpenNotification(string message)
        {
            app.OpenTab("Menu");
            app.Host.Tap("notificationLinearLayout");
            app.Host.Tap("\"" + message + "\"");
        }

        [Fact]
        public void ChosenWorkLocationIsStored()
        {
            app.Store.Notify(app.Store.Employee(7), NotificationType.UpdateWorkLocation, "Where do you work today?", null);
            app.SignInAs("emma.wilson@northwind.example", "EmmaWilson@2025");
            OpenNotification("Where do you work today?");
            app.Host.Tap("\"Home\"");
            app.Host.Tap("buttonSubmit");

            Assert.Equal("Your work location has been saved.", app.LastToast);
            Assert.IsType<MainActivity>(app.Current);
            var stored = app.Store.WorkLocations.Single(w => w.Employee.EmpId == 7 && w.Date.Date == DateTime.Today);
            Assert.Equal(2, stored.WorkLocationId);
        }

        [Fact]
        public async Task ReadNotificationIsMarkedReadAndBadgeDrops()
        {
            string emmaKey = await app.Server.SignIn("emma.wilson@northwind.example", "EmmaWilson@2025");
            await app.Api.SendActionRequestApiCall(emmaKey, new SendActionRequestModel { EmpIdList = "6", ActionId = (int)global::Trigger.Action.TriggerEmployee, Remarks = "Please review my week" });
            var request = app.Store.Notifications.Last(n => n.EmpId == 6);
            int unread = app.Store.Notifications.Count(n => n.EmpId == 6 && !n.MarkAs);

            app.SignInAs("noah.kim@northwind.example", "NoahKim@2025");
            Assert.Equal(unread.ToString(), app.Host.Find<TextView>("badgeCountTextView").Text);
            OpenNotification(request.Message);

            Assert.True(request.MarkAs);
            Assert.False(app.Host.Find<TextView>("badgeCountTextView").IsShown);
            // The request opens the Trigger employee tab on the employee who sent it.
            Assert.Equal((int)Tab.TriggerEmployee, app.Host.Find<TabLayout>("mainTabLayout").SelectedTabPosition);
            Assert.Equal("Emma Wilson", app.Host.Find<Spinner>("employeesSpinner").SelectedItem.ToString());
        }
    }
}
