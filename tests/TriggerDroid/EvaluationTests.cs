/*
 * xUnit tests that drive the employee-evaluation screens through Host by view id or by quoted
 * text, then check the result in app.Store, the server's records. The tests belong to the
 * "TriggerServer" collection and share its ApiCallHelperServer fixture. xUnit builds a new
 * instance for each test, so each test gets a fresh TriggerDroidApp signed in as the manager.
 * StartEvaluation clears earlier evaluations and picks the employee, and AnswerAll steps through
 * the question, comment and general-comment pages. Most tests then submit or save a draft.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using AndroidHost;
using Tests.Trigger;
using Trigger;
using Trigger.Droid;
using TriggerServer;
using Xunit;

namespace Tests.TriggerDroid
{
    /// <summary>
    /// Evaluating a team member (the Trigger employee tab), its score, drafts and comments, driven
    /// as the seed's manager (Daniel) would, on his direct reports.
    /// </summary>
    [Collection("TriggerServer")]
    public class EvaluationTests : IDisposable
    {
        /// <summary>
        /// EmpIds of the three seed employees the tests evaluate. They are looked up in the store
        /// by these ids.
        /// </summary>
        const int Maya = 3, Lucas = 4, Sofia = 5;

        readonly TriggerDroidApp app;

        public EvaluationTests(ApiCallHelperServer server)
        {
            app = new TriggerDroidApp(server);
            app.SignInAs(TriggerDroidApp.Manager, TriggerDroidApp.ManagerPassword);
        }

        public void Dispose()
        {
            // Connectivity is turned back on before disposal, so the offline test's setting does
            // not reach the next test even when that test failed partway.
            Host.SetConnectivity(true);
            app.Dispose();
        }

        Host Host => app.Host;

        /// <summary>
        /// Single throws when there is no evaluation by the manager or more than one.
        /// StartEvaluation's removal keeps each test at no more than one.
        /// </summary>
        Evaluation Evaluation(int empId) => app.Store.Evaluations.Single(e => e.Employee.EmpId == empId && e.By.UserName == TriggerDroidApp.Manager);

        /// <summary>
        /// Opens the Trigger employee tab on a team member, after taking away what earlier runs
        /// left of the manager's evaluations of them (one a day, no new one while in draft).
        /// </summary>
        void StartEvaluation(int empId)
        {
            var employee = app.Store.Seed.Employees.Single(e => e.EmpId == empId);
            // Removes only the manager's evaluations of this employee. Otherwise the one-a-day and
            // draft checks would refuse the new evaluation.
            app.Store.Evaluations.RemoveAll(e => e.Employee == employee && e.By.UserName == TriggerDroidApp.Manager);
            app.OpenTab("Trigger Employee");
            // The quoted full name selects the spinner item by its shown text, the same quoted
            // form used with Press and Tap below.
            Host.Select("employeesSpinner", "\"" + employee.FirstName + " " + employee.LastName + "\"");
        }

        int RowOf(string list, string name)
        {
            var rows = Host.Find<RecyclerView>(list);
            // Only rows the RecyclerView has currently laid out are searched. Single fails when
            // the name is absent or appears twice.
            return Enumerable.Range(0, rows.ChildCount).Single(i => rows.GetChildAt(i).FindViewById<TextView>(Resource.Id.textViewName).Text == name);
        }

        /// <summary>
        /// Picks each question's first answer and writes each category's comment, then the
        /// general comment, which opens the review. A question's answers load after it shows, so
        /// each tap waits for the next question's answers. A conduct remark is written in the
        /// remark box that question 13's arrow opens; the Maintenance comment page opens with it
        /// and keeps it.
        /// </summary>
        void AnswerAll(string generalComment, string conductRemark = null)
        {
            var flipper = Host.Find<ViewFlipper>("QuesAnsViewFlipper");
            var answers = Host.Find<RecyclerView>("answerRecyclerView");
            // Gives the QuestionId of the first answer in the list, or 0 when the adapter is not
            // an AnswerAdapter yet or has no answers.
            Func<int> shown = () => (answers.GetAdapter() as AnswerAdapter)?.mAnswerList.FirstOrDefault()?.QuestionId ?? 0;
            int answered = 0;
            // DisplayedChild 0 is a question page, 1 is a category comment page and 2 is the
            // general comment. The loop therefore also works when a test calls it while already on
            // a comment page.
            for (int step = 0; flipper.DisplayedChild != 2; step++)
            {
                // Caps the walk at 20 steps. On failure the screen dump becomes the assertion
                // message.
                Assert.True(step < 20, Host.Show());
                if (flipper.DisplayedChild == 0)
                {
                    // Waits for a new question's answers. For example, after question 5 it waits
                    // until the first answer's QuestionId is non-zero and no longer 5, so the
                    // previous question's list is not tapped twice.
                    app.Until(() => shown() != 0 && shown() != answered);
                    answered = shown();
                    if (answered == 13 && conductRemark != null)
                    {
                        Host.Tap("showHideImageView");
                        Host.Type("FrustrationRemarkEditText", conductRemark);
                    }
                    Host.TapRow("answerRecyclerView", 0);
                }
                else
                {
                    // Only an empty box is filled, so a comment already there (such as the conduct
                    // remark on the Maintenance page) is kept.
                    if (Host.Find<TextView>("CommentEditText").Text == "")
                    {
                        Host.Type("CommentEditText", Host.Find<TextView>("RemarkTitleTextView").Text + " is fine");
                    }
                    Host.Tap("NextButton");
                }
            }
            Host.Type("GeneralCommentEditText", generalComment);
            Host.Tap("FrameLayoutSubmitComment");
        }

        /// <summary>
        /// Answers "no" to the optional survey, when it is offered.
        /// </summary>
        void DeclineSurvey()
        {
            // The survey is found by its text in the screen dump, and is only offered in some
            // runs.
            if (Host.Show().Contains("Do you want to participate in a brief survey?"))
            {
                Host.Press("negative");
            }
        }

        [Fact]
        public void SubmittedEvaluationShowsItsScoreOnScoreScreenAndMemberDashboard()
        {
            StartEvaluation(Lucas);
            AnswerAll("Strong quarter");
            Host.Tap("submitFrameLayout");
            Host.Tap("sendEmailButton");
            DeclineSurvey();

            // The first answer of every question is expected to give the top rank, A+.
            Assert.IsType<ScoreActivity>(app.Current);
            Assert.Equal("A+", Host.Find<TextView>("textViewScoreRank").Text);
            Assert.Equal("Strong quarter", Evaluation(Lucas).Remark.General);
            Assert.Contains("lucas.brown@northwind.example: Your evaluation from Daniel Park", app.Store.Outbox);

            // Sending a grade other than the shown A+ stores the score feedback as false.
            Host.Select("scoreSpinner", "\"A\"");
            Host.Tap("buttonSend");
            Assert.False(Evaluation(Lucas).Feedback.ScoreFeedback);

            Host.Tap("buttonEmployeeDashboard");
            Assert.IsType<TeamMemberDashboardActivity>(app.Current);
            // The dashboard loads its score asynchronously, so the test polls instead of reading
            // it once.
            app.Until(() => Host.Find<TextView>("currentScore_textView").Text == "A+");
        }

        [Fact]
        public void SubmitAfterTheKeyExpiredIsSentAgain()
        {
            StartEvaluation(Maya);
            AnswerAll("Good work");
            // Expires the signed-in session one second in the past, so the submit request first
            // meets an unauthorized status.
            app.Store.Sessions.Single(s => s.Key == app.Key).Expires = DateTime.Now.AddSeconds(-1);

            Host.Tap("submitFrameLayout");

            // The evaluation was stored and the email step opened, which shows the request went
            // through after the expiry.
            Assert.False(Evaluation(Maya).Draft);
            Assert.Contains("EmailContentFragmentDialog", Host.Show());
        }

        [Fact]
        public void ConductRemarkJoinsTheMaintenanceComment()
        {
            StartEvaluation(Maya);
            AnswerAll("Good work", "Needs a calmer tone");
            Host.Tap("submitFrameLayout");

            // Passes because AnswerAll leaves a non-empty comment box unchanged.
            Assert.Equal("Needs a calmer tone", Evaluation(Maya).Remark.Maintenance);
        }

        [Fact]
        public void BackFromTheQuestionsReturnsToTheChoiceOfEmployee()
        {
            StartEvaluation(Maya);
            Host.TapRow("answerRecyclerView", 0);
            Host.Tap("backAssessmentTextView");

            var employees = Host.Find<Spinner>("employeesSpinner");
            // Going back resets the employee spinner to its first item, enables it again and
            // restarts the counter at question one.
            Assert.Equal((0, true), (employees.SelectedItemPosition, employees.Enabled));
            Assert.Equal("#1", Host.Find<TextView>("questionNoTextView").Text);
        }

        [Fact]
        public void CloudUrlOfACommentIsChecked()
        {
            StartEvaluation(Maya);
            // Answers questions until the first comment page, where the attachment button is.
            while (Host.Find<ViewFlipper>("QuesAnsViewFlipper").DisplayedChild == 0)
            {
                Host.TapRow("answerRecyclerView", 0);
            }
            Host.Tap("AttachmentImageView");

            Host.Type("CloudUrlEditText", "drive/plan");
            Host.Tap("SubmitCloudUrlFrameLayout");
            // The toast must equal the validator's own message for the same input.
            Assert.Equal(ValidationCloudUrl.Validate("drive/plan"), app.LastToast);

            Host.Type("CloudUrlEditText", "https://drive.example.com/plan");
            Host.Tap("SubmitCloudUrlFrameLayout");
            Assert.Equal("https://drive.example.com/plan", Host.Find<TextView>("FileNameTextView").Text);
        }

        [Fact]
        public void OfflineEvaluationsReachTheServerEachWithItsOwnCloudLink()
        {
            // The tab is opened before going offline. Each StartEvaluation then reopens it while
            // offline.
            app.OpenTab("Trigger Employee");
            Host.SetConnectivity(false);
            foreach (int empId in new[] { Maya, Lucas })
            {
                StartEvaluation(empId);
                while (Host.Find<ViewFlipper>("QuesAnsViewFlipper").DisplayedChild == 0)
                {
                    Host.TapRow("answerRecyclerView", 0);
                }
                // The second employee's comment page must start with no link, so the first one's
                // link has not carried over.
                Assert.Equal("", Host.Find<TextView>("FileNameTextView").Text);
                if (empId == Maya)
                {
                    Host.Tap("AttachmentImageView");
                    Host.Type("CloudUrlEditText", "https://drive.example.com/plan");
                    Host.Tap("SubmitCloudUrlFrameLayout");
                }
                // AnswerAll begins here on a comment page and handles that through its
                // DisplayedChild branch.
                AnswerAll("Kept offline");
                Host.Tap("submitFrameLayout");
                // Closes the dialog that confirms the evaluation was kept offline.
                Host.Press("\"OK\"");
            }
            Host.SetConnectivity(true);
            app.OpenTab("Menu");
            // Syncing from the menu sends both stored evaluations. Only the first should carry the
            // cloud link.
            Host.Tap("offlineSyncLinearLayout");
            Host.Tap("SyncImageview");

            Assert.Equal(("https://drive.example.com/plan", null), (Evaluation(Maya).Remark.PerformanceCloudFilePath, Evaluation(Lucas).Remark.PerformanceCloudFilePath));
        }

        [Fact]
        public void SavedDraftComesBackAsDraftAndIsPublished()
        {
            StartEvaluation(Sofia);
            AnswerAll("Draft for now");
            Host.Tap("draftFrameLayout");
            Assert.True(Evaluation(Sofia).Draft);

            app.OpenTab("Trigger Employee");
            Host.Select("employeesSpinner", "\"Sofia Garcia\"");
            // A draft blocks a new evaluation of the same employee.
            Assert.Equal("Whoops! It looks like evaluation is still in draft for this teammate, Please complete it first.", app.LastToast);

            Host.Tap("draftImageView");
            // Sends the draft from its row in the drafts list, found by the employee's name.
            Host.TapRow("recyclerViewComments", RowOf("recyclerViewComments", "Sofia Garcia"), "sendActionImageView");
            Host.Tap("sendEmailButton");
            DeclineSurvey();

            Assert.False(Evaluation(Sofia).Draft);
            Assert.IsType<ScoreActivity>(app.Current);
        }

        [Fact]
        public async Task DraftIsOfferedOnlyForTheTeammateWhoMayBeDrafted()
        {
            // Drafts here go by team alone: Maya and Lucas are in the manager's team, Sofia is not.
            var permissions = await App.Database.GetAllRecord<ActionPermission>();
            // Removes the relation-dimension rows for the draft action from the local permission
            // table and writes the rest back, leaving team as the only rule for drafts.
            permissions.RemoveAll(r => r.ActionId == (int)global::Trigger.Action.EvaluationsInDraft && r.DimensionId == (int)Dimension.Relation);
            await App.Database.ClearTable("ActionPermissionDetail");
            await App.Database.InsertAllAsync(permissions);
            app.Store.Evaluations.RemoveAll(e => (e.Employee.EmpId == Maya || e.Employee.EmpId == Lucas) && e.By.UserName == TriggerDroidApp.Manager);
            // An evaluation of the first employee dated now, by employee 2, triggers the one-a-day
            // refusal for that employee.
            var today = new Evaluation { AssessmentId = app.Store.NextId(), Employee = app.Store.Employee(Maya), By = app.Store.Employee(2), Date = DateTime.Now, Remark = new Remark() };
            app.Store.Evaluations.Add(today);
            try
            {
                StartEvaluation(Sofia);
                Host.Select("employeesSpinner", "\"Maya Singh\"");
                Assert.Equal("Whoops! It looks like you have already evaluated this teammate today, come back tomorrow.", app.LastToast);
                Assert.Equal(ViewStates.Gone, Host.Find("draftFrameLayout").Visibility);

                Host.Select("employeesSpinner", "\"Lucas Brown\"");
                Assert.Equal(ViewStates.Visible, Host.Find("draftFrameLayout").Visibility);
                Host.Select("employeesSpinner", "\"Sofia Garcia\"");
                AnswerAll("No draft");
                Host.Tap("submitFrameLayout");
                // The two submit options, without the draft one.
                Assert.Equal(2, Host.Find<Spinner>("evaluationOptionsSpinner").Adapter.Count);
            }
            finally
            {
                // Removes the added evaluation even when an assertion fails, so it does not stay
                // in the store.
                app.Store.Evaluations.Remove(today);
            }
        }

        [Fact]
        public async Task EditedAndDeletedCommentsAreSoOnTheServer()
        {
            app.Store.Evaluations.RemoveAll(e => e.Employee.EmpId == Maya && e.By.UserName == TriggerDroidApp.Manager);
            // Creates a draft directly through the API with SaveDraft. The date uses the invariant
            // MM-dd-yyyy HH:mm:ss form, and the remarks on questions 5 and 10 are checked below as
            // the Performance and Attitude comments.
            await app.Api.AssessmentApiCall(app.Key, new ModelAssessmentRequest
            {
                EmpId = Maya, AssessmentBy = 102, CreatedBy = 102, SendTrigger = (int)IsEmailSentForSparkEvaluation.SaveDraft, Remarks = "Keep going",
                AssessmentDate = DateTime.Now.ToString("MM-dd-yyyy HH:mm:ss", CultureInfo.InvariantCulture),
                AssessmentDetailList = new List<AssessmentDetail> { new AssessmentDetail { QuestionId = 5, Remarks = "Ships on time" }, new AssessmentDetail { QuestionId = 10, Remarks = "Helps others" } }
            });
            app.OpenTab("Trigger Employee");
            Host.Tap("draftImageView");

            Host.TapRow("recyclerViewComments", RowOf("recyclerViewComments", "Maya Singh"), "editLinearLayout");
            Host.Type("editTextEditCommentFragmentDialogPerformance", "Ships early");
            Host.Tap("frameLayoutEditCommentFragmentDialogSubmit");
            // Editing the Performance comment leaves the Attitude comment as it was.
            Assert.Equal("Ships early", Evaluation(Maya).Remark.Performance);
            Assert.Equal("Helps others", Evaluation(Maya).Remark.Attitude);

            Host.TapRow("recyclerViewComments", RowOf("recyclerViewComments", "Maya Singh"), "deleteLinearLayout");
            Host.Press("positive");
            // Deleting clears the category comments but keeps the general remark.
            Assert.Null(Evaluation(Maya).Remark.Performance);
            Assert.Null(Evaluation(Maya).Remark.Attitude);
            Assert.Equal("Keep going", Evaluation(Maya).Remark.General);
        }

        [Fact]
        public void SurveyTakenAfterTheEvaluationLeadsToTheScore()
        {
            // Clears the manager's earlier survey submissions so the survey is offered again.
            app.Store.Submissions.RemoveAll(s => s.Employee.UserName == TriggerDroidApp.Manager);
            int mails = app.Store.Outbox.Count;
            StartEvaluation(Lucas);
            AnswerAll("Solid");
            Host.Tap("submitFrameLayout");
            // Picks the option that submits without an email notification. The outbox count taken
            // above must therefore stay the same.
            Host.Select("evaluationOptionsSpinner", "\"" + DraftEvaluation.SubmitDontSendEmailNotification + "\"");
            Host.Tap("sendEmailButton");
            // Accepts the survey. The submit button must then be gone.
            Host.Press("positive");
            Assert.DoesNotContain("submitFrameLayout", Host.Show());

            Host.Tap("\"Very useful\"");
            Host.Tap("saveButton");

            // The one stored answer must carry the id of the option tapped above.
            Assert.Equal(1011, app.Store.Submissions.Single(s => s.Employee.UserName == TriggerDroidApp.Manager).Answers.Single().AnswerId);
            Assert.Equal(mails, app.Store.Outbox.Count);
            Assert.IsType<ScoreActivity>(app.Current);
        }

        [Fact]
        public void SubmittedEvaluationGoesBackToDraftFromTheEmailPreview()
        {
            StartEvaluation(Sofia);
            AnswerAll("Not final");
            Host.Tap("submitFrameLayout");
            // Choosing the cancel option in the email preview turns the just-submitted evaluation
            // back into a draft.
            Host.Select("evaluationOptionsSpinner", "\"" + DraftEvaluation.CancelSaveAsDraft + "\"");
            Host.Tap("sendEmailButton");

            Assert.True(Evaluation(Sofia).Draft);
            Assert.Equal("Evaluation saved as draft.", app.LastToast);
        }

        [Fact]
        public void AttachedFileIsPreviewedAndItsDeletionReachesTheServer()
        {
            string file = Path.Combine(app.DataDir, "plan.txt");
            File.WriteAllText(file, "Quarter plan");
            StartEvaluation(Sofia);
            while (Host.Find<ViewFlipper>("QuesAnsViewFlipper").DisplayedChild == 0)
            {
                Host.TapRow("answerRecyclerView", 0);
            }
            string unknownType = Path.Combine(app.DataDir, "plan.xyz");
            File.WriteAllText(unknownType, "Quarter plan");
            Host.Tap("AttachmentImageView");
            Host.Tap("localStorageTextView");
            // A file whose extension is not accepted is refused with a toast and not attached.
            Host.Pick(unknownType);
            Assert.Equal("Invalid File Format.", app.LastToast);

            Host.Tap("AttachmentImageView");
            Host.Tap("localStorageTextView");
            Host.Pick(file);
            Assert.Equal("plan.txt", Host.Find<TextView>("FileNameTextView").Text);
            AnswerAll("With the plan");
            Host.Tap("draftFrameLayout");

            app.OpenTab("Trigger Employee");
            Host.Tap("draftImageView");
            Host.TapRow("recyclerViewComments", RowOf("recyclerViewComments", "Sofia Garcia"), "performanceFileImageLinearLayout");
            string url = Host.Find<WebView>("documentPreviewWebView").Url;
            // The preview loads the stored document name as its URL. Fetching that URL must return
            // the file's text.
            Assert.Equal(url, Evaluation(Sofia).Remark.PerformanceDocumentName);
            using (var http = new HttpClient())
            {
                Assert.Equal("Quarter plan", http.GetStringAsync(url).Result);
            }

            Host.Tap("deleteAttachmentImageView");
            Host.Press("positive");
            Assert.Null(Evaluation(Sofia).Remark.PerformanceDocumentName);
            // After the deletion, the row no longer shows the file button.
            Assert.Equal(ViewStates.Gone, Host.Find("performanceFileImageLinearLayout").Visibility);
        }
    }
}
