using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Trigger;
using Xunit;
using Action = Trigger.Action;

namespace Tests.Trigger
{
    /// <summary>
    /// ApiCallHelper against stubs/TriggerServer: the seed's company, with Daniel (emp 2, user 102)
    /// managing Maya (3), Lucas (4) and Sofia (5).
    /// </summary>
    [Collection("TriggerServer")]
    public class ApiCallHelperTests
    {
        const string Daniel = "daniel.park@northwind.example", DanielPassword = "Daniel@2025";
        const string Maya = "maya.singh@northwind.example", MayaPassword = "MayaSingh@2025";

        readonly ApiCallHelperServer _server;

        public ApiCallHelperTests(ApiCallHelperServer server)
        {
            _server = server;
        }

        ApiCallHelper Api => _server.Api;

        static ModelLoginRequest Login(string userName, string password) =>
            new ModelLoginRequest { UserName = userName, Password = password, DeviceType = "Android", DeviceID = "test-device" };

        [Fact]
        public async Task SignInChecksPasswordAndAccount()
        {
            var signedIn = await Api.LoginApiCall(string.Empty, Login(Daniel, DanielPassword));
            Assert.Equal(200, signedIn.Status);
            Assert.Equal(2, signedIn.LoginData[0].EmpId);
            Assert.True(signedIn.LoginData[0].IsManagerAccess);
            Assert.Contains(signedIn.LoginData[0].Permissions, p => p.ActionId == (int)Action.TriggerEmployee && p.ActionPermissions.Any(r => r.CanAdd));

            var wrong = await Api.LoginApiCall(string.Empty, Login(Daniel, "Wrong@2025"));
            Assert.Equal(401, wrong.Status);
            Assert.Equal(Messages.InvalidUsernamePassword, wrong.Message);
            Assert.Equal(402, (await Api.LoginApiCall(string.Empty, Login("liam.turner@northwind.example", "LiamTurner@2025"))).Status);
            Assert.Equal(401, (await Api.GetMyDashboardDataApiCall("not-a-key")).Status);
        }

        [Fact]
        public async Task ExpiredKeyWorksAgainAfterTokenRefresh()
        {
            using (var shortLived = new ApiCallHelperServer(TimeSpan.FromSeconds(1)))
            using (var http = new HttpClient())
            {
                string key = await shortLived.SignIn(Maya, MayaPassword);
                Thread.Sleep(1200);
                Assert.Equal(401, (await Api.GetMyDashboardDataApiCall(key)).Status);

                Func<string, Task<HttpResponseMessage>> refresh = token => http.PostAsync(EnvConfig.GetInstance().OneAuthorityConnectUrl, new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    { "grant_type", "refresh_token" }, { "refresh_token", token }, { "client_id", OneAuthorityConstant.ClientId }, { "client_secret", OneAuthorityConstant.ClientSecret }
                }));
                string newKey = (string)JObject.Parse(await (await refresh(key)).Content.ReadAsStringAsync())["access_token"];
                Assert.Equal(200, (await Api.GetMyDashboardDataApiCall(newKey)).Status);
                Assert.Equal(400, (int)(await refresh(key)).StatusCode);

                Assert.Equal(200, (await Api.LogoutApiCall(newKey, "test-device")).Status);
                Assert.Equal(401, (await Api.GetMyDashboardDataApiCall(newKey)).Status);
            }
        }

        [Fact]
        public async Task EvaluationShowsOnTheDashboards()
        {
            string key = await _server.SignIn(Daniel, DanielPassword);
            Assert.Contains((await Api.GetAssessmentEmployeeListApiCall(key, 1, 2)).EmployeeData, e => e.EmpId == 3);
            var questions = (await Api.GetQuestionListApiCall(key)).CategoryDataList.SelectMany(c => c.QuestionneriesList).ToList();
            var evaluation = new ModelAssessmentRequest
            {
                EmpId = 3, AssessmentBy = 102, CreatedBy = 102, AssessmentPeriod = "Quarterly", Remarks = "Great quarter",
                AssessmentDate = DateTime.Now.ToString("MM-dd-yyyy HH:mm:ss", CultureInfo.InvariantCulture),
                AssessmentDetailList = questions.Select(q => new AssessmentDetail { QuestionId = q.Id, AnswerId = q.AnswerList[0].Id, Remarks = q.Id == (int)Comment.Performance ? "Ships on time" : null }).ToList()
            };

            var scoreCard = (await Api.AssessmentApiCall(key, evaluation)).ScoreCardDataList[0];
            Assert.Equal(52, scoreCard.EmpScore);
            Assert.Equal("A+", scoreCard.EmpScoreRank);

            var dashboard = (await Api.GetDashboardDataApiCall(key, 3, 1, 102)).DashboardData[0];
            Assert.Equal("A+", dashboard.LastScoreRank);
            Assert.Equal(1, dashboard.NoOfRatings);
            Assert.Equal("Ships on time", dashboard.Remarks[0].Performance);
            Assert.Equal("Great quarter", dashboard.Remarks[0].General);

            var managerDashboard = (await Api.PostManagerDashboardDataApiCall(key, new ModelDashboard { CompanyId = 1, ManagerId = 2, YearId = 0, DepartmentList = "1,2" })).DashboardData[0];
            Assert.Equal(4, managerDashboard.DirectRptCnt);
            // The seed's and other tests' evaluations of Lucas and Sofia count too; Maya's A+ is an A.
            Assert.NotNull(managerDashboard.directRptAvgScoreRank);
            Assert.Contains(managerDashboard.lstGraphTodayDirectRpt, r => r.TodayDirectRptRank == "A");

            var again = await Api.AssessmentApiCall(key, evaluation);
            Assert.Equal(404, again.Status);
            Assert.Equal(Messages.AssessmentMessage, again.Message);
        }

        [Fact]
        public async Task SparkToTwoShowsAsOneWallPost()
        {
            string key = await _server.SignIn(Daniel, DanielPassword);
            var spark = new AddNewSparkRequestModel { EmpIds = new List<int> { 3, 4 }, CategoryId = 1, ClassificationId = 1, Remarks = "Great teamwork on the release", SparkPrivacy = (int)SparkPrivacy.Public };

            var added = await Api.AddNewSparkApiCall(key, spark);
            Assert.Equal(200, added.Status);
            Assert.Equal(new[] { 3, 4 }, added.SparkData.EmployeeSparkDetails.Select(d => d.EmpId));

            var post = (await Api.GetMyWallSparkListApiCall(key, 1)).MyWallGroupDatas[0];
            Assert.Equal(added.SparkData.EmployeeSparkDetails.Select(d => d.SparkId), post.SparkIds);
            Assert.Equal(2, post.MyWallDatas[0].Count);
            Assert.Equal("Great teamwork on the release", post.MyWallDatas[0].Remarks);
            string mayaKey = await _server.SignIn(Maya, MayaPassword);
            Assert.Contains((await Api.GetMyDashboardDataApiCall(mayaKey)).MyDashboardData.EmployeeSparkModels, s => s.Remarks == spark.Remarks);

            spark.EmpIds = new List<int> { 1 };
            Assert.Equal(404, (await Api.AddNewSparkApiCall(key, spark)).Status);
        }

        [Fact]
        public async Task CommentAndReplyAreListedWithTheirPost()
        {
            string key = await _server.SignIn(Daniel, DanielPassword);
            var sparkIds = (await Api.AddNewSparkApiCall(key, new AddNewSparkRequestModel { EmpIds = new List<int> { 5 }, CategoryId = 3, Remarks = "The client loved the demo" }))
                .SparkData.EmployeeSparkDetails.Select(d => d.SparkId).ToList();
            string mayaKey = await _server.SignIn(Maya, MayaPassword);

            var comment = await Api.AddMyWallCommentApiCall(mayaKey, new AddMyWallCommentRequestModel { SparkId = sparkIds[0], SparkIds = sparkIds, Comment = "Well deserved!" });
            Assert.Equal(200, comment.Status);
            await Api.AddMyWallCommentApiCall(key, new AddMyWallCommentRequestModel { SparkId = sparkIds[0], SparkIds = sparkIds, Comment = "Agreed", ParentCommentId = comment.AddCommentData.CommentId });

            var listed = (await Api.GetMyWallCommentBySparkIdApiCall(key, sparkIds[0], 1)).MyWallcommentData.Single();
            Assert.Equal("Well deserved!", listed.Comment);
            Assert.Equal("Maya", listed.FirstName);
            Assert.Equal("Agreed", listed.LstChildComments.Single().Comment);
            Assert.Equal(2, (await Api.GetMyWallSparkListApiCall(key, 1)).MyWallGroupDatas.Single(g => g.SparkIds.SequenceEqual(sparkIds)).MyWallDatas[0].CommentCount);
        }

        [Fact]
        public async Task SurveyNeedsItsMandatoryAnswerAndIsTakenOnce()
        {
            string key = await _server.SignIn(Maya, MayaPassword);
            var survey = (await Api.GetSurveyList(key, 3)).SurveyListData.Single(s => s.SurveyName == "Engagement check");
            Assert.False(survey.IsSubmitted);
            var form = new SurveyFormRequest { EmpId = 3, CreatedBy = 103, SurveyId = survey.SurveyId, SurveyQuestionAnswers = new List<SurveyQuestionAnswer>() };
            Assert.Equal(404, (await Api.SubmitSurveyForm(key, form)).Status);

            form.SurveyQuestionAnswers.Add(new SurveyQuestionAnswer { QuestionId = 201, AnswerId = 2011 });
            Assert.Equal(200, (await Api.SubmitSurveyForm(key, form)).Status);
            Assert.True((await Api.GetSurveyList(key, 3)).SurveyListData.Single(s => s.SurveyId == survey.SurveyId).IsSubmitted);
            Assert.Equal("Very satisfied", (await Api.GetGlobalAssessmentSurvey(key, survey.SurveyId, 3)).SurveyData.SubmittedSurveyAnswerDetails.Single().Answer);
            Assert.Equal(404, (await Api.SubmitSurveyForm(key, form)).Status);
        }
    }
}
