/*
 * Drives the SMSConveyPro rule screens through the Host driver: each test taps, types and picks as
 * a user would, then checks the main list rows, the last toast and what Function.GetGroupData
 * reads back from Constant.DBPath. The constructor points ANDROID_DATA_DIR at a new temp folder
 * and clears the shared ActivityThread contacts and inbox before starting the app. Dispose quits
 * the host, then restores the variable and deletes the folder. The variable and the ActivityThread
 * lists belong to the whole process, so the tests sit in a collection with parallelization
 * disabled.
 */
using System;
using System.IO;
using System.Linq;
using Android.App;
using Android.Widget;
using AndroidHost;
using SMSConveyPro;
using SMSConveyPro.Constants;
using Xunit;

namespace Tests.SMSConveyPro
{
    /// <summary>
    /// DisableParallelization keeps this collection from running beside others, because every test
    /// here rewrites ANDROID_DATA_DIR and the ActivityThread lists, which the whole process shares.
    /// </summary>
    [CollectionDefinition("Android host", DisableParallelization = true)]
    public class AndroidHostCollection
    {
    }

    /// <summary>
    /// The rule screens of SMSConveyPro, driven as a user would through the host, each test on
    /// an empty data folder, contacts and inbox.
    /// </summary>
    [Collection("Android host")]
    public class SMSConveyProScreenTests : IDisposable
    {
        /// <summary>
        /// Captured when the instance is built, so Dispose can put back whatever value was there
        /// before, including none.
        /// </summary>
        readonly string oldDataDir = Environment.GetEnvironmentVariable("ANDROID_DATA_DIR");
        /// <summary>
        /// Each test instance gets its own folder named by a new GUID, so one test never sees rules
        /// stored by another.
        /// </summary>
        readonly string dataDir = Path.Combine(Path.GetTempPath(), "smsconvey-" + Guid.NewGuid().ToString("N"));
        readonly Host host = new Host();

        public SMSConveyProScreenTests()
        {
            // Set before host.Start, so anything the started app reads from this variable sees the
            // empty folder.
            Environment.SetEnvironmentVariable("ANDROID_DATA_DIR", dataDir);
            ActivityThread.Contacts.Clear();
            ActivityThread.Sms.Clear();
            host.Start(AppFolder());
        }

        public void Dispose()
        {
            // The app is stopped first, and only then is its data folder removed.
            host.Quit();
            Environment.SetEnvironmentVariable("ANDROID_DATA_DIR", oldDataDir);
            Directory.Delete(dataDir, true);
        }

        static string AppFolder()
        {
            // Walks up from the test binaries' folder to the first ancestor holding Solution.sln
            // and takes the app folder beside it. If no ancestor has that file, dir becomes null
            // at the root and the loop throws.
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "Solution.sln")))
                dir = dir.Parent;
            return Path.Combine(dir.FullName, "002_SMSConveyPro");
        }

        string Text(string id) => host.Find<TextView>(id).Text;

        /// <summary>
        /// Finds the list view again for each row and reads each child as a TextView. The result
        /// holds the row titles in on-screen order, or nothing when no rules exist.
        /// </summary>
        string[] Listed() => Enumerable.Range(0, host.Find<ListView>("mainGroupListView").ChildCount)
            .Select(i => ((TextView)host.Find<ListView>("mainGroupListView").GetChildAt(i)).Text).ToArray();

        /// <summary>
        /// Last throws when no toast has been shown, so callers use this only after an action that
        /// should toast.
        /// </summary>
        string LastToast() => ActivityThread.Toasts.Last().Text;

        /// <summary>
        /// The sender goes to Pick after the contacts button. Tests pass either a contact name or a
        /// raw number here, and the edit test shows the number ending up in ReceivedPhoneNoEdit.
        /// </summary>
        void AddRule(string name, string sender, string sendNo, string filter)
        {
            host.Tap("addGroupButton");
            host.Type("GroupNameEdit", name);
            host.Tap("ReceivedPhoneAddressButton");
            host.Pick(sender);
            host.Type("SenderPhoneNoEdit", sendNo);
            host.Type("fliterListString", filter);
            host.Tap("SaveGroupButton");
            host.Press("positive");
        }

        [Fact]
        public void AddedRuleIsListedAndStored()
        {
            host.AddContact("Mom", "010-1111-2222");

            AddRule("택배 알림", "Mom", "010-9999-8888", "택배");

            Assert.Equal(new[] { "택배 알림" }, Listed());
            Assert.Equal("추가 되었습니다.", LastToast());
            DB_Group stored = Function.GetGroupData(Constant.DBPath).Single();
            // The contact is picked by name, but its number is what gets stored as ReceivedNo. A
            // newly added rule is stored as active, "Y".
            Assert.Equal(("010-1111-2222", "010-9999-8888", "택배", "Y"), (stored.ReceivedNo, stored.SendNo, stored.FilterString, stored.ISActive));
        }

        [Fact]
        public void EditingRuleShowsItsValuesAndSavesChanges()
        {
            AddRule("old", "010-1111-2222", "010-9999-8888", "");
            host.TapRow("mainGroupListView", 0);

            // Tapping row 0 opens the saved rule with its values filled back into the edit fields.
            Assert.Equal(("old", "010-1111-2222", "010-9999-8888"), (Text("GroupNameEdit"), Text("ReceivedPhoneNoEdit"), Text("SenderPhoneNoEdit")));
            host.Type("GroupNameEdit", "new");
            host.Check("ActiveGroupSwitch", false);
            // The edit screen saves through SaveGroupImageButton, not the create screen's
            // SaveGroupButton.
            host.Tap("SaveGroupImageButton");
            host.Press("positive");

            Assert.Equal(new[] { "new" }, Listed());
            Assert.Equal("N", Function.GetGroupData(Constant.DBPath).Single().ISActive);
            host.TapRow("mainGroupListView", 0);
            // The switch turned off is stored as ISActive "N" and shown unchecked again when the
            // rule is reopened.
            Assert.False(host.Find<Switch>("ActiveGroupSwitch").Checked);
        }

        [Fact]
        public void DeletedRuleLeavesTheList()
        {
            AddRule("a", "010-1111-2222", "010-9999-8888", "");
            AddRule("b", "010-3333-4444", "010-9999-8888", "");
            // Row 0 is "a", the first rule added, so only "b" should remain.
            host.TapRow("mainGroupListView", 0);
            host.Tap("DeleteGroupButton");
            host.Press("positive");

            Assert.Equal(new[] { "b" }, Listed());
            Assert.Equal("삭제 되었습니다.", LastToast());
        }

        [Fact]
        public void SavingWithoutForwardNumberShowsMessageAndStays()
        {
            host.Tap("addGroupButton");
            host.Type("GroupNameEdit", "a");
            host.Tap("SaveGroupButton");

            Assert.Equal("전달번호가 없습니다.", LastToast());
            // With no forward number typed, saving stops at the toast: no confirm dialog opens and
            // the create screen stays current.
            Assert.Empty(ActivityThread.Dialogs);
            Assert.IsType<CreateGroupActivity>(ActivityThread.CurrentActivity);
        }

        [Fact]
        public void SenderPickedFromInboxListsEachSenderOnce()
        {
            host.AddSms("010-5555-6666", "one");
            host.AddSms("010-5555-6666", "two");
            host.AddSms("010-7777-8888", "three");
            host.Tap("addGroupButton");
            host.Tap("SMSAddressButton");

            // Three messages come from two senders, so the picker shows two rows, one per distinct
            // address.
            Assert.Equal(2, host.Find<ListView>("smsListView").ChildCount);
            host.Tap("\"010-5555-6666\"");
            Assert.Equal("010-5555-6666", Text("ReceivedPhoneNoEdit"));
        }

        [Fact]
        public void RulesSurviveRestart()
        {
            AddRule("kept", "010-1111-2222", "010-9999-8888", "");

            // Starts again on the same data folder without Dispose in between, so the list must
            // come from storage.
            host.Start(AppFolder());

            Assert.Equal(new[] { "kept" }, Listed());
        }

        [Fact]
        public void NoticeSwitchPostsRunningAndStoppedNotificationThatOpensTheRules()
        {
            host.Check("noticeSwitch", true);
            // Switching the notice on posts one notification with no subtext. Switching it off
            // still leaves exactly one notification, now with the stopped subtext.
            Assert.Null(ActivityThread.Notifications.Single().SubText);

            host.Check("noticeSwitch", false);
            Assert.Equal("(동작 중지중....)", ActivityThread.Notifications.Single().SubText);

            host.Tap("addGroupButton");
            // Tapping notification #1 from the create screen brings back MainActivity.
            host.TapNotification("#1");
            Assert.IsType<MainActivity>(ActivityThread.CurrentActivity);
        }
    }
}
