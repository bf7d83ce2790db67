/*
 * Shows the latest stored score card, with every stored card listed as a past evaluation, and lets
 * the user send feedback on the score. OnCreate binds the views and the clicks, then starts two
 * async loads that are not awaited. SetScoreData reads the local ScoreCardData table and sets
 * _scoreCardData. ServiceCallGetScoreList fills the expected-score spinner and _scoreDataList,
 * which feedback later indexes. Both server calls handle a 401 by refreshing the token and calling
 * themselves again. The employee dashboard button and both back routes leave this screen for
 * another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.Button;
using Plugin.Connectivity;

namespace Trigger.Droid
{
    /// <summary>
    /// Score of the evaluation just submitted.
    /// </summary>
    [Activity(Label = "ScoreActivity", MainLauncher = false, Theme = "@style/MyTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class ScoreActivity : AppCompatActivity
    {
        private ImageView _backImageView;
        private TextView _employeeNameTextView;
        private TextView _dateTextView;
        private TextView _scoreRankTextView;
        private TextView _scoreSummaryTextView;
        private TextView _scoreRemarkTextView;
        private TextView _managerActionTextView;
        private TextView _generalScoreRankTextView;
        private RecyclerView _detailEvaluationScoreRecyclerView;
        private Spinner _expectedScoreSpinner;
        private EditText _feedbackRemarkEditText;
        private MaterialButton _sendFeedbackButton;
        private MaterialButton _employeeDashboardButton;
        private MaterialButton _dashboardButton;
        /// <summary>
        /// The score card FragmentAssessment (or the publish of a draft) stored in ScoreCardDetail.
        /// </summary>
        private ScoreCardData _scoreCardData;
        /// <summary>
        /// Holds the server's score ranks in spinner order, after the placeholder, so spinner
        /// position p maps to index p - 1. It stays empty until ServiceCallGetScoreList succeeds.
        /// </summary>
        private List<ScoreData> _scoreDataList = new List<ScoreData>();

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_score);
            UIReference();
            UIClickEvents();
            // Neither async load is awaited, so the screen appears before _scoreCardData and
            // _scoreDataList are filled. The dashboard and feedback buttons read those two fields.
            SetScoreData();
            ServiceCallGetScoreList();
        }

        private void UIReference()
        {
            _backImageView = FindViewById<ImageView>(Resource.Id.backButton);
            _employeeNameTextView = FindViewById<TextView>(Resource.Id.textViewEmpName);
            _dateTextView = FindViewById<TextView>(Resource.Id.dateTextView);
            _scoreRankTextView = FindViewById<TextView>(Resource.Id.textViewScoreRank);
            _scoreSummaryTextView = FindViewById<TextView>(Resource.Id.textViewScoreSummary);
            _scoreRemarkTextView = FindViewById<TextView>(Resource.Id.remarkTextView);
            _managerActionTextView = FindViewById<TextView>(Resource.Id.textViewLastManagerAction);
            _generalScoreRankTextView = FindViewById<TextView>(Resource.Id.textViewLastGeneralScoreRank);
            _detailEvaluationScoreRecyclerView = FindViewById<RecyclerView>(Resource.Id.recyclerViewDetailEvaluationScore);
            _expectedScoreSpinner = FindViewById<Spinner>(Resource.Id.scoreSpinner);
            _feedbackRemarkEditText = FindViewById<EditText>(Resource.Id.remarkEditText);
            _sendFeedbackButton = FindViewById<MaterialButton>(Resource.Id.buttonSend);
            _employeeDashboardButton = FindViewById<MaterialButton>(Resource.Id.buttonEmployeeDashboard);
            _dashboardButton = FindViewById<MaterialButton>(Resource.Id.buttonDashboard);
        }

        private void UIClickEvents()
        {
            // The back arrow and the dashboard button both go through OnBackPressed, which
            // restarts the main screen.
            _backImageView.Click += (s, e) => OnBackPressed();
            _dashboardButton.Click += (s, e) => OnBackPressed();
            _sendFeedbackButton.Click += (s, e) => ServiceCallScoreFeedback();
            // The member's dashboard opened from here goes back to the main screen.
            _employeeDashboardButton.Click += (s, e) =>
            {
                // Reads _scoreCardData, which SetScoreData sets. The names also go under
                // sparktofmane and sparktolmane, the keys SparkActivity reads to build its title.
                Intent intent = new Intent(this, typeof(TeamMemberDashboardActivity));
                intent.PutExtra("isFromScore", true);
                intent.PutExtra("empId", _scoreCardData.EmpId);
                intent.PutExtra("employeeFirstName", _scoreCardData.FirstName);
                intent.PutExtra("employeeLastName", _scoreCardData.LastName);
                intent.PutExtra("empRelation", _scoreCardData.EmpRelation);
                intent.PutExtra("departmentId", _scoreCardData.DepartmentId);
                intent.PutExtra("teamType", _scoreCardData.TeamType);
                intent.PutExtra("sendSpark", _scoreCardData.SendSpark);
                intent.PutExtra("protectionLevel", _scoreCardData.ProtectionLevel);
                intent.PutExtra("sparktofmane", _scoreCardData.FirstName);
                intent.PutExtra("sparktolmane", _scoreCardData.LastName);
                intent.PutExtra("JoiningDate", _scoreCardData.JoiningDate);
                intent.PutExtra("Email", _scoreCardData.EmployeeEmail);
                StartActivity(intent);
                // Closes the score screen so that it is not kept beneath the dashboard.
                Finish();
            };
        }

        private async void SetScoreData()
        {
            // Takes the last card in the order the table returns as the current one. Last throws
            // on an empty table, and this method has no catch.
            List<ScoreCardData> scoreCardDataList = await App.Database.GetAllRecord<ScoreCardData>();
            _scoreCardData = scoreCardDataList.Last();
            _employeeNameTextView.Text = _scoreCardData.FirstName + " " + _scoreCardData.LastName;
            _dateTextView.Text = _scoreCardData.AssessmentDate;
            _scoreRankTextView.Text = _scoreCardData.EmpScoreRank;
            _scoreSummaryTextView.Text = _scoreCardData.ScoreSummary;
            _scoreRemarkTextView.Text = _scoreCardData.ScoreRemarks;
            _managerActionTextView.Text = _scoreCardData.ManagerAction;
            _generalScoreRankTextView.Text = _scoreCardData.GeneralScoreRank;

            // The evaluator of a score card is the signed-in user.
            string evaluator = SharedPreference.GetString(this, "firstname") + " " + SharedPreference.GetString(this, "lastname");
            // Makes one history row per stored card, in table order, all credited to the same
            // evaluator. For example, three stored cards give three rows, each naming the
            // signed-in user.
            List<EvaluationDetail> evaluationDetails = scoreCardDataList.Select(s => new EvaluationDetail
            {
                EvaluationDate = s.AssessmentDate,
                Evaluator = evaluator,
                ScoreRank = s.EmpScoreRank,
                ScoreSummary = s.ScoreSummary
            }).ToList();
            _detailEvaluationScoreRecyclerView.SetLayoutManager(new LinearLayoutManager(this));
            _detailEvaluationScoreRecyclerView.SetAdapter(new DetailedScoreAdapter(evaluationDetails));
        }

        /// <summary>
        /// Fills the expected-score choice with the company's score ranks, after a placeholder.
        /// </summary>
        private async void ServiceCallGetScoreList()
        {
            try
            {
                // With no connection nothing is shown: the spinner gets no adapter and
                // _scoreDataList stays empty.
                if (CrossConnectivity.Current.IsConnected)
                {
                    ScoreListResponseModel scoreListResponseModel = await App.ApiCallHelper.GetScoreListApiCall(SharedPreference.GetString(this, "authorizationKey"));
                    if (scoreListResponseModel.Status == AppConstant.SuccessStatusCode)
                    {
                        // Kept so that ServiceCallScoreFeedback can map a spinner position back to
                        // a ScoreData with its id.
                        _scoreDataList = scoreListResponseModel.ScoreDataList;
                        List<string> scoreRanks = _scoreDataList.Select(s => s.ScoreRank).ToList();
                        // The placeholder at position 0 shifts every rank by one. For example,
                        // ranks [A, B, C] become [Select Expected Score, A, B, C], and choosing B
                        // is position 2, which is index 1 in _scoreDataList.
                        scoreRanks.Insert(0, "Select Expected Score");
                        CustomSpinnerAdapter adapter = new CustomSpinnerAdapter(this, Resource.Layout.spinnerRowAssessment, scoreRanks);
                        adapter.SetDropDownViewResource(Resource.Layout.row_spinner_drop_down);
                        _expectedScoreSpinner.Adapter = adapter;
                    }
                    else if (scoreListResponseModel.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        // A refused refresh has already shown the sign-in alert, so only a
                        // successful one reruns the load; that rerun is not awaited.
                        if (await App.RefreshAuthorityToken.RefreshToken(this))
                        {
                            ServiceCallGetScoreList();
                        }
                    }
                    else if (scoreListResponseModel.Status == AppConstant.UnAuthorizedAccessStatusCode || scoreListResponseModel.Status == AppConstant.PermissionChangedStatusCode)
                    {
                        // These two statuses end the session through an alert that cannot be
                        // cancelled and leads to sign-in.
                        SignOut signOut = new SignOut(this);
                        signOut.ShowAlert(scoreListResponseModel.Message);
                    }
                    else
                    {
                        // Any other status shows the server's message unchanged.
                        ToastWrapper.ShowToast(this, scoreListResponseModel.Message);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a null response being read for its Status, ends in the
                // same generic toast; the details go only to the console.
                ToastWrapper.ShowToast(this, "Sorry, please try again. If the issue continues please contact support@company.example");
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// The evaluator agrees with the score when the expected score is the one given.
        /// </summary>
        private async void ServiceCallScoreFeedback()
        {
            // Position 0 is the placeholder and -1 means nothing is selected, for example when no
            // adapter was set, so both are refused before indexing.
            if (_expectedScoreSpinner.SelectedItemPosition <= 0)
            {
                ToastWrapper.ShowToast(this, "Please select expected score.");
                return;
            }
            // Subtracting one undoes the placeholder offset; for example, spinner position 3 picks
            // _scoreDataList[2].
            ScoreData expectedScore = _scoreDataList[_expectedScoreSpinner.SelectedItemPosition - 1];
            // ScoreFeedback is true only when the chosen rank text equals the card's rank text
            // exactly, so choosing "B" against a card rank of "B+" counts as disagreement.
            ScoreFeedbackModel scoreFeedbackModel = new ScoreFeedbackModel
            {
                AssessmentId = _scoreCardData.AssessmentId,
                ScoreFeedback = expectedScore.ScoreRank == _scoreCardData.EmpScoreRank,
                ExpectedScoreId = expectedScore.ScoreId,
                FeedbackRemark = _feedbackRemarkEditText.Text.Trim()
            };
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    // The loader is shown before the network call, and finally closes it whatever
                    // the outcome.
                    Progress.Show(this);
                    KeyboardUtility.HideKeyBoard(this);
                    ModelCommonResponse modelCommonResponse = await App.ApiCallHelper.ScoreFeedbackApiCall(SharedPreference.GetString(this, "authorizationKey"), scoreFeedbackModel);
                    if (modelCommonResponse.Status == AppConstant.SuccessStatusCode)
                    {
                        ToastWrapper.ShowToast(this, modelCommonResponse.Message);
                        // Disabling the button after success stops the same feedback from being
                        // sent again from this screen.
                        _sendFeedbackButton.Enabled = false;
                    }
                    else if (modelCommonResponse.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        // The rerun builds the request again from the current spinner and remark
                        // text before it posts.
                        if (await App.RefreshAuthorityToken.RefreshToken(this))
                        {
                            ServiceCallScoreFeedback();
                        }
                    }
                    else if (modelCommonResponse.Status == AppConstant.UnAuthorizedAccessStatusCode || modelCommonResponse.Status == AppConstant.PermissionChangedStatusCode)
                    {
                        SignOut signOut = new SignOut(this);
                        signOut.ShowAlert(modelCommonResponse.Message);
                    }
                    else
                    {
                        ToastWrapper.ShowToast(this, modelCommonResponse.Message);
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(this, "Please check your network connection!");
                }
            }
            catch (Exception ex)
            {
                ToastWrapper.ShowToast(this, "Sorry, please try again. If the issue continues please contact support@company.example");
                Console.WriteLine(ex.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }

        /// <summary>
        /// The evaluation screen was closed on the way here, so back opens the main screen afresh.
        /// </summary>
        public override void OnBackPressed()
        {
            // ClearTask with NewTask empties the back stack so that the main screen is the only
            // one left, and Finish closes this screen.
            Intent intent = new Intent(this, typeof(MainActivity));
            intent.SetFlags(ActivityFlags.ClearTask | ActivityFlags.NewTask);
            StartActivity(intent);
            Finish();
        }
    }
}
