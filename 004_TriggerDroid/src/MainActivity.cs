using Android.App;
using Android.OS;
using Android.Views;
using AndroidX.AppCompat.App;
using Google.Android.Material.Tabs;

namespace Trigger.Droid
{
    /// <summary>
    /// The signed-in home: one tab per Tab value.
    /// </summary>
    [Activity(Label = "MainActivity", MainLauncher = false, Theme = "@style/MyTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class MainActivity : AppCompatActivity
    {
        public enum Tabs
        {
            Track = (int)Tab.Dashboard
        }

        public TabLayout MainTabLayout { get; private set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public void UpdateBadgeCount()
        {
        }

        public void SetEmployeeListFragment(string yearApi, int empId, string month, string grade)
        {
        }

        public void RedirectToDashboard()
        {
        }

        public void Settitle(string title)
        {
        }

        public void HandleDraftIcon(ViewStates visibility)
        {
        }
    }
}
