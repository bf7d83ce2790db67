using System;
using System.IO;
using System.Linq;
using System.Threading;
using Android.App;
using AndroidHost;
using Tests.Trigger;
using Trigger;
using Trigger.Droid;
using TriggerServer;
using Xunit;

namespace Tests.TriggerDroid
{
    /// <summary>
    /// The Trigger app in the host on an empty data folder, talking to the test run's server
    /// (ApiCallHelperServer, which points TRIGGER_ENDPOINT_URL at it). A screen test joins the
    /// "TriggerServer" collection, takes the server in its constructor, creates this, signs in as a
    /// seed user through the real sign-in screen and drives the screens through Host.
    /// </summary>
    public class TriggerDroidApp : IDisposable
    {
        public const string Manager = "daniel.park@northwind.example";
        public const string ManagerPassword = "Daniel@2025";
        public const string Report = "maya.singh@northwind.example";
        public const string ReportPassword = "MayaSingh@2025";

        // ActivityThread.Start also moves HOME and XDG_CONFIG_HOME into the data folder.
        static readonly string[] Variables = { "ANDROID_DATA_DIR", "HOME", "XDG_CONFIG_HOME" };

        readonly string[] _oldValues = Variables.Select(Environment.GetEnvironmentVariable).ToArray();

        public TriggerDroidApp(ApiCallHelperServer server)
        {
            Server = server;
            DataDir = Path.Combine(Path.GetTempPath(), "triggerdroid-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("ANDROID_DATA_DIR", DataDir);
            Start();
        }

        public Host Host { get; } = new Host();

        public ApiCallHelperServer Server { get; }

        public ApiCallHelper Api => Server.Api;

        public Store Store => Server.Store;

        public string DataDir { get; }

        public Activity Current => ActivityThread.CurrentActivity;

        /// <summary>
        /// The stored session key (what the screens send).
        /// </summary>
        public string Key => SharedPreference.GetString(ActivityThread.Application, "authorizationKey");

        public string LastToast => ActivityThread.Toasts.LastOrDefault()?.Text;

        /// <summary>
        /// Starts (or restarts, keeping the data folder) the app at its launcher.
        /// </summary>
        public void Start()
        {
            Host.Start(AppFolder());
        }

        static string AppFolder()
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "Solution.sln")))
                dir = dir.Parent;
            return Path.Combine(dir.FullName, "004_TriggerDroid");
        }

        /// <summary>
        /// Types the user name and password into the sign-in screen and taps Sign in.
        /// </summary>
        public void SignIn(string userName, string password)
        {
            Host.Type("userNameEditText", userName);
            Host.Type("passwordEditText", password);
            Host.Tap("textViewLogin");
        }

        /// <summary>
        /// Signs in and returns the tab host it lands on.
        /// </summary>
        public MainActivity SignInAs(string userName, string password)
        {
            SignIn(userName, password);
            return Current as MainActivity ?? throw new InvalidOperationException("sign-in did not open the tabs: " + LastToast + "\n" + Host.Show());
        }

        /// <summary>
        /// Chooses a tab of the tab host by its name ("Dashboard", "My Wall", ... "Menu").
        /// </summary>
        public void OpenTab(string name)
        {
            Host.Select("mainTabLayout", "\"" + name + "\"");
        }

        /// <summary>
        /// Waits for what a screen loads without keeping the UI thread busy, and fails with the
        /// screen when it does not come.
        /// </summary>
        public void Until(Func<bool> done)
        {
            for (int i = 0; i < 200 && !done(); i++)
            {
                Thread.Sleep(50);
                Host.WaitIdle();
            }
            Assert.True(done(), Host.Show());
        }

        /// <summary>
        /// Quits the app and fails the test if the app crashed (an exception reached the UI thread's loop).
        /// </summary>
        public void Dispose()
        {
            string crashes;
            lock (ActivityThread.Crashes)
                crashes = string.Join("\n", ActivityThread.Crashes);
            Host.Quit();
            for (int i = 0; i < Variables.Length; i++)
                Environment.SetEnvironmentVariable(Variables[i], _oldValues[i]);
            Directory.Delete(DataDir, true);
            Assert.True(crashes == "", "the app crashed: " + crashes);
        }
    }
}
