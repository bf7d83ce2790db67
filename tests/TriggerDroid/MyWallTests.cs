/*
 * Drives the Android app's wall tab and comment thread end to end against a test server shared by
 * the collection. Each test first creates posts or comments through the API as the manager
 * account. It then signs the app in as the report account, opens the wall and acts on list rows
 * through the host's tap, type, hold and execute commands. Results are checked both on the visible
 * rows and in the app's store, where reactions and comments are looked up by the post's group.
 * Until waits are needed because server calls and list updates finish asynchronously.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.Tabs;
using Tests.Trigger;
using Trigger;
using Trigger.Droid;
using TriggerServer;
using Xunit;

namespace Tests.TriggerDroid
{
    /// <summary>
    /// The My Wall tab and a post's comment thread, driven as a new user (Maya) would, on posts
    /// that her manager Daniel sends just before.
    /// </summary>
    [Collection("TriggerServer")]
    public class MyWallTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test and calls Dispose after it, so every test gets
        /// its own app over the same shared server.
        /// </summary>
        readonly TriggerDroidApp app;

        public MyWallTests(ApiCallHelperServer server)
        {
            app = new TriggerDroidApp(server);
        }

        public void Dispose()
        {
            app.Dispose();
        }

        RecyclerView Wall => app.Host.Find<RecyclerView>("recyclerMyWalls");

        RecyclerView CommentList => app.Host.Find<RecyclerView>("recyclerViewWallComments");

        /// <summary>
        /// GetChildAt counts laid-out children, not adapter positions, so row only reaches rows
        /// that are currently on screen.
        /// </summary>
        static string Text(RecyclerView list, int row, int id) => list.GetChildAt(row).FindViewById<TextView>(id).Text;

        /// <summary>
        /// The remarks of the thread's rows in order; null for a reply card.
        /// </summary>
        IEnumerable<string> ThreadRemarks => Enumerable.Range(0, CommentList.ChildCount).Select(i => CommentList.GetChildAt(i).FindViewById<TextView>(Resource.Id.RemarksTextView)?.Text);

        /// <summary>
        /// Daniel recognizes these employees in one post, the newest on the wall; its spark ids.
        /// </summary>
        async Task<List<int>> Post(string remarks, params int[] empIds)
        {
            // Each call signs in again as the manager to get a fresh key, sends all the employee
            // ids in one request with category 1, and returns the spark ids in the order the
            // response lists its employee details.
            string key = await app.Server.SignIn(TriggerDroidApp.Manager, TriggerDroidApp.ManagerPassword);
            var added = await app.Api.AddNewSparkApiCall(key, new AddNewSparkRequestModel { EmpIds = empIds.ToList(), CategoryId = 1, Remarks = remarks });
            return added.SparkData.EmployeeSparkDetails.Select(d => d.SparkId).ToList();
        }

        void OpenWall()
        {
            // Sign-in has to come before opening the tab. Waiting for the first row means the
            // wall's fetch has returned before any test reads it.
            app.SignInAs(TriggerDroidApp.Report, TriggerDroidApp.ReportPassword);
            app.OpenTab("My Wall");
            app.Until(() => Wall.ChildCount > 0);
        }

        /// <summary>
        /// Reactions are stored against a group rather than a spark, so the spark id is first
        /// mapped through SparkGroups. The default commentId of 0 selects reactions on the post
        /// itself rather than on one of its comments.
        /// </summary>
        List<WallReact> Reacts(int sparkId, int commentId = 0) => app.Store.Reacts.Where(r => r.GroupId == app.Store.SparkGroups[sparkId] && r.CommentId == commentId).ToList();

        List<WallComment> Comments(int sparkId) => app.Store.Comments.Where(c => c.GroupId == app.Store.SparkGroups[sparkId]).ToList();

        void OpenThread()
        {
            // Tapping the row's comment count opens the thread. The wait ends when rows appear or
            // when the empty-state text shows, so it also works for a post with no comments.
            app.Host.TapRow("recyclerMyWalls", 0, "MyWallTotalComments");
            app.Until(() => CommentList.ChildCount > 0 || app.Host.Find<TextView>("textviewNoComments").IsShown);
        }

        [Fact]
        public async Task WallListsTheServersPostsAndLoadsMoreOnScroll()
        {
            // Twenty-one posts is one more than the first page. Only 20 rows show, newest first,
            // so post 21 is row 0, and scrolling appends post 1 as row 20.
            for (int i = 1; i <= 21; i++)
                await Post("Wall post " + i, 3);
            OpenWall();

            Assert.Equal(20, Wall.ChildCount);
            Assert.Equal("Wall post 21", Text(Wall, 0, Resource.Id.remarksTextView));
            app.Host.Scroll("recyclerMyWalls");
            app.Until(() => Wall.ChildCount > 20);
            Assert.Equal("Wall post 1", Text(Wall, 20, Resource.Id.remarksTextView));
        }

        [Fact]
        public async Task LikeShowsOnThePostAndOnTheServerAndASecondTapTakesItBack()
        {
            var sparkIds = await Post("Shipped the beta", 3);
            OpenWall();

            // The first tap stores a Like by employee 3, and the post's total shows 1.
            app.Host.TapRow("recyclerMyWalls", 0, "MyWallLikeTextView");
            app.Until(() => Reacts(sparkIds[0]).Any(r => r.By.EmpId == 3 && r.ReactType == (int)ReactColor.Like));
            Assert.Equal("1", Text(Wall, 0, Resource.Id.MyWallTotalReactTextView));

            // A second tap on the same button removes the reaction: the store holds none for the
            // post, and the total-react view is hidden.
            app.Host.TapRow("recyclerMyWalls", 0, "MyWallLikeTextView");
            app.Until(() => Reacts(sparkIds[0]).Count == 0);
            Assert.False(Wall.GetChildAt(0).FindViewById(Resource.Id.MyWallTotalReact).IsShown);
        }

        [Fact]
        public async Task PickedReactionShowsAndWhoReactedListsIt()
        {
            var sparkIds = await Post("Great client call", 3);
            OpenWall();

            // Holding the like button opens the reaction picker. Its row 1 is shown as Love on the
            // post and stored as react type 2.
            Assert.StartsWith("ok", app.Host.Execute("row recyclerMyWalls 0 hold MyWallLike"));
            app.Host.TapRow("recyclerViewReact", 1);
            Assert.Equal("Love", Text(Wall, 0, Resource.Id.MyWallLikeTextView));
            app.Until(() => Reacts(sparkIds[0]).Any(r => r.By.EmpId == 3 && r.ReactType == 2));

            // Tapping the total opens the who-reacted view, which names the reacting employee.
            app.Host.TapRow("recyclerMyWalls", 0, "MyWallTotalReact");
            app.Until(() => app.Host.Find<TextView>("GivenByTextView") != null);
            Assert.Equal("Maya Singh", app.Host.Find<TextView>("GivenByTextView").Text);
        }

        [Fact]
        public async Task GroupPostTitleListsItsReceivers()
        {
            // This is one post to three employees. Tapping its title lists the receivers in the
            // order their ids were sent: 3, 4, 5.
            await Post("Launch crew", 3, 4, 5);
            OpenWall();

            app.Host.TapRow("recyclerMyWalls", 0, "sparkByTextView");
            app.Until(() => app.Host.Find<RecyclerView>("recyclerSparkReceiverList") != null);
            var receivers = app.Host.Find<RecyclerView>("recyclerSparkReceiverList");
            Assert.Equal(new[] { "Maya Singh", "Lucas Brown", "Sofia Garcia" }, Enumerable.Range(0, receivers.ChildCount).Select(i => Text(receivers, i, Resource.Id.textSparkReceiverName)));
        }

        [Fact]
        public async Task NewPostsMarkTheWallTabThenShowACardThatReloadsTheWall()
        {
            await Post("Posted before sign-in", 3);
            app.SignInAs(TriggerDroidApp.Report, TriggerDroidApp.ReportPassword);
            // The tab's custom view acts as the new-posts marker. It is set after sign-in because
            // a post already exists, and it is cleared as soon as the tab is opened.
            var tab = app.Host.Find<TabLayout>("mainTabLayout").GetTabAt((int)Tab.MyWall);
            app.Until(() => tab.CustomView != null);

            app.OpenTab("My Wall");
            Assert.Null(tab.CustomView);
            app.Until(() => Wall.ChildCount > 0);
            var card = app.Host.Find<View>("cardview_New_Posts");
            // On the first load nothing has arrived since the wall was fetched, so the new-posts
            // card stays hidden.
            Assert.False(card.IsShown);

            await Post("Posted while reading the wall", 3);
            // The service's next poll, as when the system restarts it.
            ActivityThread.RunOnUiThread(() => app.Current.StartService(new Intent(app.Current, typeof(NotifyMyWallService))));
            // Once the service has seen the newer post the card shows. Tapping it reloads the wall
            // so that post becomes row 0, and the card hides again.
            app.Until(() => card.IsShown);
            app.Host.Tap("cardview_New_Posts");
            app.Until(() => Text(Wall, 0, Resource.Id.remarksTextView) == "Posted while reading the wall");
            Assert.False(card.IsShown);
        }

        [Fact]
        public async Task CommentAndReplyShowInTheThreadAndInTheCountOnTheWall()
        {
            var sparkIds = await Post("Closed the deal", 3);
            OpenWall();
            OpenThread();

            app.Host.Type("parentCommentEditText", "Well earned\\n");
            // The parent comment is row 0. Tapping its reply link opens a reply box at row 1, and
            // the reply is typed into that box.
            app.Host.TapRow("recyclerViewWallComments", 0, "ReplyTextView");
            Assert.StartsWith("ok", app.Host.Execute("row recyclerViewWallComments 1 type ChildCommentEditText Thank you!\\n"));

            Assert.Equal(new[] { "Well earned", "Thank you!" }, new[] { 0, 1 }.Select(i => Text(CommentList, i, Resource.Id.RemarksTextView)));
            var comments = Comments(sparkIds[0]);
            var parent = comments.Single(c => c.Comment == "Well earned" && c.ParentCommentId == 0);
            // The top-level comment has ParentCommentId 0, and the reply's ParentCommentId is that
            // comment's id.
            Assert.Equal(parent.CommentId, comments.Single(c => c.Comment == "Thank you!").ParentCommentId);

            app.Host.Back();
            Assert.IsType<MainActivity>(app.Current);
            // Back returns to the main activity. The wall's count of 2 includes both the comment
            // and the reply.
            Assert.Equal("2", Text(Wall, 0, Resource.Id.MyWallTotalCommentTextView));
        }

        [Fact]
        public async Task ReplyInTheEarlierOfTwoOpenReplyBoxesShowsUnderItsComment()
        {
            await Post("Closed the deal", 3);
            OpenWall();
            OpenThread();

            app.Host.Type("parentCommentEditText", "First\\n");
            app.Host.Type("parentCommentEditText", "Second\\n");
            app.Host.TapRow("recyclerViewWallComments", 0, "ReplyTextView");
            // Rows are now First, reply box, Second, and the tap at row 2 opens a second box under
            // Second. Typing in the box at row 1 puts Thanks there and keeps an open box below it,
            // which gives First, Thanks, box, Second, box.
            app.Host.TapRow("recyclerViewWallComments", 2, "ReplyTextView");
            Assert.StartsWith("ok", app.Host.Execute("row recyclerViewWallComments 1 type ChildCommentEditText Thanks\\n"));

            Assert.Equal(new[] { "First", "Thanks", null, "Second", null }, ThreadRemarks);
        }

        [Fact]
        public async Task ReplyOnAFreshReplyOpensItsCardUnderTheSameComment()
        {
            await Post("Closed the deal", 3);
            OpenWall();
            OpenThread();

            app.Host.Type("parentCommentEditText", "First\\n");
            app.Host.Type("parentCommentEditText", "Second\\n");
            app.Host.TapRow("recyclerViewWallComments", 1, "ReplyTextView");
            Assert.StartsWith("ok", app.Host.Execute("row recyclerViewWallComments 2 type ChildCommentEditText Thanks\\n"));
            // After Thanks the rows are First, Second, Thanks, box. Replying on Thanks at row 2
            // opens a new box at row 2, directly under Second and above the earlier reply. Welcome
            // then lands at row 2, followed by its box, Thanks and the older box.
            app.Host.TapRow("recyclerViewWallComments", 2, "ReplyTextView");
            Assert.StartsWith("ok", app.Host.Execute("row recyclerViewWallComments 2 type ChildCommentEditText Welcome\\n"));

            Assert.Equal(new[] { "First", "Second", "Welcome", null, "Thanks", null }, ThreadRemarks);
        }

        [Fact]
        public async Task EmptyCommentIsNotSent()
        {
            var sparkIds = await Post("Kept the lights on", 3);
            OpenWall();
            OpenThread();

            // The toast count is taken first to show that a blank submit raises no toast, stores
            // no comment and leaves the empty-state text in place.
            int toasts = ActivityThread.Toasts.Count;
            app.Host.Type("parentCommentEditText", "\\n");

            Assert.Equal(toasts, ActivityThread.Toasts.Count);
            Assert.Empty(Comments(sparkIds[0]));
            Assert.True(app.Host.Find<TextView>("textviewNoComments").IsShown);
        }

        [Fact]
        public async Task ReactionOnACommentIsStored()
        {
            var sparkIds = await Post("Mentored the interns", 3);
            string key = await app.Server.SignIn(TriggerDroidApp.Manager, TriggerDroidApp.ManagerPassword);
            // The comment is added through the API before the app opens, so it is row 0 of the
            // thread. Its CommentId is what the stored reaction must carry.
            var comment = await app.Api.AddMyWallCommentApiCall(key, new AddMyWallCommentRequestModel { SparkId = sparkIds[0], SparkIds = sparkIds, Comment = "Proud of you" });
            OpenWall();
            OpenThread();

            app.Host.TapRow("recyclerViewWallComments", 0, "LikeTextView");

            app.Until(() => Reacts(sparkIds[0], comment.AddCommentData.CommentId).Any(r => r.By.EmpId == 3));
            Assert.Equal("1", Text(CommentList, 0, Resource.Id.TotalLikeTextView));
        }

        [Fact]
        public async Task ViewMoreLoadsTheOlderComments()
        {
            var sparkIds = await Post("Ran the offsite", 3);
            string key = await app.Server.SignIn(TriggerDroidApp.Manager, TriggerDroidApp.ManagerPassword);
            foreach (string text in new[] { "first", "second", "third", "fourth" })
                await app.Api.AddMyWallCommentApiCall(key, new AddMyWallCommentRequestModel { SparkId = sparkIds[0], SparkIds = sparkIds, Comment = text });
            OpenWall();
            OpenThread();

            // With four comments only three rows show, so the link reads one more. Tapping it
            // appends the oldest comment, first, at row 3, and then the link hides.
            Assert.Equal(3, CommentList.ChildCount);
            Assert.Equal("view 1 more comments...", app.Host.Find<TextView>("textViewViewMoreComment").Text);
            app.Host.Tap("textViewViewMoreComment");
            app.Until(() => CommentList.ChildCount == 4);
            Assert.Equal("first", Text(CommentList, 3, Resource.Id.RemarksTextView));
            Assert.False(app.Host.Find<TextView>("textViewViewMoreComment").IsShown);
        }
    }
}
