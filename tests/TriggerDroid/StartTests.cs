/*
 * Drives the app through its sign-in screen, tab host, menu screens and session handling against
 * the shared test server. It checks both what the screens show and what ends up in the server's
 * Store and the app's local database. Every test gets a fresh TriggerDroidApp from the
 * constructor, releases it in Dispose, and signs in again itself. Tests that change server state
 * (a store version, a password, an employee's Active flag) put it back in a finally block, because
 * the Store belongs to the server that the whole "TriggerServer" collection shares.
 */
using System;
using System.Linq;
using Android.App;
using Android.Widget;
using Google.Android.Material.Tabs;
using Tests.Trigger;
using Trigger;
using Trigger.Droid;
using TriggerServer;
using Xunit;

namespace Tests.TriggerDroid
{
    /// <summary>
    /// Sign-in, the tab host, the menu and its screens, and the session, driven as a new user
    /// would.
    /// </summary>
    [Collection("TriggerServer")]
    public class StartTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of this class for every test, so no app, data folder or
        /// screen state carries over between tests.
        /// </summary>
        readonly TriggerDroidApp app;

        public StartTests(ApiCallHelperServer server)
        {
            app = new TriggerDroidApp(server);
        }

        public void Dispose()
        {
            // Quits the app, restores the environment variables, deletes the data folder, and
            // fails the test if the app crashed while it ran.
            app.Dispose();
        }

        string Text(string id) => app.Host.Find<TextView>(id).Text;

        /// <summary>
        /// Menu entries are rows on the Menu tab, so that tab is selected before the row is tapped
        /// by its layout id.
        /// </summary>
        void OpenMenuItem(string layoutId)
        {
            app.OpenTab("Menu");
            app.Host.Tap(layoutId);
        }

        /// <summary>
        /// The session tests use this as a call that needs a valid key, so its outcome shows how
        /// the app copes with an expired, removed or disabled session.
        /// </summary>
        void SendSupportMessage(string subject)
        {
            OpenMenuItem("layoutSupportMenu");
            app.Host.Type("mEditTextSubject", subject);
            app.Host.Type("mEditTextMessage", "The dashboard is empty.");
            app.Host.Tap("mButtonSubmit");
        }

        /// <summary>
        /// The same value goes into the new and confirm fields, so a refusal comes from the
        /// password rules and not from a mismatch.
        /// </summary>
        void ChangePassword(string current, string newPassword)
        {
            OpenMenuItem("layoutChangePasswordMenu");
            app.Host.Type("mEditTextCurrentPassword", current);
            app.Host.Type("mEditTextNewPassword", newPassword);
            app.Host.Type("mEditTextConfirmNewPassword", newPassword);
            app.Host.Tap("mButtonSubmit");
        }

        /// <summary>
        /// Single throws unless the server holds exactly one session for the key, so any test using
        /// this also checks that mapping.
        /// </summary>
        Session SessionOf(string key) => app.Store.Sessions.Single(s => s.Key == key);

        #region Sign-in

        [Fact]
        public void WrongPasswordGivesTheServersMessageAndStays()
        {
            // SignIn is used instead of SignInAs, because SignInAs throws when the tabs do not
            // open.
            app.SignIn(TriggerDroidApp.Manager, "Wrong@2025");

            Assert.Equal(Messages.InvalidUsernamePassword, app.LastToast);
            Assert.IsType<LoginActivity>(app.Current);
        }

        [Fact]
        public void EmptyUserNameGivesTheValidatorsMessage()
        {
            // With an empty user name the screen stays on LoginActivity, and the toast is this
            // literal text rather than one of the server's Messages.
            app.SignIn("", TriggerDroidApp.ManagerPassword);

            Assert.Equal("Please enter Username.", app.LastToast);
            Assert.IsType<LoginActivity>(app.Current);
        }

        [Fact]
        public void RightPasswordOpensTheTabsWithTheEmployeesPermissions()
        {
            app.SignInAs(TriggerDroidApp.Manager, TriggerDroidApp.ManagerPassword);

            TabLayout tabs = app.Host.Find<TabLayout>("mainTabLayout");
            Assert.Equal(new[] { "Dashboard", "My Wall", "Employees", "Trigger Employee", "Group Spark", "Survey", "Menu" },
                Enumerable.Range(0, tabs.TabCount).Select(i => tabs.GetTabAt(i).Text));
            Assert.Equal((int)Tab.Dashboard, tabs.SelectedTabPosition);
            // The expected rows are rebuilt from the server's permissions for the session's
            // employee and flattened to (action, dimension, dimension value) tuples. Both sides
            // are sorted before comparing, so storage order does not matter, but missing or
            // duplicate rows do.
            var expected = app.Store.Permissions(SessionOf(app.Key).Employee).SelectMany(p => p.ActionPermissions.Select(r => (p.ActionId, r.DimensionId, r.DimensionValueId)));
            var stored = App.Database.GetAllRecord<ActionPermission>().Result.Select(r => (r.ActionId, r.DimensionId, r.DimensionValueId));
            Assert.Equal(expected.OrderBy(r => r), stored.OrderBy(r => r));
            // No dialog may follow a normal sign-in; in the store-version test a newer version
            // raises one.
            Assert.Empty(ActivityThread.Dialogs);
        }

        [Fact]
        public void NewerStoreVersionAsksForTheUpdateAfterSignIn()
        {
            // The published version is saved and then replaced with a newer one, and the finally
            // block puts it back so that other tests see the seed value.
            string published = app.Store.Seed.StoreVersions[ActivityThread.PackageName];
            app.Store.Seed.StoreVersions[ActivityThread.PackageName] = "1.1";
            try
            {
                app.SignInAs(TriggerDroidApp.Manager, TriggerDroidApp.ManagerPassword);

                Assert.Contains("Update available", app.Host.Show());
                // Pressing Update is expected to leave the app through an external intent whose
                // data is the store's details URI for this package.
                app.Host.Press("\"Update\"");
                Assert.Equal("market://details?id=" + ActivityThread.PackageName, ActivityThread.ExternalIntents.Last().Data.ToString());
            }
            finally
            {
                app.Store.Seed.StoreVersions[ActivityThread.PackageName] = published;
            }
        }

        [Fact]
        public void StartedAppWithALiveSessionOpensTheTabs()
        {
            app.SignInAs(TriggerDroidApp.Manager, TriggerDroidApp.ManagerPassword);

            // Start restarts at the launcher but keeps the data folder, so the stored key survives
            // and the launcher should skip sign-in.
            app.Start();

            Assert.IsType<MainActivity>(app.Current);
        }

        #endregion

        #region Tabs and menu

        [Fact]
        public void MenuShowsTheSignedInName()
        {
            app.SignInAs(TriggerDroidApp.Report, TriggerDroidApp.ReportPassword);

            app.OpenTab("Menu");

            // The three texts are compared as one tuple so a failure shows all of them; the last
            // one is the initials of the signed-in name.
            Assert.Equal(("Maya Singh", TriggerDroidApp.Report, "MS"), (Text("menuNameTextview"), Text("menuEmailTextview"), Text("profileNameMenuTextview")));
        }

        [Fact]
        public void AboutShowsTheAboutText()
        {
            app.SignInAs(TriggerDroidApp.Manager, TriggerDroidApp.ManagerPassword);

            OpenMenuItem("layoutAboutUsMenu");

            Assert.IsType<AboutUsActivity>(app.Current);
            // Only one phrase is checked, so edits elsewhere in the about text do not break the
            // test.
            Assert.Contains("performance management and development", Text("tvAboutContent"));
        }

        #endregion

        #region Password and support

        [Fact]
        public void WeakNewPasswordIsRefused()
        {
            app.SignInAs(TriggerDroidApp.Manager, TriggerDroidApp.ManagerPassword);

            // An all-lowercase password with no digit or special character breaks the rule quoted
            // in the toast, and the screen stays open.
            ChangePassword(TriggerDroidApp.ManagerPassword, "weakpassword");

            Assert.Equal("Password should contain one special character, one uppercase character and combination of alphanumeric", app.LastToast);
            Assert.IsType<ChangePasswordActivity>(app.Current);
        }

        [Fact]
        public void GoodNewPasswordReturnsToSignInAndTheNewPasswordWorks()
        {
            // Seed employee 4's password is changed on the shared server, so it is restored in
            // finally to let later tests sign in with the seed value.
            var lucas = app.Store.Seed.Employees.Single(e => e.EmpId == 4);
            string oldPassword = lucas.Password;
            try
            {
                app.SignInAs(lucas.Email, oldPassword);

                ChangePassword(oldPassword, "Lucas#2026new");

                Assert.Equal(Messages.PasswordChanged, app.LastToast);
                Assert.IsType<LoginActivity>(app.Current);
                // The old password must now fail with the server's message, and SignInAs then
                // throws unless the new password opens the tabs.
                app.SignIn(lucas.Email, oldPassword);
                Assert.Equal(Messages.InvalidUsernamePassword, app.LastToast);
                app.SignInAs(lucas.Email, "Lucas#2026new");
            }
            finally
            {
                lucas.Password = oldPassword;
            }
        }

        [Fact]
        public void SupportMessageReachesTheServer()
        {
            app.SignInAs(TriggerDroidApp.Manager, TriggerDroidApp.ManagerPassword);

            SendSupportMessage("Empty dashboard");

            // The server records each support message in Store.Outbox as the subject and the
            // sender, which is how the test sees that it arrived.
            Assert.Contains("support: Empty dashboard (from " + TriggerDroidApp.Manager + ")", app.Store.Outbox);
            Assert.IsType<MainActivity>(app.Current);
        }

        #endregion

        #region Session

        [Fact]
        public void SignOutReturnsToSignInAndTheOldKeyGets401()
        {
            app.SignInAs(TriggerDroidApp.Manager, TriggerDroidApp.ManagerPassword);
            string key = app.Key;

            OpenMenuItem("layoutSignOutMenu");
            // Sign-out asks for confirmation, and positive is the dialog's confirming button.
            app.Host.Press("positive");

            Assert.IsType<LoginActivity>(app.Current);
            // The stored key is empty, the local permission rows are gone, and the server answers
            // the old key with 401. Together these show the session ended on the server and not
            // only on the device.
            Assert.Equal("", app.Key);
            Assert.Empty(App.Database.GetAllRecord<ActionPermission>().Result);
            Assert.Equal(401, app.Api.GetProfileApiCall(key, 2).Result.Status);
        }

        [Fact]
        public void ExpiredKeyIsRefreshedAndTheCallRepeated()
        {
            app.SignInAs(TriggerDroidApp.Manager, TriggerDroidApp.ManagerPassword);
            string key = app.Key;
            // Setting the server session's expiry a minute in the past makes the next call meet an
            // expired key.
            SessionOf(key).Expires = DateTime.UtcNow.AddMinutes(-1);

            SendSupportMessage("After expiry");

            // A new key, together with the message in the outbox, shows that the app refreshed the
            // session and repeated the refused call.
            Assert.NotEqual(key, app.Key);
            Assert.Contains("support: After expiry (from " + TriggerDroidApp.Manager + ")", app.Store.Outbox);
        }

        [Fact]
        public void RefusedRefreshEndsTheSession()
        {
            app.SignInAs(TriggerDroidApp.Manager, TriggerDroidApp.ManagerPassword);
            // With its session removed on the server, the app holds a key that can be neither used
            // nor refreshed.
            app.Store.Sessions.Remove(SessionOf(app.Key));

            SendSupportMessage("After the session ended");
            // The app shows a dialog here, and confirming it is what returns the app to sign-in
            // with its key cleared.
            app.Host.Press("positive");

            Assert.IsType<LoginActivity>(app.Current);
            Assert.Equal("", app.Key);
        }

        [Fact]
        public void DisabledAccountIsSignedOutWithTheServersMessage()
        {
            app.SignInAs(TriggerDroidApp.Manager, TriggerDroidApp.ManagerPassword);
            var daniel = SessionOf(app.Key).Employee;
            // The employee behind the session is disabled directly in the shared Store and enabled
            // again in finally.
            daniel.Active = false;
            try
            {
                SendSupportMessage("While disabled");

                Assert.Contains("Your account has been disabled.", app.Host.Show());
                app.Host.Press("positive");
                Assert.IsType<LoginActivity>(app.Current);
            }
            finally
            {
                daniel.Active = true;
            }
        }

        #endregion
    }
}
