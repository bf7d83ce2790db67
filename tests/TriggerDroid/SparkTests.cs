/*
 * Drives sparks end to end through the app and checks the server store after each step. The facts
 * cover sending from the Group Spark tab, editing, deleting and replying in a spark list,
 * approving or rejecting sparks placed in the store as SMS sparks, and syncing sparks kept while
 * offline. Most steps wait with app.Until until the screen or a toast shows the expected state
 * before reading it. Helpers cover the shared paths: choosing members, filling the send form,
 * switching users through sign-out, and opening spark lists from the dashboard or the Employees
 * tab. The constructor does not sign in, and Dispose turns the network back on for the offline
 * facts.
 */
using System;
using System.Linq;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.Chip;
using Tests.Trigger;
using Trigger;
using Trigger.Droid;
using Xunit;

namespace Tests.TriggerDroid
{
    /// <summary>
    /// Sparks: sending one from the Group Spark tab, an employee's spark list (edit, delete,
    /// replies), approving SMS sparks and sending sparks kept offline, driven as a new user would.
    /// </summary>
    [Collection("TriggerServer")]
    public class SparkTests : IDisposable
    {
        readonly TriggerDroidApp app;

        public SparkTests(ApiCallHelperServer server)
        {
            app = new TriggerDroidApp(server);
        }

        public void Dispose()
        {
            app.Host.SetConnectivity(true);
            app.Dispose();
        }

        /// <summary>
        /// Returns zero while the list is not on screen, so waits can poll before it exists.
        /// </summary>
        int Rows(string list) => app.Host.Find<RecyclerView>(list)?.ChildCount ?? 0;

        void OpenGroupSpark()
        {
            app.OpenTab("Group Spark");
            // Waits until the category spinner holds more than one item.
            app.Until(() => app.Host.Find<Spinner>("categorySpinner").Count > 1);
        }

        /// <summary>
        /// Ticks these members (by name) in the selection dialog of all team members.
        /// </summary>
        void PickMembers(params string[] names)
        {
            app.Host.Tap("txtAddTeamMember");
            // The member dialog's list must have rows before names can be tapped.
            app.Until(() => Rows("managersRecycleList") > 0);
            foreach (string name in names)
            {
                app.Host.Tap("\"" + name + "\"");
            }
            app.Host.Tap("applyButton");
            // Done when the chip count equals the number of names given.
            app.Until(() => app.Host.Find<ChipGroup>("addSparkAssigneeChipGroup").ChildCount == names.Length);
        }

        /// <summary>
        /// Fills the form (Teamwork / Helped a teammate, no e-mail) and sends it.
        /// </summary>
        void SendSpark(string remarks, string category = "Teamwork", bool classification = true, bool email = false)
        {
            // The defaults are category Teamwork, classification Helped a teammate, and e-mail
            // off.
            app.Host.Select("categorySpinner", "\"" + category + "\"");
            // Passing false leaves the classification spinner untouched, which is used for the
            // missing-classification case.
            if (classification)
            {
                app.Host.Select("classificationSpinner", "\"Helped a teammate\"");
            }
            app.Host.Type("edittext_add_spark", remarks);
            // The switch is set explicitly either way, so an earlier state does not carry into
            // this send.
            app.Host.Check("switch_send_email", email);
            app.Host.Tap("fl_submit_comment");
        }

        /// <summary>
        /// Signs out through the menu and signs in as another user.
        /// </summary>
        void SwitchUser(string userName, string password)
        {
            app.OpenTab("Menu");
            app.Host.Tap("layoutSignOutMenu");
            app.Host.Press("positive");
            // Waits for the login screen before signing in again.
            app.Until(() => app.Current is LoginActivity);
            app.SignInAs(userName, password);
        }

        /// <summary>
        /// The signed-in user's own sparks, from the My Dashboard's Sparks section.
        /// </summary>
        void OpenMySparks()
        {
            app.OpenTab("Dashboard");
            app.Until(() => app.Host.Find("sparkRelativeLayout") != null);
            app.Host.Tap("sparkRelativeLayout");
            // Because && binds tighter than ||, this is done either on the spark screen with its
            // no-data label shown, or as soon as the list has rows.
            app.Until(() => app.Current is SparkActivity && app.Host.Find<TextView>("SparksNoDataTextView").IsShown || Rows("recyclerViewSpark") > 0);
        }

        bool ListShows(string list, string text)
        {
            // Searches the host's text dump from the first line that names the list onward. If the
            // list is never named, the result is false.
            return app.Host.Show().Split('\n').SkipWhile(l => !l.Contains(list)).Any(l => l.Contains(text));
        }

        /// <summary>
        /// The row of a list that shows this text somewhere, or -1.
        /// </summary>
        int RowOf(string list, string text)
        {
            var rows = app.Host.Find<RecyclerView>(list);
            // Walks a row's view tree recursively, looking for any TextView that contains the
            // text.
            bool shows(Android.Views.View v) => v is TextView t && t.Text.Contains(text) || v is Android.Views.ViewGroup g && Enumerable.Range(0, g.ChildCount).Any(i => shows(g.GetChildAt(i)));
            // Returns the lowest matching row, or -1 when none matches or the list is absent.
            return Enumerable.Range(0, rows?.ChildCount ?? 0).Where(i => shows(rows.GetChildAt(i))).DefaultIfEmpty(-1).First();
        }

        /// <summary>
        /// A spark that came in by SMS for one of the manager's reports: it waits for approval.
        /// </summary>
        SparkData SmsSpark(string remarks)
        {
            // Built straight in the store as employee 3's spark, marked ViaSms, with a fresh id
            // from the store.
            var spark = new SparkData { EmpId = 3, SparkId = app.Store.NextId(), CategoryId = 1, Category = "Teamwork", SparkDate = "2026-02-01T08:00:00", SparkBy = 106, SparkByFirstName = "Noah", SparkByLastName = "Kim", Remarks = remarks, ViaSms = true, Active = true };
            // The group map gets an entry keyed by the spark's own id.
            app.Store.SparkGroups[spark.SparkId] = spark.SparkId;
            app.Store.Sparks.Add(spark);
            return spark;
        }

        #region Group Spark

        [Fact]
        public void SparkToTwoMembersIsOnTheServerAndInEachOnesSparkList()
        {
            app.SignInAs(TriggerDroidApp.Manager, TriggerDroidApp.ManagerPassword);
            OpenGroupSpark();
            // Reaches members through the team filter and the team's member dialog rather than
            // through PickMembers.
            app.Host.Select("additionalFilterSpinner", "\"Team\"");
            app.Until(() => Rows("recyclerView_element") > 0);
            app.Host.Tap("\"Mobile App\"");
            app.Host.Tap("button_teamMembers");
            app.Until(() => Rows("recyclerView_teamMembers") > 0);
            app.Host.Tap("\"Maya Singh\"");
            app.Host.Tap("\"Lucas Brown\"");
            app.Host.Tap("button_submit");
            // Waits for one chip for each of the two ticked members.
            app.Until(() => app.Host.Find<ChipGroup>("addSparkAssigneeChipGroup").ChildCount == 2);
            SendSpark("Thanks for the smooth hand-over");

            app.Until(() => app.LastToast == "Spark sent successfully.");
            // The store holds one spark per recipient, employees 3 and 4, each with the chosen
            // classification.
            var sent = app.Store.Sparks.Where(s => s.Remarks == "Thanks for the smooth hand-over").ToList();
            Assert.Equal(new[] { 3, 4 }, sent.Select(s => s.EmpId).OrderBy(id => id));
            Assert.All(sent, s => Assert.Equal("Helped a teammate", s.Classification));
            // A successful send clears the chips.
            Assert.Equal(0, app.Host.Find<ChipGroup>("addSparkAssigneeChipGroup").ChildCount);

            // Each recipient signs in, in turn, and must find the spark in their own list.
            foreach (var (user, password) in new[] { (TriggerDroidApp.Report, TriggerDroidApp.ReportPassword), ("lucas.brown@northwind.example", "LucasBrown@2025") })
            {
                SwitchUser(user, password);
                OpenMySparks();
                // The host's text dump is the failure message, to show what was on screen.
                Assert.True(ListShows("recyclerViewSpark", "Thanks for the smooth hand-over"), app.Host.Show());
                // Back leaves the spark screen before the next user switch.
                app.Host.Back();
            }
        }

        [Fact]
        public void SparkWithoutRecipientOrTextOrClassificationGivesTheMessage()
        {
            app.SignInAs(TriggerDroidApp.Manager, TriggerDroidApp.ManagerPassword);
            OpenGroupSpark();
            // With no member picked, the send is refused with the member message.
            SendSpark("Nobody to thank");
            Assert.Equal("Please select at least one team member.", app.LastToast);

            PickMembers("Sofia Garcia");
            // A category with no classification is refused.
            SendSpark("Only a category", "Innovation", classification: false);
            Assert.Equal("Please select Category and Classification.", app.LastToast);

            // Empty remarks with a full category set are refused; this toast is awaited because it
            // arrives later.
            SendSpark("");
            app.Until(() => app.LastToast == "Please select a category and enter remarks.");
            // None of the three refused sends reached the store.
            Assert.DoesNotContain(app.Store.Sparks, s => s.Remarks == "Nobody to thank" || s.Remarks == "Only a category" || s.EmpId == 5 && s.Remarks == "");
            // The chosen member stays selected after the refusals.
            Assert.Equal(1, app.Host.Find<ChipGroup>("addSparkAssigneeChipGroup").ChildCount);
        }

        #endregion

        #region Spark list

        /// <summary>
        /// Maya's sparks, from her dashboard opened from the Employees tab.
        /// </summary>
        void OpenMayasSparks()
        {
            app.OpenTab("Employees");
            // Waits for the row, then expands it; the child row right below holds the dashboard
            // button.
            app.Until(() => RowOf("employeesExpandableListView", "Maya Singh") >= 0);
            int row = RowOf("employeesExpandableListView", "Maya Singh");
            app.Host.TapRow("employeesExpandableListView", row);
            app.Host.TapRow("employeesExpandableListView", row + 1, "buttonEmployeeDashboard");
            // Waits until the spark section is shown on the member's dashboard.
            app.Until(() => app.Host.Find("sparkRelativeLayout")?.IsShown == true);
            app.Host.Tap("sparkRelativeLayout");
            app.Until(() => app.Current is SparkActivity && Rows("recyclerViewSpark") > 0);
        }

        [Fact]
        public void EditedSparkWithoutItsAttachmentAndDeletedOneAreSoOnTheServer()
        {
            app.SignInAs(TriggerDroidApp.Manager, TriggerDroidApp.ManagerPassword);
            OpenGroupSpark();
            // Sends two sparks to the same member with the same cloud link: one to edit and one to
            // delete.
            foreach (string remarks in new[] { "Fixed the build", "Wrong person" })
            {
                PickMembers("Maya Singh");
                app.Host.Tap("img_add_spark_attachment");
                app.Host.Type("edt_cloud_url", "https://drive.example.com/build-log");
                // The cloud link is submitted as the spark's attachment before the spark is sent.
                app.Host.Tap("fl_submit_cloud_url");
                SendSpark(remarks);
                app.Until(() => app.LastToast == "Spark sent successfully.");
            }
            OpenMayasSparks();

            app.Host.TapRow("recyclerViewSpark", RowOf("recyclerViewSpark", "Fixed the build"), "linearLayout_spark_edit");
            // Waits for the edit dialog to fill with the spark's text.
            app.Until(() => app.Host.Find<EditText>("editText_EditSparkDialog_spark")?.Text == "Fixed the build");
            // The dialog opens on the category and classification chosen at send time.
            Assert.Equal(("Teamwork", "Helped a teammate"), (app.Host.Find<Spinner>("spinner_EditSparkDialog_category").SelectedItem?.ToString(), app.Host.Find<Spinner>("spinner_EditSparkDialog_classification").SelectedItem?.ToString()));
            app.Host.Select("spinner_EditSparkDialog_category", "\"Customer focus\"");
            app.Host.Select("spinner_EditSparkDialog_classification", "\"Client praise\"");
            app.Host.Type("editText_EditSparkDialog_spark", "Fixed the nightly build");
            // Removing the attachment asks for confirmation.
            app.Host.Tap("imageView_EditSparkDialog_delete");
            app.Host.Press("positive");
            app.Host.Tap("frameLayout_EditSparkDialog_submit_comment");
            app.Until(() => app.LastToast == "Spark updated successfully.");
            app.Host.TapRow("recyclerViewSpark", RowOf("recyclerViewSpark", "Wrong person"), "linearLayout_spark_delete");
            app.Host.Press("positive");
            app.Until(() => app.LastToast == "Spark deleted successfully.");

            // The edited spark stays with employee 3, takes the new category and classification,
            // and its cloud path becomes empty.
            var edited = app.Store.Sparks.Single(s => s.EmpId == 3 && s.Remarks == "Fixed the nightly build");
            Assert.Equal(("Customer focus", "Client praise", ""), (edited.Category, edited.Classification, edited.CloudFilePath));
            // The deleted spark stays in the store with its link intact and IsDeleted set, and it
            // no longer shows in the list.
            Assert.Equal("https://drive.example.com/build-log", app.Store.Sparks.Single(s => s.EmpId == 3 && s.Remarks == "Wrong person").CloudFilePath);
            Assert.True(app.Store.Sparks.Single(s => s.EmpId == 3 && s.Remarks == "Wrong person").IsDeleted);
            Assert.True(ListShows("recyclerViewSpark", "Fixed the nightly build"));
            Assert.False(ListShows("recyclerViewSpark", "Wrong person"));
        }

        [Fact]
        public void ReplyToAnEmailedSparkIsInItsThreadAndOnTheServer()
        {
            app.SignInAs(TriggerDroidApp.Manager, TriggerDroidApp.ManagerPassword);
            OpenGroupSpark();
            PickMembers("Maya Singh");
            // With e-mail on, a send-email button appears after the send.
            SendSpark("Great sprint review", email: true);
            app.Until(() => app.Host.Find("sendEmailButton") != null);
            app.Host.Tap("sendEmailButton");
            app.Until(() => app.LastToast == "The spark has been emailed.");

            SwitchUser(TriggerDroidApp.Report, TriggerDroidApp.ReportPassword);
            OpenMySparks();
            int row = RowOf("recyclerViewSpark", "Great sprint review");
            app.Host.TapRow("recyclerViewSpark", row, "linearLayout_spark_replyCount");
            app.Host.Tap("sendButton");
            // An empty reply is refused.
            Assert.Equal("Please enter reply.", app.LastToast);
            app.Host.Type("sparkReply", "Thank you, it was a team effort");
            app.Host.Tap("sendButton");
            // Exactly one reply row must show.
            app.Until(() => Rows("recyclerViewSparkReply") == 1);

            Assert.True(ListShows("recyclerViewSparkReply", "Thank you, it was a team effort"));
            var spark = app.Store.Sparks.Single(s => s.Remarks == "Great sprint review");
            // The stored reply is tied to the spark's id and was made by employee 3.
            Assert.Contains(app.Store.Replies, r => r.SparkId == spark.SparkId && r.ReplyBy == 3 && r.Reply == "Thank you, it was a team effort");
        }

        #endregion

        #region Approval

        [Fact]
        public void ApprovedSparkIsSoAndRejectedOneCarriesItsRemark()
        {
            // Both SMS sparks go into the store before sign-in, so the pending list loads them.
            var approved = SmsSpark("Covered the support line by SMS");
            var rejected = SmsSpark("Lunch was great");
            app.SignInAs(TriggerDroidApp.Manager, TriggerDroidApp.ManagerPassword);
            app.Host.Tap("unapprovedSparksFrameLayout");
            // Waits for at least two rows, since other pending sparks may also be listed.
            app.Until(() => Rows("unapprovedSparkRecyclerView") >= 2);

            app.Host.TapRow("unapprovedSparkRecyclerView", RowOf("unapprovedSparkRecyclerView", "Covered the support line"), "linearLayout_spark_approve");
            app.Until(() => app.LastToast == "Spark approved.");
            app.Host.TapRow("unapprovedSparkRecyclerView", RowOf("unapprovedSparkRecyclerView", "Lunch was great"), "linearLayout_spark_reject");
            app.Host.Tap("framelayout_item_spark_remark");
            // Rejecting with an empty remark is refused.
            Assert.Equal("Please enter remark.", app.LastToast);
            app.Host.Type("edittext_dialog_spark_remark", "Not a work achievement");
            app.Host.Tap("framelayout_item_spark_remark");
            app.Until(() => app.LastToast == "Spark rejected.");

            // The states are read from the same objects that were placed in the store.
            Assert.Equal((int)SparkApproval.Approve, approved.ApprovalStatus);
            Assert.Equal((int)SparkApproval.Reject, rejected.ApprovalStatus);
            Assert.Equal("Not a work achievement", rejected.RejectionRemark);
            Assert.False(ListShows("unapprovedSparkRecyclerView", "Lunch was great"));
        }

        #endregion

        #region Offline

        /// <summary>
        /// Sends a spark to one member with the network off, then opens the offline sync screen.
        /// </summary>
        void SendOfflineAndOpenOfflineSync(string member, string remarks)
        {
            app.SignInAs(TriggerDroidApp.Manager, TriggerDroidApp.ManagerPassword);
            OpenGroupSpark();
            PickMembers(member);
            // The network goes off only after members are picked, so only the send itself happens
            // offline.
            app.Host.SetConnectivity(false);
            SendSpark(remarks);
            // Dismisses the dialog that the offline send raises.
            app.Host.Press("\"OK\"");
            app.OpenTab("Menu");
            app.Host.Tap("offlineSyncLinearLayout");
            // Exactly one spark waits in the offline list.
            app.Until(() => Rows("recyclerViewOfflineSpark") == 1);
        }

        [Fact]
        public void SparkMadeOfflineIsListedEditedAndReachesTheServerOnceSynced()
        {
            SendOfflineAndOpenOfflineSync("Emma Wilson", "Kept the demo running offline");
            // Nothing has reached the server yet.
            Assert.DoesNotContain(app.Store.Sparks, s => s.Remarks == "Kept the demo running offline");
            Assert.True(ListShows("recyclerViewOfflineSpark", "Emma Wilson"), app.Host.Show());
            app.Host.TapRow("recyclerViewOfflineSpark", 0, "linearLayoutEdit");
            app.Until(() => app.Host.Find<EditText>("editText_EditSparkDialog_spark")?.Text == "Kept the demo running offline");
            app.Host.Type("editText_EditSparkDialog_spark", "Kept the demo running while offline");
            app.Host.Tap("frameLayout_EditSparkDialog_submit_comment");
            Assert.True(ListShows("recyclerViewOfflineSpark", "Kept the demo running while offline"), app.Host.Show());
            app.Host.Tap("SyncImageview");
            // Syncing while still offline is refused with the network message.
            Assert.Equal("Please check your network connection!", app.LastToast);

            app.Host.SetConnectivity(true);
            app.Host.Tap("SyncImageview");
            // Once synced, the offline list is empty and shows its no-data label.
            app.Until(() => app.Host.Find<TextView>("SparksNoDataTextView").IsShown);
            var synced = app.Store.Sparks.Single(s => s.Remarks == "Kept the demo running while offline");
            // The synced spark goes to employee 7, is flagged as an offline sync, and keeps the
            // chosen classification.
            Assert.Equal(7, synced.EmpId);
            Assert.Equal(1, synced.IsOfflineSync);
            Assert.Equal("Helped a teammate", synced.Classification);
        }

        [Fact]
        public void OfflineSparkTheServerRefusesStaysWithItsError()
        {
            // Empty remarks are kept offline and are refused only when synced.
            SendOfflineAndOpenOfflineSync("Lucas Brown", "");
            app.Host.SetConnectivity(true);
            app.Host.Tap("SyncImageview");
            // The sync error icon shows on the refused row.
            app.Until(() => app.Host.Find("imageViewSyncError").IsShown);

            app.Host.TapRow("recyclerViewOfflineSpark", 0, "imageViewSyncError");
            // Tapping the icon shows the server's message.
            Assert.Contains("Please select a category and enter remarks.", app.Host.Show());
            // Nothing with empty remarks was stored for employee 4.
            Assert.DoesNotContain(app.Store.Sparks, s => s.EmpId == 4 && s.Remarks == "");
        }

        #endregion
    }
}
