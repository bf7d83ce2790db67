using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.LocalBroadcastManager.Content;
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

        private TextView _titleTextView;
        private TextView _badgeCountTextView;
        private ImageView _draftImageView;
        private MyWallNotificationReceiver _myWallNotificationReceiver;

        // Set by a deep link (DeepLinkingNavigation) for the first Trigger employee screen only.
        private int _triggerEmpId;
        private int _managerId;
        private int _requestId;
        private bool _isFromDeepLinking;

        // Set by SetEmployeeListFragment for the next employee list shown.
        private Bundle _employeeListArguments;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_main);
            new ExceptionHandler(this);
            CheckForceApplicationUpdate();

            UIReference();

            _triggerEmpId = Intent.GetIntExtra("empId", 0);
            _managerId = Intent.GetIntExtra("managerId", 0);
            _requestId = Intent.GetIntExtra("requestId", 0);
            _isFromDeepLinking = Intent.GetBooleanExtra("isFromDeepLinking", false);

            // NotifyMyWallService polls for new wall posts and broadcasts "MyWallNotification";
            // it keeps running across screens, so it is started only once.
            _myWallNotificationReceiver = new MyWallNotificationReceiver(this);
            LocalBroadcastManager.GetInstance(this).RegisterReceiver(_myWallNotificationReceiver, new IntentFilter("MyWallNotification"));
            if (!CheckActiveService.IsServiceRunning(this, typeof(NotifyMyWallService)))
            {
                StartService(new Intent(this, typeof(NotifyMyWallService)));
            }

            SetTabs();
        }

        protected override void OnResume()
        {
            base.OnResume();
            UpdateBadgeCount();
        }

        protected override void OnDestroy()
        {
            LocalBroadcastManager.GetInstance(this).UnregisterReceiver(_myWallNotificationReceiver);
            base.OnDestroy();
        }

        /// <summary>
        /// The evaluation screen starts its file picker on this activity (FragmentAssessment.FindFiles).
        /// </summary>
        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (SupportFragmentManager.FindFragmentById(Resource.Id.contentsFrameLayout) is FragmentAssessment fragmentAssessment)
            {
                fragmentAssessment.OnActivityResult(requestCode, (int)resultCode, data);
            }
        }

        private void UIReference()
        {
            _titleTextView = FindViewById<TextView>(Resource.Id.textViewTitle);
            _badgeCountTextView = FindViewById<TextView>(Resource.Id.badgeCountTextView);
            _draftImageView = FindViewById<ImageView>(Resource.Id.draftImageView);
            // The drafted evaluations open as comments, each of which can be published.
            _draftImageView.Click += (s, e) =>
            {
                Intent intent = new Intent(this, typeof(DashboardCommentsActivity));
                intent.PutExtra("isFromMenu", true);
                StartActivity(intent);
            };
            MainTabLayout = FindViewById<TabLayout>(Resource.Id.mainTabLayout);
            // Sparks sent by SMS wait for a manager's (or an admin's) approval.
            var unapprovedSparksFrameLayout = FindViewById<FrameLayout>(Resource.Id.unapprovedSparksFrameLayout);
            unapprovedSparksFrameLayout.Visibility = SharedPreference.GetBoolean(this, "manager") || SharedPreference.GetBoolean(this, "admin") ? ViewStates.Visible : ViewStates.Gone;
            unapprovedSparksFrameLayout.Click += (s, e) => StartActivity(new Intent(this, typeof(UnapprovedSparkActivity)));
        }

        /// <summary>
        /// One tab per Tab value, in its order, so a Tab value is also its tab's index. A
        /// notification of type 2 (a Trigger request) opens on the Trigger employee tab, anything
        /// else on the dashboard.
        /// </summary>
        private void SetTabs()
        {
            MainTabLayout.AddTab(MainTabLayout.NewTab().SetText("Dashboard"), false);
            MainTabLayout.AddTab(MainTabLayout.NewTab().SetText(Resource.String.strtitle_my_Wall), false);
            MainTabLayout.AddTab(MainTabLayout.NewTab().SetText("Employees"), false);
            MainTabLayout.AddTab(MainTabLayout.NewTab().SetText("Trigger Employee"), false);
            MainTabLayout.AddTab(MainTabLayout.NewTab().SetText("Group Spark"), false);
            MainTabLayout.AddTab(MainTabLayout.NewTab().SetText("Survey"), false);
            MainTabLayout.AddTab(MainTabLayout.NewTab().SetText("Menu"), false);
            MainTabLayout.TabSelected += (s, e) => ShowTab((Tab)e.Tab.Position);
            // A tab selected again shows its fragment anew, as a first selection does.
            MainTabLayout.TabReselected += (s, e) => ShowTab((Tab)e.Tab.Position);

            var startTab = Intent.GetIntExtra("notificationType", 0) == (int)NotificationType.Trigger ? Tab.TriggerEmployee : Tab.Dashboard;
            MainTabLayout.GetTabAt((int)startTab).Select();
        }

        private void ShowTab(Tab tab)
        {
            AndroidX.Fragment.App.Fragment fragment;
            switch (tab)
            {
                case Tab.Dashboard:
                    fragment = new DashboardFragment();
                    break;
                case Tab.MyWall:
                    fragment = new MyWallFragment();
                    break;
                case Tab.Employees:
                    fragment = new EmployeeListFragment { Arguments = _employeeListArguments };
                    _employeeListArguments = null;
                    break;
                case Tab.TriggerEmployee:
                    fragment = new FragmentAssessment(_triggerEmpId, _managerId, _requestId, _isFromDeepLinking);
                    _triggerEmpId = _managerId = _requestId = 0;
                    _isFromDeepLinking = false;
                    break;
                case Tab.GroupSpark:
                    fragment = new GroupSparkFragment();
                    break;
                case Tab.Survey:
                    fragment = new SurveyListFragment();
                    break;
                default:
                    fragment = new MenuFragment();
                    break;
            }

            Settitle(MainTabLayout.GetTabAt((int)tab).Text);
            // Drafts belong to the Trigger employee screen; it hides the icon while a question
            // is open.
            HandleDraftIcon(tab == Tab.TriggerEmployee ? ViewStates.Visible : ViewStates.Gone);
            SupportFragmentManager.BeginTransaction()
                .Replace(Resource.Id.contentsFrameLayout, fragment)
                .Commit();
        }

        /// <summary>
        /// A newer version on the Play Store than the one installed must be installed before going
        /// on. Off-line the store cannot be read, the check gives null and the app goes on.
        /// </summary>
        private async void CheckForceApplicationUpdate()
        {
            var forceApplicationUpdate = new ForceApplicationUpdate(PackageName);
            forceApplicationUpdate.Execute();
            string newVersion = await System.Threading.Tasks.Task.Run(() => forceApplicationUpdate.GetResult());
            string currentVersion = PackageManager.GetPackageInfo(PackageName, Android.Content.PM.PackageInfoFlags.Activities).VersionName;
            if (System.Version.TryParse(newVersion, out System.Version latest) && latest > System.Version.Parse(currentVersion))
            {
                new AndroidX.AppCompat.App.AlertDialog.Builder(this)
                    .SetTitle("Update available")
                    .SetMessage("A new version of Trigger is available. Please update the app to continue.")
                    .SetCancelable(false)
                    .SetPositiveButton("Update", (s, e) => StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse("market://details?id=" + PackageName))))
                    .Show();
            }
        }

        /// <summary>
        /// Shows the stored count of unread notifications; zero hides the badge.
        /// </summary>
        public void UpdateBadgeCount()
        {
            var badgeCount = SharedPreference.GetInt(this, "badgeCount");
            _badgeCountTextView.Text = badgeCount.ToString();
            _badgeCountTextView.Visibility = badgeCount != 0 ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// Opens the Employees tab on the employees of one year, optionally only one manager's
        /// reports (empId 0 = all), one month and one grade (empty = all).
        /// </summary>
        public void SetEmployeeListFragment(string yearApi, int empId, string month, string grade)
        {
            _employeeListArguments = new Bundle();
            _employeeListArguments.PutString("yearApi", yearApi);
            _employeeListArguments.PutInt("empId", empId);
            _employeeListArguments.PutString("month", month);
            _employeeListArguments.PutString("grade", grade);
            MainTabLayout.GetTabAt((int)Tab.Employees).Select();
        }

        public void RedirectToDashboard()
        {
            MainTabLayout.GetTabAt((int)Tab.Dashboard).Select();
        }

        public void Settitle(string title)
        {
            _titleTextView.Text = title;
        }

        public void HandleDraftIcon(ViewStates visibility)
        {
            _draftImageView.Visibility = visibility;
        }

        /// <summary>
        /// New wall posts: the wall, when shown, offers to load them; otherwise its tab is marked
        /// until the wall is opened (MyWallFragment clears the mark).
        /// </summary>
        private void ShowNewPosts()
        {
            if (SupportFragmentManager.FindFragmentById(Resource.Id.contentsFrameLayout) is MyWallFragment myWallFragment)
            {
                myWallFragment.ShowNewPostsLabel();
            }
            else
            {
                var tab = MainTabLayout.GetTabAt((int)Tab.MyWall);
                tab.SetCustomView(new TextView(this) { Text = tab.Text + " •" });
            }
        }

        private class MyWallNotificationReceiver : BroadcastReceiver
        {
            private readonly MainActivity _mainActivity;

            public MyWallNotificationReceiver(MainActivity mainActivity)
            {
                _mainActivity = mainActivity;
            }

            public override void OnReceive(Context context, Intent intent)
            {
                _mainActivity.ShowNewPosts();
            }
        }
    }
}
