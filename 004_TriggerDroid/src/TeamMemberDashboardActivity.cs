using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Views;
using Android.Views.Animations;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content.Resources;
using Com.Syncfusion.Charts;
using Plugin.Connectivity;

namespace Trigger.Droid
{
    /// <summary>
    /// Portrait-locked activity that is not a launcher entry. Its fields are filled from intent
    /// extras in OnCreate, from view lookups in UIReference and UIReferenceToolBar, or from API
    /// responses.
    /// </summary>
    [Activity(Label = "EmployeeDashboardActivity", MainLauncher = false, Theme = "@style/MyTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class TeamMemberDashboardActivity : AppCompatActivity
    {
        private ImageView _backArrowImageView;
        private ImageView imageViewforDetail;
        private ImageView imageViewforScore;
        private ImageView imageViewforSummery;
        private ImageView imageViewforConextual;
        /// <summary>
        /// True when launched with isFromScore. It selects the back-arrow icon and makes Back open
        /// MainActivity and finish, instead of returning normally.
        /// </summary>
        private bool _isFromScore;
        private AutoCompleteTextView _employeeAutoCompleteTextView;
        /// <summary>
        /// SearchEmployeeDashboard matches names against this list, so a search succeeds only for
        /// entries present here.
        /// </summary>
        private readonly List<EmployeeData> _filterEmployeeDataList = new List<EmployeeData>();
        private TextView _currentScoreTextView;
        private TextView _currentScoreDateTextView;
        private TextView _averageScoreTextView;
        private TextView _currentYearTextView;
        private TextView mTextViewLastYear;
        private TextView mTextViewLastGeneralScoreRank;
        private TextView mTextViewLastScoreSummary;
        private TextView mTextViewLastManagerAction;
        private TextView mTextViewRemark;
        private TextView mTextViewCurrentYearRatings;
        private TextView mTextViewLastYearRatings;

        /// <summary>
        /// Member that every API call and every outgoing intent refers to. SearchEmployeeDashboard
        /// can replace it, after which later service calls target the new member.
        /// </summary>
        private int _empId;
        private string _employeeFirstName;
        private string _employeeLastName;
        /// <summary>
        /// Passed into every permission check. For non-admins, the generate-report row can appear
        /// only when this equals 1.
        /// </summary>
        private int _empRelation;
        /// <summary>
        /// Compared with the signed-in user's stored departmentId to classify the member as Inside
        /// or Outside that department for the spark and report permission checks.
        /// </summary>
        private int _departmentId;
        private int _teamType;
        /// <summary>
        /// Not used on this screen beyond being passed on to the comments and spark activities.
        /// </summary>
        private bool _sendSpark;
        /// <summary>
        /// Passed unchanged into every permission check and to the comments and spark screens.
        /// </summary>
        private int _protectionLevel;
        private string _sparkToFirstName;
        private string _sparkToLastName;
        private TextView mTextViewWeekly;
        private TextView mTextViewMonthly;
        /// <summary>
        /// Latest GraphCategories from a successful dashboard load. The weekly, monthly and yearly
        /// chart builders read only element 0, and while this is null those builders draw nothing.
        /// </summary>
        private List<GraphCategory> mGraphCategories;
        private TextView TitleTextView;
        private TextView ProfileInitialsTextView;
        private LinearLayout MainLinearLayout;
        private LinearLayout mLinearLayoutChart;
        private LinearLayout mLinearLayoutChartYearly;
        private LinearLayout ScoreLinearLayout;
        private LinearLayout summeryLinearLayout;
        private LinearLayout contextualContainLinearLayout;
        private RelativeLayout detailreportingRelativeLayout;
        private RelativeLayout ScoreReportingRelativeLayout;
        private RelativeLayout summeryreportingRelativeLayout;
        private RelativeLayout contextualreportingRelativeLayout;
        private RelativeLayout commentsRelativeLayout;
        private RelativeLayout sparkRelativeLayout;
        private RelativeLayout generateReportRelativeLayout;
        private LinearLayout LinearLayoutScoreReporting;
        private LinearLayout LinearLayoutSummery;
        private LinearLayout LinearLayoutDetail;
        private LinearLayout LinearLayoutContextual;
        private TextView textViewEvaluationDescriptionqualifier;
        private TextView textViewEvaluationStatus;
        private TextView textViewEvaluationDate;
        private TextView textViewNoEvaluationStatus;
        private TextView textViewTrendDescriptionqualifier;
        private TextView textViewTrendStatus;
        private TextView textViewTrendDate;
        private TextView textViewNoTrendStatus;
        private RelativeLayout RelativeLayoutNoEvaluationStatus;
        private RelativeLayout RelativeLayoutNoTrendStatus;
        private RelativeLayout TransperantLayout;
        private TextView GradIPTextView;
        private TextView GradAPlusTextView;
        private TextView GradATextView;
        private TextView GradAMinusTextView;
        private TextView GradBPlusTextView;
        private TextView GradBTextView;
        private TextView GradBMinusTextView;
        private TextView GradCPlusTextView;
        private TextView GradCTextView;
        private TextView GradCMinusTextView;
        private TextView GradRPTextView;
        private TextView GradIPTextView1;
        private TextView GradAPlusTextView1;
        private TextView GradATextView1;
        private TextView GradAMinusTextView1;
        private TextView GradBPlusTextView1;
        private TextView GradBTextView1;
        private TextView GradBMinusTextView1;
        private TextView GradCPlusTextView1;
        private TextView GradCTextView1;
        private TextView GradCMinusTextView1;
        private TextView GradRPTextView1;
        private TextView FullTextIPTextView;
        private TextView FullTextAPlusTextView;
        private TextView FullTextATextView;
        private TextView FullTextAMinusTextView;
        private TextView FullTextBPlusTextView;
        private TextView FullTextBTextView;
        private TextView FullTextBMinusTextView;
        private TextView FullTextCPlusTextView;
        private TextView FullTextCTextView;
        private TextView FullTextCMinusTextView;
        private TextView FullTextRPTextView;
        private TextView FullTextIPTextView1;
        private TextView FullTextAPlusTextView1;
        private TextView FullTextATextView1;
        private TextView FullTextAMinusTextView1;
        private TextView FullTextBPlusTextView1;
        private TextView FullTextBTextView1;
        private TextView FullTextBMinusTextView1;
        private TextView FullTextCPlusTextView1;
        private TextView FullTextCTextView1;
        private TextView FullTextCMinusTextView1;
        private TextView FullTextRPTextView1;
        /// <summary>
        /// The grade description most recently revealed by ShowAnimation. HideAnimation hides it
        /// when the transparent overlay is tapped.
        /// </summary>
        private TextView ToolTipTextView;
        private TextView CurrentMonthTextView;
        private ImageView PreviousMonthImageView;
        private ImageView NextMonthImageView;
        /// <summary>
        /// Number of months before the present one that the current-month chart shows. 0 means this
        /// month; each Previous tap raises it and each Next tap lowers it.
        /// </summary>
        private int _monthNumber;
        /// <summary>
        /// Calendar month (1 to 12) of the shown window. It moves in step with _monthNumber, so
        /// _currentMonth plus _monthNumber stays equal to _dateTime's month.
        /// </summary>
        private int _currentMonth;
        /// <summary>
        /// Set once when the views are wired. Every window's year and the month label are derived
        /// from it.
        /// </summary>
        private DateTime _dateTime;
        private DateTime _firstDayOfMonth;
        private DateTime _lastDayOfMonth;
        /// <summary>
        /// Window bounds as MM/dd/yyyy strings, sent as the fromdate and toDate request values.
        /// </summary>
        private string _fromDate;
        private string _toDate;
        private LinearLayout LinearLayoutChartCurrentMonth;
        private TextView GradIPTextView2;
        private TextView GradAPlusTextView2;
        private TextView GradATextView2;
        private TextView GradAMinusTextView2;
        private TextView GradBPlusTextView2;
        private TextView GradBTextView2;
        private TextView GradBMinusTextView2;
        private TextView GradCPlusTextView2;
        private TextView GradCTextView2;
        private TextView GradCMinusTextView2;
        private TextView GradRPTextView2;
        private TextView FullTextIPTextView2;
        private TextView FullTextAPlusTextView2;
        private TextView FullTextATextView2;
        private TextView FullTextAMinusTextView2;
        private TextView FullTextBPlusTextView2;
        private TextView FullTextBTextView2;
        private TextView FullTextBMinusTextView2;
        private TextView FullTextCPlusTextView2;
        private TextView FullTextCTextView2;
        private TextView FullTextCMinusTextView2;
        private TextView FullTextRPTextView2;
        /// <summary>
        /// These default to true, and only SetReportPermissions lowers them for non-admins. For
        /// admins, the generate-report extras and the date-wise score load therefore see true.
        /// </summary>
        private bool canViewContextualReport = true;
        private bool canViewSummeryReport = true;
        private bool canViewDetailReport = true;
        /// <summary>
        /// Keys into _serviceCallList. RefreshToken uses them to replay the call whose response was
        /// unauthorized.
        /// </summary>
        private const int _getDashboardDataCall = 0;

        private const int _getDateWiseEvaluationScoreCall = 1;

        /// <summary>
        /// Shape of a replayable call: an argument-free method returning a Task, which both service
        /// methods of this activity match.
        /// </summary>
        public delegate Task ServiceCall();

        /// <summary>
        /// Built in OnCreate by RefreshTokenServiceCallList. It must exist before any service call
        /// can return an unauthorized status, because RefreshToken indexes into it.
        /// </summary>
        private Dictionary<int, ServiceCall> _serviceCallList;
        /// <summary>
        /// Joining date and email are only carried through to the comments and annual report
        /// screens.
        /// </summary>
        private string _joiningDate;
        private string _email;
        private RelativeLayout ReportsRelativeLayout;
        private TextView _lastGuidanceDateTextView;
        private ImageButton _managerActionTooltipImageButton;
        private ImageButton _evaluationTooltipImageButton;
        private ImageButton _trendTooltipImageButton;
        /// <summary>
        /// Tooltip texts from the last load, shown by the three tooltip buttons. Each stays null
        /// until the data supplies a non-empty value for it.
        /// </summary>
        private string _managerActionSuggestion;
        private string _evaluationSuggestion;
        private string _trendSuggestion;

        /// <summary>
        /// Loads the evaluation scores for the window _fromDate to _toDate and hands them to
        /// CurrentMonthDataGraph along with the current-month container. Status handling follows
        /// ServiceCallGetDashboardData, and an unauthorized status replays this same method after a
        /// token refresh.
        /// </summary>
        public async Task ServiceCallGetDateWiseEvaluationScore()
        {
            try
            {
                // With no connection nothing is sent, the chart keeps its previous content, and
                // only a toast appears.
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);
                    // The dashboard id is formatted with "D", so the enum is sent as its decimal
                    // number rather than its name.
                    Dictionary<string, string> parameters = new Dictionary<string, string>
                    {
                        {"fromdate",_fromDate},
                        {"toDate",_toDate },
                        {"dashboardId",DashboardId.TeamMemberDashboard.ToString("D")}
                    };
                    var response = await App.ApiCallHelper.GetDateWiseEvaluationScoreV2(SharedPreference.GetString(this, "authorizationKey"), _empId, parameters);
                    // The container is cleared as soon as any response arrives. A failed status or
                    // null data therefore leaves the chart empty instead of showing the previous
                    // month's scores under the new label.
                    LinearLayoutChartCurrentMonth.RemoveAllViews();
                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        if (response.DateWiseEvaluationScoreData != null)
                        {
                            // The graph object receives the cleared container, the scores and the
                            // first and last day of the shown month; the reference is not kept
                            // afterwards.
                            CurrentMonthDataGraph currentMonthDataGraph = new CurrentMonthDataGraph(this, LinearLayoutChartCurrentMonth, response.DateWiseEvaluationScoreData, _firstDayOfMonth, _lastDayOfMonth);
                        }
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        // If the refresh succeeds this method runs again through _serviceCallList;
                        // if it fails nothing more happens and the chart stays empty.
                        await RefreshToken(_getDateWiseEvaluationScoreCall);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode || response.Status == AppConstant.PermissionChangedStatusCode)
                    {
                        // These two statuses go to the sign-out alert with the server message
                        // instead of a toast.
                        new SignOut(this).ShowAlert(response.Message);
                    }
                    else
                    {
                        ToastWrapper.ShowToast(this, response.Message);
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(this, "Please check your network connection!");
                }
            }
            catch (Exception ex)
            {
                // Any exception, from the API helper or from chart construction, becomes a generic
                // toast, and only the exception message reaches the console.
                ToastWrapper.ShowToast(this, "Sorry, please try again. If the issue continues please contact support@example.com");
                Console.WriteLine(ex.Message);
            }
            finally
            {
                // Runs on every path, including the offline one where Progress.Show was never
                // called.
                Progress.Dismiss();
            }
        }

        /// <summary>
        /// Order matters here. The theme is applied before base.OnCreate so views inflate in the
        /// chosen night mode. Extras are read before UIReferenceToolBar because the title and
        /// initials use the names. Views are looked up before handlers attach, and the retry table
        /// exists before the first request. ServiceCallGetDashboardData is not awaited because
        /// OnCreate is synchronous, so the screen appears before the data does.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            SetTheme();
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_team_member_dashboard);
            Window.SetSoftInputMode(SoftInput.StateAlwaysHidden);
            Window.SetSoftInputMode(SoftInput.AdjustPan);
            try
            {
                // Missing extras leave each field at its default (0, false or null). A failure
                // while reading them is only logged, so the screen still opens.
                if (Intent.Extras != null)
                {
                    _isFromScore = Intent.Extras.GetBoolean("isFromScore");
                    _empId = Intent.Extras.GetInt("empId");
                    _employeeFirstName = Intent.Extras.GetString("employeeFirstName");
                    _employeeLastName = Intent.Extras.GetString("employeeLastName");
                    _empRelation = Intent.Extras.GetInt("empRelation");
                    _departmentId = Intent.Extras.GetInt("departmentId");
                    _teamType = Intent.Extras.GetInt("teamType");
                    _sendSpark = Intent.Extras.GetBoolean("sendSpark");
                    _protectionLevel = Intent.Extras.GetInt("protectionLevel");
                    _sparkToFirstName = Intent.Extras.GetString("sparktofmane");
                    _sparkToLastName = Intent.Extras.GetString("sparktolmane");
                    _joiningDate = Intent.Extras.GetString("JoiningDate");
                    _email = Intent.Extras.GetString("Email");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }

            UIReferenceToolBar();
            UIReference();
            RefreshTokenServiceCallList();
            UIClickEvents();
            ServiceCallGetDashboardData();
        }

        /// <summary>
        /// Reads the stored DarkMode flag and sets AppCompatDelegate's static default night mode,
        /// which applies app-wide and not just to this activity.
        /// </summary>
        private void SetTheme()
        {
            var isDarkModeOn = SharedPreference.GetBoolean(this, "DarkMode");
            AppCompatDelegate.DefaultNightMode = isDarkModeOn
                ? AppCompatDelegate.ModeNightYes
                : AppCompatDelegate.ModeNightNo;
        }

        /// <summary>
        /// Method For set dashboard data 
        /// </summary>
        private async Task SetDashBoardData(DashBoardData dashBoardData)
        {
            // Fills the dashboard labels from one DashBoardData, then awaits the spark and report
            // permissions, then builds the monthly and yearly charts. Exceptions are only logged,
            // so fields set before a failure stay filled and later ones keep their previous
            // values.
            try
            {
                // Resets the tab state to Monthly because the chart drawn below is the monthly
                // one.
                mTextViewWeekly.Selected = false;
                mTextViewMonthly.Selected = true;

                // Rank labels change only when the server sends a rank. An empty rank keeps the
                // text and colour from the layout or from the previous load.
                if (!string.IsNullOrEmpty(dashBoardData.LastScoreRank))
                {
                    _currentScoreTextView.Text = dashBoardData.LastScoreRank;
                    _currentScoreTextView.SetTextColor(ScoreUtility.SetGradeColor(dashBoardData.LastScoreRank));
                }

                // The date is shown in brackets, or as a fixed zero placeholder when missing.
                _currentScoreDateTextView.Text = string.IsNullOrEmpty(dashBoardData.LastAssessedDate) ? "(00/00/00)" : "(" + dashBoardData.LastAssessedDate + ")";
                mTextViewCurrentYearRatings.Text = dashBoardData.NoOfRatings.ToString();
                mTextViewLastYearRatings.Text = dashBoardData.LyrNoOfRatings.ToString();

                if (!string.IsNullOrEmpty(dashBoardData.CurrentYrAvgScoreRank))
                {
                    _averageScoreTextView.Text = dashBoardData.CurrentYrAvgScoreRank;
                    _averageScoreTextView.SetTextColor(ScoreUtility.SetGradeColor(dashBoardData.CurrentYrAvgScoreRank));
                    _currentYearTextView.Text = dashBoardData.CurrentYrAvgScoreRank;
                    _currentYearTextView.SetTextColor(ScoreUtility.SetGradeColor(dashBoardData.CurrentYrAvgScoreRank));
                }

                if (!string.IsNullOrEmpty(dashBoardData.LyrAvgScoreRank))
                {
                    mTextViewLastYear.Text = dashBoardData.LyrAvgScoreRank;
                    mTextViewLastYear.SetTextColor(ScoreUtility.SetGradeColor(dashBoardData.LyrAvgScoreRank));
                }

                // A colon is appended even when the rank is null, in which case the label reads
                // just ":".
                mTextViewLastGeneralScoreRank.Text = dashBoardData.LastGeneralScoreRank + ":";
                mTextViewLastScoreSummary.Text = dashBoardData.LastScoreSummary;
                mTextViewLastManagerAction.Text = dashBoardData.LastManagerAction;
                mTextViewRemark.Text = dashBoardData.LastScoreRemarks;

                // Colour resources come back as strings like "#FF336699" (#AARRGGBB). Dropping the
                // first three characters leaves "336699", which is re-prefixed with '#' to give an
                // HTML font colour without alpha.
                var color = Resources.GetString(Resource.Color.app_color_white);
                var app_color_white = color.Substring(3, color.Length - 3);
                var coloredText = "<font color=" + '#' + app_color_white + ">" + "Date: " + "</font>" + dashBoardData.LastAssessedDate + "";

                // The "Date: " prefix is drawn in that colour and the date follows in the view's
                // own colour.
                HtmlTextView.SetText(_lastGuidanceDateTextView, coloredText);

                // With no suggestion the manager tooltip button is hidden. With one, only the text
                // is stored and the button keeps its current visibility.
                if (string.IsNullOrEmpty(dashBoardData.ManagerBOTSuggestion))
                {
                    _managerActionTooltipImageButton.Visibility = ViewStates.Gone;
                }
                else
                {
                    _managerActionSuggestion = dashBoardData.ManagerBOTSuggestion;
                }

                // Remarks are inserted into the local database one at a time, after
                // ServiceCallGetDashboardData has cleared the CommentDetail table. The comments
                // row appears only when there is at least one remark.
                if (dashBoardData.Remarks != null && dashBoardData.Remarks.Count > 0)
                {
                    commentsRelativeLayout.Visibility = ViewStates.Visible;
                    foreach (var remark in dashBoardData.Remarks)
                    {
                        await App.Database.InsertAsync(remark);
                    }
                }
                else
                {
                    commentsRelativeLayout.Visibility = ViewStates.Gone;
                }

                // Permissions are awaited before the charts, so canViewDetailReport is settled by
                // the time the caller decides whether to load date-wise scores.
                await SparkPermission();
                await SetReportPermissions();

                // GraphCategories is kept in the field so the weekly and monthly tabs and
                // SetGraphYear can rebuild charts later without another request.
                if (dashBoardData.GraphCategories != null && dashBoardData.GraphCategories.Count > 0)
                {
                    mGraphCategories = dashBoardData.GraphCategories;

                    //Monthly
                    if (dashBoardData.GraphCategories[0].LstMonthly != null && dashBoardData.GraphCategories[0].LstMonthly.Count > 0)
                    {
                        // Each monthly point is copied with its score passed through
                        // UtilityDashboard.SetYAxisAllGrade. The chart therefore plots mapped
                        // values against its fixed 0 to 60 axis, not raw scores.
                        List<LstMonthly> lstMonthly = new List<LstMonthly>();
                        foreach (var graphCategory in dashBoardData.GraphCategories[0].LstMonthly)
                        {
                            LstMonthly lstMonthlies = new LstMonthly
                            {
                                MonthScore = UtilityDashboard.SetYAxisAllGrade(graphCategory.MonthScore),
                                MonthNo = graphCategory.MonthNo
                            };
                            lstMonthly.Add(lstMonthlies);
                        }

                        var mGraphCategories = lstMonthly;
                        SetGraph(mGraphCategories, "MonthNo", "MonthScore", mLinearLayoutChart);
                    }

                    //Yearly

                    SetGraphYear();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Fills the evaluation and trend panels from the status widgets. Both tooltip buttons are
        /// hidden first so a tooltip from an earlier load does not survive; each is shown again
        /// only for an item with non-empty contextual help. Items whose XAxis matches neither
        /// period are skipped. When several items share a period, the last one's text overwrites
        /// the earlier ones.
        /// </summary>
        private void SetEventBasedActionStatusData(List<EvaluationStatusWidgetModel> evaluationStatusWidgetModel)
        {
            _evaluationTooltipImageButton.Visibility = ViewStates.Gone;
            _trendTooltipImageButton.Visibility = ViewStates.Gone;
            if (evaluationStatusWidgetModel != null && evaluationStatusWidgetModel.Count > 0)
            {
                foreach (var item in evaluationStatusWidgetModel)
                {
                    // StatusDate is parsed with the pattern yyyy-MM-dd'T'HH:mm:ss and reformatted
                    // as MM/dd/yyyy in the invariant culture, so a value shaped like
                    // yyyy-03-07T10:15:00 comes out as 03/07/yyyy.
                    var formatedStatusDate =
                        DateTimeFormat.ConvertDateTimeFormat(item.StatusDate,
                            "yyyy-MM-dd'T'HH:mm:ss",
                            "MM/dd/yyyy", CultureInfo.InvariantCulture);
                    // Hiding the no-status block while showing the filled views keeps only one of
                    // the panel's two states visible.
                    if (item.XAxis == (int)XAxis.QualitativeEvaluation3to6MonthPeriod)
                    {
                        RelativeLayoutNoEvaluationStatus.Visibility = ViewStates.Gone;
                        textViewEvaluationDescriptionqualifier.Visibility = ViewStates.Visible;
                        textViewEvaluationStatus.Visibility = ViewStates.Visible;
                        textViewEvaluationDate.Visibility = ViewStates.Visible;
                        textViewEvaluationDescriptionqualifier.SetText(
                            SetStatus(GetString(Resource.String.LblQualifiers), item.QualDesc),
                            TextView.BufferType.Spannable);
                        textViewEvaluationStatus.SetText(SetStatus("Status", item.Status),
                            TextView.BufferType.Spannable);
                        textViewEvaluationDate.SetText(SetStatus("Date", formatedStatusDate),
                            TextView.BufferType.Spannable);

                        if (!string.IsNullOrEmpty(item.ManagerContextualHelp))
                        {
                            _evaluationTooltipImageButton.Visibility = ViewStates.Visible;
                            _evaluationSuggestion = item.ManagerContextualHelp;
                        }
                    }
                    else if (item.XAxis == (int)XAxis.Trend3to6MonthPeriod)
                    {
                        RelativeLayoutNoTrendStatus.Visibility = ViewStates.Gone;
                        textViewTrendDescriptionqualifier.Visibility = ViewStates.Visible;
                        textViewTrendStatus.Visibility = ViewStates.Visible;
                        textViewTrendDate.Visibility = ViewStates.Visible;
                        textViewTrendDescriptionqualifier.SetText(
                            SetStatus(GetString(Resource.String.LblQualifiers), item.QualDesc),
                            TextView.BufferType.Spannable);
                        textViewTrendStatus.SetText(SetStatus("Status", item.Status),
                            TextView.BufferType.Spannable);
                        textViewTrendDate.SetText(SetStatus("Date", formatedStatusDate),
                            TextView.BufferType.Spannable);
                        if (!string.IsNullOrEmpty(item.ManagerContextualHelp))
                        {
                            _trendTooltipImageButton.Visibility = ViewStates.Visible;
                            _trendSuggestion = item.ManagerContextualHelp;
                        }
                    }
                }
            }
            else
            {
                // A null or empty list resets both panels to their no-status state.
                HideEventBasedDescription();
            }
        }

        /// <summary>
        /// Builds a spanned string with a coloured "label - " prefix followed by the plain
        /// description, so ("Status", "Open") gives "&lt;font color=#RRGGBB&gt;Status -
        /// &lt;/font&gt;Open". The colour is derived as in SetDashBoardData, by dropping "#" and
        /// the alpha pair.
        /// </summary>
        private ISpanned SetStatus(string status, string description)
        {
            ISpanned htmlAsSpanned;
            var color = Resources.GetString(Resource.Color.app_color_white);
            var app_color_white = color.Substring(3, color.Length - 3);
            // From API 24 onward FromHtml takes an explicit mode, and ModeLegacy keeps the older
            // parsing behaviour.
            if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
            {
                htmlAsSpanned = Html.FromHtml("<font color=" + '#' + app_color_white + ">" + status + " - " +
                    "</font>" + description, FromHtmlOptions.ModeLegacy);
            }
            else
            {
                htmlAsSpanned = Html.FromHtml("<font color=" + '#' + app_color_white + ">" + " - " + "</font>" + description);

            }

            return htmlAsSpanned;
        }

        /// <summary>
        /// Shows the no-status blocks and hides the qualifier and status views of both panels. The
        /// date views are not touched here; UIReference hides them separately.
        /// </summary>
        private void HideEventBasedDescription()
        {
            RelativeLayoutNoEvaluationStatus.Visibility = ViewStates.Visible;
            textViewEvaluationDescriptionqualifier.Visibility = ViewStates.Gone;
            textViewEvaluationStatus.Visibility = ViewStates.Gone;
            RelativeLayoutNoTrendStatus.Visibility = ViewStates.Visible;
            textViewTrendDescriptionqualifier.Visibility = ViewStates.Gone;
            textViewTrendStatus.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Admins always see the spark row and skip the database checks. For others, the member
        /// counts as Inside when their department id equals the signed-in user's stored one. The
        /// row is shown if either the view or the add permission holds for that relation,
        /// department side, team type and protection level.
        /// </summary>
        private async Task SparkPermission()
        {
            if (SharedPreference.GetBoolean(this, "admin"))
            {
                sparkRelativeLayout.Visibility = ViewStates.Visible;
                return;
            }
            var getEmployeeDepartment = (_departmentId == SharedPreference.GetInt(this, "departmentId")) ? EmployeeDepartment.Inside : EmployeeDepartment.Outside;
            var IsViewSpark = await ActionPermissionOperation.IsViewSpark(App.Database, _empRelation, getEmployeeDepartment, _teamType, _protectionLevel);
            var IsAddSpark = await ActionPermissionOperation.IsAddSpark(App.Database, _empRelation, getEmployeeDepartment, _teamType, _protectionLevel);
            sparkRelativeLayout.Visibility = IsViewSpark || IsAddSpark ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// Builds the yearly chart from element 0 of mGraphCategories, so it has to run after that
        /// field is assigned. With no yearly data, the yearly container is left as it was.
        /// </summary>
        private void SetGraphYear()
        {
            if (mGraphCategories != null && mGraphCategories.Count > 0 && mGraphCategories[0].LstYearly != null && mGraphCategories[0].LstYearly.Count > 0)
            {
                List<LstYearly> lstYearly = new List<LstYearly>();
                foreach (var graphCategory in mGraphCategories[0].LstYearly)
                {
                    LstYearly lstYearlies = new LstYearly
                    {
                        YearScore = UtilityDashboard.SetYAxisAllGrade(graphCategory.YearScore),
                        YearNo = graphCategory.YearNo
                    };
                    lstYearly.Add(lstYearlies);
                }

                var mYGraphCategories = lstYearly;
                SetGraph(mYGraphCategories, "YearNo", "YearScore", mLinearLayoutChartYearly);
            }
        }

        /// <summary>
        /// Replaces the container's content with a single line chart. XBinding and YBinding are
        /// property names looked up on each item, for example "MonthNo" and "MonthScore" for
        /// LstMonthly, so they must match the item type's properties.
        /// </summary>
        private void SetGraph(System.Collections.IEnumerable graphCategories, string XBinding, string YBinding, LinearLayout mLinearLayout)
        {
            // Clearing first keeps exactly one chart in the container however often the tabs are
            // switched.
            mLinearLayout.RemoveAllViews();
            var sfChart = new SfChart(this);
            // The category X axis shows five points at a time starting from the first, and the
            // zoom/pan behaviour added below lets the user scroll to the rest.
            CategoryAxis primaryAxis = new CategoryAxis()
            {
                AutoScrollingDelta = 5,
                AutoScrollingMode = ChartAutoScrollingMode.Start
            };
            primaryAxis.LabelStyle.TextColor = Colors.GetColor(this, Resource.Color.app_color_black);
            sfChart.PrimaryAxis = primaryAxis;
            primaryAxis.LabelPlacement = LabelPlacement.BetweenTicks;
            sfChart.PrimaryAxis.EdgeLabelsDrawingMode = EdgeLabelsDrawingMode.Center;
            sfChart.PrimaryAxis.LabelStyle.Typeface = ResourcesCompat.GetFont(this, Resource.Font.muli_bold);
            var behavior = new ChartZoomPanBehavior();
            sfChart.Behaviors.Add(behavior);
            sfChart.HorizontalScrollBarEnabled = true;
            var secondaryAxis = new NumericalAxis
            {
            };
            secondaryAxis.LabelStyle.TextColor = Colors.GetColor(this, Resource.Color.app_color_black);
            // The Y axis is fixed to 0 to 60, placed on the opposite side and collapsed, so points
            // sit on that scale without visible labels.
            secondaryAxis.Minimum = 0;
            secondaryAxis.Maximum = 60;
            secondaryAxis.MajorTickStyle.TickSize = 1;
            secondaryAxis.MajorTickStyle.StrokeWidth = 3;
            secondaryAxis.MajorTickStyle.StrokeColor = Android.Graphics.Color.Blue;
            sfChart.SecondaryAxis = secondaryAxis;
            sfChart.SecondaryAxis.OpposedPosition = true;
            sfChart.SecondaryAxis.MaximumLabels = 5;
            sfChart.SecondaryAxis.Visibility = Com.Syncfusion.Charts.Visibility.Collapsed;

            // Draws a line in the app's green with 10 by 10 black ellipse markers and no point
            // labels.
            var lineseries = new LineSeries
            {
                ItemsSource = graphCategories,
                XBindingPath = XBinding,
                YBindingPath = YBinding,
                Color = Colors.GetColor(this, Resource.Color.app_color_green_line),
            };
            lineseries.DataMarker.ShowLabel = false;
            lineseries.DataMarker.ShowMarker = true;
            lineseries.DataMarker.MarkerType = DataMarkerType.Ellipse;
            lineseries.DataMarker.MarkerWidth = 10;
            lineseries.DataMarker.MarkerHeight = 10;
            lineseries.DataMarker.MarkerColor = Colors.GetColor(this, Resource.Color.app_color_black);
            sfChart.Series.Add(lineseries);
            mLinearLayout.HorizontalScrollBarEnabled = true;
            mLinearLayout.AddView(sfChart);
        }

        /// <summary>
        /// Method for UI reference
        /// </summary>
        private void UIReference()
        {

            // Looks up every view once after SetContentView and sets their starting states. Later
            // methods assume these fields are non-null, so this runs before UIClickEvents and
            // before any service call.
            _currentScoreTextView = FindViewById<TextView>(Resource.Id.currentScore_textView);
            _currentScoreDateTextView = FindViewById<TextView>(Resource.Id.currentScoredate_textView);
            _averageScoreTextView = FindViewById<TextView>(Resource.Id.averageScore_textView);
            _currentYearTextView = FindViewById<TextView>(Resource.Id.currentYear_textView);
            mTextViewLastYear = FindViewById<TextView>(Resource.Id.textView_LastYear);
            mTextViewLastGeneralScoreRank = FindViewById<TextView>(Resource.Id.textView_LastGeneralScoreRank);
            mTextViewLastScoreSummary = FindViewById<TextView>(Resource.Id.textView_LastScoreSummary);
            mTextViewLastManagerAction = FindViewById<TextView>(Resource.Id.textView_LastManagerAction);
            mTextViewRemark = FindViewById<TextView>(Resource.Id.textView_Remark);
            mTextViewCurrentYearRatings = FindViewById<TextView>(Resource.Id.CurrentYearTextView);
            mTextViewLastYearRatings = FindViewById<TextView>(Resource.Id.LastYearTextView);
            mTextViewWeekly = FindViewById<TextView>(Resource.Id.textView_Weekly);
            mTextViewMonthly = FindViewById<TextView>(Resource.Id.textView_Monthly);
            // Monthly starts selected, matching the chart SetDashBoardData draws first.
            mTextViewMonthly.Selected = true;
            mLinearLayoutChart = FindViewById<LinearLayout>(Resource.Id.chartLinearLayout);
            mLinearLayoutChartYearly = FindViewById<LinearLayout>(Resource.Id.chartLinearLayoutYearly);

            MainLinearLayout = FindViewById<LinearLayout>(Resource.Id.MainLinearLayout);
            mLinearLayoutChart = FindViewById<LinearLayout>(Resource.Id.chartLinearLayout);
            commentsRelativeLayout = FindViewById<RelativeLayout>(Resource.Id.commentsRelativeLayout);
            sparkRelativeLayout = FindViewById<RelativeLayout>(Resource.Id.sparkRelativeLayout);
            ScoreReportingRelativeLayout = FindViewById<RelativeLayout>(Resource.Id.reportingScoreRelativeLayout);
            summeryreportingRelativeLayout = FindViewById<RelativeLayout>(Resource.Id.reportingSummeryRelativeLayout);
            detailreportingRelativeLayout = FindViewById<RelativeLayout>(Resource.Id.reportingDetailRelativeLayout);
            contextualreportingRelativeLayout = FindViewById<RelativeLayout>(Resource.Id.reportingContextualRelativeLayout);

            ScoreLinearLayout = FindViewById<LinearLayout>(Resource.Id.scoreLinearLayout);
            summeryLinearLayout = FindViewById<LinearLayout>(Resource.Id.summeryLinearLayout);
            contextualContainLinearLayout = FindViewById<LinearLayout>(Resource.Id.contextualContainLinearLayout);

            imageViewforScore = FindViewById<ImageView>(Resource.Id.imageViewforScore);
            imageViewforSummery = FindViewById<ImageView>(Resource.Id.imageViewforSummery);
            imageViewforDetail = FindViewById<ImageView>(Resource.Id.imageViewforDetail);
            imageViewforConextual = FindViewById<ImageView>(Resource.Id.imageViewforConextual);
            LinearLayoutContextual = FindViewById<LinearLayout>(Resource.Id.LinearLayout3);
            LinearLayoutScoreReporting = FindViewById<LinearLayout>(Resource.Id.LinearLayout1);
            LinearLayoutSummery = FindViewById<LinearLayout>(Resource.Id.LinearLayout2);
            LinearLayoutDetail = FindViewById<LinearLayout>(Resource.Id.LinearLayout0);
            generateReportRelativeLayout = FindViewById<RelativeLayout>(Resource.Id.generateReportRelativeLayout);
            RelativeLayoutNoEvaluationStatus = FindViewById<RelativeLayout>(Resource.Id.relative_layout_no_evaluation_status);
            RelativeLayoutNoTrendStatus = FindViewById<RelativeLayout>(Resource.Id.relative_layout_no_trend_status);
            textViewEvaluationDescriptionqualifier = FindViewById<TextView>(Resource.Id.textview_evaluation_descriptionqualifier);
            textViewEvaluationStatus = FindViewById<TextView>(Resource.Id.textview_evaluation_status);
            textViewEvaluationDate = FindViewById<TextView>(Resource.Id.textview_evaluation_date);
            textViewNoEvaluationStatus = FindViewById<TextView>(Resource.Id.no_evaluation_status);
            textViewTrendDescriptionqualifier = FindViewById<TextView>(Resource.Id.textview_trend_descriptionqualifier);
            textViewTrendStatus = FindViewById<TextView>(Resource.Id.textview_trend_status);
            textViewTrendDate = FindViewById<TextView>(Resource.Id.textview_trend_date);
            textViewNoTrendStatus = FindViewById<TextView>(Resource.Id.no_trend_status);
            // The date views start hidden because HideEventBasedDescription does not cover them;
            // SetEventBasedActionStatusData reveals them when data arrives.
            textViewTrendDate.Visibility = ViewStates.Gone;
            textViewEvaluationDate.Visibility = ViewStates.Gone;
            TransperantLayout = FindViewById<RelativeLayout>(Resource.Id.transperant_linear_layout);
            // Three rows of eleven grade labels follow (id suffixes none, _1 and _3). Each label
            // pairs with a full-text description view that starts invisible and is revealed when
            // the label is tapped.
            GradIPTextView = FindViewById<TextView>(Resource.Id.text_view_IP);
            GradAPlusTextView = FindViewById<TextView>(Resource.Id.text_view_A_plus);
            GradATextView = FindViewById<TextView>(Resource.Id.text_view_A);
            GradAMinusTextView = FindViewById<TextView>(Resource.Id.text_view_A_minus);
            GradBPlusTextView = FindViewById<TextView>(Resource.Id.text_view_B_plus);
            GradBTextView = FindViewById<TextView>(Resource.Id.text_view_B);
            GradBMinusTextView = FindViewById<TextView>(Resource.Id.text_view_B_minus);
            GradCPlusTextView = FindViewById<TextView>(Resource.Id.text_view_C_plus);
            GradCTextView = FindViewById<TextView>(Resource.Id.text_view_C);
            GradCMinusTextView = FindViewById<TextView>(Resource.Id.text_view_C_minus);
            GradRPTextView = FindViewById<TextView>(Resource.Id.text_view_RP);
            GradIPTextView1 = FindViewById<TextView>(Resource.Id.text_view_IP_1);
            GradAPlusTextView1 = FindViewById<TextView>(Resource.Id.text_view_A_plus_1);
            GradATextView1 = FindViewById<TextView>(Resource.Id.text_view_A_1);
            GradAMinusTextView1 = FindViewById<TextView>(Resource.Id.text_view_A_minus_1);
            GradBPlusTextView1 = FindViewById<TextView>(Resource.Id.text_view_B_plus_1);
            GradBTextView1 = FindViewById<TextView>(Resource.Id.text_view_B_1);
            GradBMinusTextView1 = FindViewById<TextView>(Resource.Id.text_view_B_minus_1);
            GradCPlusTextView1 = FindViewById<TextView>(Resource.Id.text_view_C_plus_1);
            GradCTextView1 = FindViewById<TextView>(Resource.Id.text_view_C_1);
            GradCMinusTextView1 = FindViewById<TextView>(Resource.Id.text_view_C_minus_1);
            GradRPTextView1 = FindViewById<TextView>(Resource.Id.text_view_RP_1);
            FullTextIPTextView = FindViewById<TextView>(Resource.Id.full_text_view_non_reporting);
            FullTextAPlusTextView = FindViewById<TextView>(Resource.Id.full_text_view_tier_3);
            FullTextATextView = FindViewById<TextView>(Resource.Id.full_text_view_tier_7);
            FullTextAMinusTextView = FindViewById<TextView>(Resource.Id.full_text_view_tier_13);
            FullTextBPlusTextView = FindViewById<TextView>(Resource.Id.full_text_view_tier_19);
            FullTextBTextView = FindViewById<TextView>(Resource.Id.full_text_view_tier_23);
            FullTextBMinusTextView = FindViewById<TextView>(Resource.Id.full_text_view_tier_29);
            FullTextCPlusTextView = FindViewById<TextView>(Resource.Id.full_text_view_tier_33);
            FullTextCTextView = FindViewById<TextView>(Resource.Id.full_text_view_tier_38);
            FullTextCMinusTextView = FindViewById<TextView>(Resource.Id.full_text_view_tier_43);
            FullTextRPTextView = FindViewById<TextView>(Resource.Id.full_text_view_tier_57);
            FullTextIPTextView.Visibility = ViewStates.Invisible;
            FullTextAPlusTextView.Visibility = ViewStates.Invisible;
            FullTextATextView.Visibility = ViewStates.Invisible;
            FullTextAMinusTextView.Visibility = ViewStates.Invisible;
            FullTextBPlusTextView.Visibility = ViewStates.Invisible;
            FullTextBTextView.Visibility = ViewStates.Invisible;
            FullTextBMinusTextView.Visibility = ViewStates.Invisible;
            FullTextCPlusTextView.Visibility = ViewStates.Invisible;
            FullTextCTextView.Visibility = ViewStates.Invisible;
            FullTextCMinusTextView.Visibility = ViewStates.Invisible;
            FullTextRPTextView.Visibility = ViewStates.Invisible;
            FullTextIPTextView1 = FindViewById<TextView>(Resource.Id.full_text_view_non_reporting_1);
            FullTextAPlusTextView1 = FindViewById<TextView>(Resource.Id.full_text_view_tier_3_1);
            FullTextATextView1 = FindViewById<TextView>(Resource.Id.full_text_view_tier_7_1);
            FullTextAMinusTextView1 = FindViewById<TextView>(Resource.Id.full_text_view_tier_13_1);
            FullTextBPlusTextView1 = FindViewById<TextView>(Resource.Id.full_text_view_tier_19_1);
            FullTextBTextView1 = FindViewById<TextView>(Resource.Id.full_text_view_tier_23_1);
            FullTextBMinusTextView1 = FindViewById<TextView>(Resource.Id.full_text_view_tier_29_1);
            FullTextCPlusTextView1 = FindViewById<TextView>(Resource.Id.full_text_view_tier_33_1);
            FullTextCTextView1 = FindViewById<TextView>(Resource.Id.full_text_view_tier_38_1);
            FullTextCMinusTextView1 = FindViewById<TextView>(Resource.Id.full_text_view_tier_43_1);
            FullTextRPTextView1 = FindViewById<TextView>(Resource.Id.full_text_view_tier_57_1);
            FullTextIPTextView1.Visibility = ViewStates.Invisible;
            FullTextAPlusTextView1.Visibility = ViewStates.Invisible;
            FullTextATextView1.Visibility = ViewStates.Invisible;
            FullTextAMinusTextView1.Visibility = ViewStates.Invisible;
            FullTextBPlusTextView1.Visibility = ViewStates.Invisible;
            FullTextBTextView1.Visibility = ViewStates.Invisible;
            FullTextBMinusTextView1.Visibility = ViewStates.Invisible;
            FullTextCPlusTextView1.Visibility = ViewStates.Invisible;
            FullTextCTextView1.Visibility = ViewStates.Invisible;
            FullTextCMinusTextView1.Visibility = ViewStates.Invisible;
            FullTextRPTextView1.Visibility = ViewStates.Invisible;
            // Panels start collapsed with down arrows, and both status panels start in their empty
            // state until data loads.
            HideEventBasedDescription();
            HideWidget();
            CurrentMonthTextView = FindViewById<TextView>(Resource.Id.currentMonthTextView);
            // The current-month window starts at the present month: _monthNumber stays 0,
            // _currentMonth is today's month, and SetFirstandLastDay computes the bounds before
            // any request.
            CurrentMonthTextView.Text = DateTime.Now.ToString("MMM-yyyy");
            _dateTime = DateTime.Now;
            _currentMonth = DateTime.Now.Month;
            SetFirstandLastDay();
            PreviousMonthImageView = FindViewById<ImageView>(Resource.Id.imageView_PreviousMonth);
            PreviousMonthImageView.Click += PreviousMonthImageView_Click;
            // In January there is no earlier month in the same year, so Previous starts hidden.
            // Next always starts hidden because the window already shows the present month.
            if (_currentMonth == 1)
            {
                PreviousMonthImageView.Visibility = ViewStates.Invisible;
            }
            NextMonthImageView = FindViewById<ImageView>(Resource.Id.imageView_NextMonth);
            NextMonthImageView.Click += NextMonthImageView_Click;
            NextMonthImageView.Visibility = ViewStates.Invisible;
            LinearLayoutChartCurrentMonth = FindViewById<LinearLayout>(Resource.Id.chartLinearLayoutCurrentMonth);
            GradIPTextView2 = FindViewById<TextView>(Resource.Id.text_view_IP_3);
            GradAPlusTextView2 = FindViewById<TextView>(Resource.Id.text_view_A_plus_3);
            GradATextView2 = FindViewById<TextView>(Resource.Id.text_view_A_3);
            GradAMinusTextView2 = FindViewById<TextView>(Resource.Id.text_view_A_minus_3);
            GradBPlusTextView2 = FindViewById<TextView>(Resource.Id.text_view_B_plus_3);
            GradBTextView2 = FindViewById<TextView>(Resource.Id.text_view_B_3);
            GradBMinusTextView2 = FindViewById<TextView>(Resource.Id.text_view_B_minus_3);
            GradCPlusTextView2 = FindViewById<TextView>(Resource.Id.text_view_C_plus_3);
            GradCTextView2 = FindViewById<TextView>(Resource.Id.text_view_C_3);
            GradCMinusTextView2 = FindViewById<TextView>(Resource.Id.text_view_C_minus_3);
            GradRPTextView2 = FindViewById<TextView>(Resource.Id.text_view_RP_3);
            FullTextIPTextView2 = FindViewById<TextView>(Resource.Id.full_text_view_non_reporting_3);
            FullTextAPlusTextView2 = FindViewById<TextView>(Resource.Id.full_text_view_tier_3_3);
            FullTextATextView2 = FindViewById<TextView>(Resource.Id.full_text_view_tier_7_3);
            FullTextAMinusTextView2 = FindViewById<TextView>(Resource.Id.full_text_view_tier_13_3);
            FullTextBPlusTextView2 = FindViewById<TextView>(Resource.Id.full_text_view_tier_19_3);
            FullTextBTextView2 = FindViewById<TextView>(Resource.Id.full_text_view_tier_23_3);
            FullTextBMinusTextView2 = FindViewById<TextView>(Resource.Id.full_text_view_tier_29_3);
            FullTextCPlusTextView2 = FindViewById<TextView>(Resource.Id.full_text_view_tier_33_3);
            FullTextCTextView2 = FindViewById<TextView>(Resource.Id.full_text_view_tier_38_3);
            FullTextCMinusTextView2 = FindViewById<TextView>(Resource.Id.full_text_view_tier_43_3);
            FullTextRPTextView2 = FindViewById<TextView>(Resource.Id.full_text_view_tier_57_3);
            FullTextIPTextView2.Visibility = ViewStates.Invisible;
            FullTextAPlusTextView2.Visibility = ViewStates.Invisible;
            FullTextATextView2.Visibility = ViewStates.Invisible;
            FullTextAMinusTextView2.Visibility = ViewStates.Invisible;
            FullTextBPlusTextView2.Visibility = ViewStates.Invisible;
            FullTextBTextView2.Visibility = ViewStates.Invisible;
            FullTextBMinusTextView2.Visibility = ViewStates.Invisible;
            FullTextCPlusTextView2.Visibility = ViewStates.Invisible;
            FullTextCTextView2.Visibility = ViewStates.Invisible;
            FullTextCMinusTextView2.Visibility = ViewStates.Invisible;
            FullTextRPTextView2.Visibility = ViewStates.Invisible;

            ReportsRelativeLayout = FindViewById<RelativeLayout>(Resource.Id.reportsRelativeLayout);
            _lastGuidanceDateTextView = FindViewById<TextView>(Resource.Id.textview_lastguidancedate);
            // Each tooltip button shows whichever suggestion text the data loaders stored last.
            _managerActionTooltipImageButton = FindViewById<ImageButton>(Resource.Id.manager_bot_tooltip);
            _managerActionTooltipImageButton.Click += ManagerActionTooltipImageButton_Click;
            _evaluationTooltipImageButton = FindViewById<ImageButton>(Resource.Id.evaluation_bot_tooltip);
            _evaluationTooltipImageButton.Click += EvaluationTooltipImageButton_Click;
            _trendTooltipImageButton = FindViewById<ImageButton>(Resource.Id.trend_bot_tooltip);
            _trendTooltipImageButton.Click += TrendTooltipImageButton_Click;
        }

        /// <summary>
        /// Shows the trend suggestion anchored to its button. SetEventBasedActionStatusData makes
        /// the button visible at the same time it stores this text.
        /// </summary>
        private void TrendTooltipImageButton_Click(object sender, EventArgs e)
        {
            TooltipUtility.Show(this, _trendTooltipImageButton, _trendSuggestion);
        }

        /// <summary>
        /// Shows the evaluation suggestion stored alongside this button's visibility.
        /// </summary>
        private void EvaluationTooltipImageButton_Click(object sender, EventArgs e)
        {
            TooltipUtility.Show(this, _evaluationTooltipImageButton, _evaluationSuggestion);
        }

        /// <summary>
        /// Shows the manager action suggestion from the last dashboard load.
        /// </summary>
        private void ManagerActionTooltipImageButton_Click(object sender, EventArgs e)
        {
            TooltipUtility.Show(this, _managerActionTooltipImageButton, _managerActionSuggestion);
        }

        /// <summary>
        /// Method For Refresh Token Service Call List
        /// </summary>
        private void RefreshTokenServiceCallList()
        {
            // Maps each call id to its method so RefreshToken can replay the call that failed. A
            // new service call that can get an unauthorized status needs its own id and entry
            // here.
            _serviceCallList = new Dictionary<int, ServiceCall>
            {
                {_getDashboardDataCall,ServiceCallGetDashboardData},
                {_getDateWiseEvaluationScoreCall,ServiceCallGetDateWiseEvaluationScore}
            };
        }

        /// <summary>
        /// Collapses the summary, detail and contextual panels and resets their arrows. The score
        /// panel is not collapsed here.
        /// </summary>
        private void HideWidget()
        {
            summeryLinearLayout.Visibility = ViewStates.Gone;
            imageViewforSummery.SetImageResource(Resource.Drawable.arrow_down_new);
            MainLinearLayout.Visibility = ViewStates.Gone;
            imageViewforDetail.SetImageResource(Resource.Drawable.arrow_down_new);
            contextualContainLinearLayout.Visibility = ViewStates.Gone;
            imageViewforConextual.SetImageResource(Resource.Drawable.arrow_down_new);
        }

        /// <summary>
        /// For non-admins, four permissions are read from the local database using the member's
        /// relation, department side, team type and protection level plus the user's stored manager
        /// flag. Each report section is then shown or removed, and the score permission is kept
        /// only in a local. Admins skip every check: sections keep their current visibility, the
        /// can-view fields keep their true defaults, and generate-report is shown.
        /// </summary>
        private async Task SetReportPermissions()
        {
            if (!SharedPreference.GetBoolean(this, "admin"))
            {
                var getEmployeeDepartment = (_departmentId == SharedPreference.GetInt(this, "departmentId")) ? EmployeeDepartment.Inside : EmployeeDepartment.Outside;

                canViewDetailReport = await ActionPermissionOperation.CanViewDetailReport(App.Database, _empRelation, getEmployeeDepartment, _teamType, SharedPreference.GetBoolean(this, "manager"), _protectionLevel);
                bool canViewScoreReport = await ActionPermissionOperation.CanViewScoreReport(App.Database, _empRelation, getEmployeeDepartment, _teamType, SharedPreference.GetBoolean(this, "manager"), _protectionLevel);
                canViewSummeryReport = await ActionPermissionOperation.CanViewSummeryReport(App.Database, _empRelation, getEmployeeDepartment, _teamType, SharedPreference.GetBoolean(this, "manager"), _protectionLevel);
                canViewContextualReport = await ActionPermissionOperation.CanViewContextualReport(App.Database, _empRelation, getEmployeeDepartment, _teamType, SharedPreference.GetBoolean(this, "manager"), _protectionLevel);
                ShowHideReports(LinearLayoutContextual, canViewContextualReport);
                ShowHideReports(LinearLayoutScoreReporting, canViewScoreReport);
                ShowHideReports(LinearLayoutSummery, canViewSummeryReport);
                ShowHideReports(LinearLayoutDetail, canViewDetailReport);

                // Generate-report needs relation 1 plus contextual or summary access, the two
                // flags handed to the report screen. For example, relation 1 with only detail
                // access hides it, and any other relation hides it regardless.
                if (_empRelation == 1)
                {
                    if (canViewContextualReport || canViewSummeryReport)
                    {
                        generateReportRelativeLayout.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        generateReportRelativeLayout.Visibility = ViewStates.Gone;
                    }

                }
                else
                {
                    generateReportRelativeLayout.Visibility = ViewStates.Gone;
                }
            }
            else
            {
                generateReportRelativeLayout.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Gone removes the section from the layout rather than leaving an empty gap.
        /// </summary>
        private void ShowHideReports(LinearLayout linearLayout, bool isShow)
        {
            if (isShow)
            {
                linearLayout.Visibility = ViewStates.Visible;

            }
            else
            {
                linearLayout.Visibility = ViewStates.Gone;
            }
        }

        /// <summary>
        /// Method for UI reference ToolBar
        /// </summary>
        private void UIReferenceToolBar()
        {
            // Sets up the toolbar, title and initials from the names read in OnCreate, so it must
            // run after the extras. A null name contributes an empty part, so only a first name
            // gives a title of that name plus a trailing space.
            var toolbar = FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            SetSupportActionBar(toolbar);
            var relativeLayout = FindViewById<RelativeLayout>(Resource.Id.layout_header_default);
            relativeLayout.SetBackgroundColor(Colors.GetColor(this, Resource.Color.app_color_gray));
            TitleTextView = FindViewById<TextView>(Resource.Id.TitleTextView);
            TitleTextView.SetTextColor(Colors.GetColor(this, Resource.Color.app_color_black));
            TitleTextView.Text = _employeeFirstName + " " + _employeeLastName;
            _backArrowImageView = FindViewById<ImageView>(Resource.Id.BackArrowImageView);
            FrameLayout frameLayout = FindViewById<FrameLayout>(Resource.Id.profileLinearLayout);
            frameLayout.Visibility = ViewStates.Visible;
            ProfileInitialsTextView = FindViewById<TextView>(Resource.Id.TextViewProfileName);
            // Initials take the first character of each name. An empty or null name adds no letter.
            ProfileInitialsTextView.Text = NameUtility.Initials(_employeeFirstName, _employeeLastName);
            // The icon differs when opened from the score flow, matching OnBackPressed's different
            // behaviour there.
            if (_isFromScore)
            {
                _backArrowImageView.SetImageResource(Resource.Drawable.info_back_arrow);
            }
            else
            {
                _backArrowImageView.SetImageResource(Resource.Drawable.back_arrow);
            }
        }

        /// <summary>
        /// Method For UI Click Events
        /// </summary>
        private void UIClickEvents()
        {
            // Each section header toggles its panel between Visible and Gone, swaps the arrow
            // icon, and hides the keyboard when collapsing. A panel counts as closed when it is
            // Invisible too, because the test compares against Visible.
            contextualreportingRelativeLayout.Click += (a, c) =>
            {
                if (contextualContainLinearLayout.Visibility != ViewStates.Visible)
                {
                    contextualContainLinearLayout.Visibility = ViewStates.Visible;
                    imageViewforConextual.SetImageResource(Resource.Drawable.ic_arrow_up_new);
                }
                else
                {
                    KeyboardUtility.HideKeyBoard(this);
                    contextualContainLinearLayout.Visibility = ViewStates.Gone;
                    imageViewforConextual.SetImageResource(Resource.Drawable.arrow_down_new);
                }
            };
            detailreportingRelativeLayout.Click += (a, c) =>
            {
                if (MainLinearLayout.Visibility != ViewStates.Visible)
                {
                    MainLinearLayout.Visibility = ViewStates.Visible;
                    imageViewforDetail.SetImageResource(Resource.Drawable.ic_arrow_up_new);
                }
                else
                {
                    KeyboardUtility.HideKeyBoard(this);
                    MainLinearLayout.Visibility = ViewStates.Gone;
                    imageViewforDetail.SetImageResource(Resource.Drawable.arrow_down_new);
                }
            };
            ScoreReportingRelativeLayout.Click += (a, c) =>
            {
                if (ScoreLinearLayout.Visibility != ViewStates.Visible)
                {
                    ScoreLinearLayout.Visibility = ViewStates.Visible;
                    imageViewforScore.SetImageResource(Resource.Drawable.ic_arrow_up_new);
                }
                else
                {
                    KeyboardUtility.HideKeyBoard(this);
                    ScoreLinearLayout.Visibility = ViewStates.Gone;
                    imageViewforScore.SetImageResource(Resource.Drawable.arrow_down_new);
                }
            };
            summeryreportingRelativeLayout.Click += (a, c) =>
            {
                if (summeryLinearLayout.Visibility != ViewStates.Visible)
                {
                    summeryLinearLayout.Visibility = ViewStates.Visible;
                    imageViewforSummery.SetImageResource(Resource.Drawable.ic_arrow_up_new);
                }
                else
                {
                    KeyboardUtility.HideKeyBoard(this);
                    summeryLinearLayout.Visibility = ViewStates.Gone;
                    imageViewforSummery.SetImageResource(Resource.Drawable.arrow_down_new);
                }
            };

            _backArrowImageView.Click += (a, c) =>
            {
                OnBackPressed();
            };
            // Weekly tab: marks itself selected, clears the chart and redraws from element 0's
            // weekly list, mapping scores the same way as the monthly chart. Before any data has
            // loaded the chart just stays empty.
            mTextViewWeekly.Click += (a, c) =>
            {
                mTextViewWeekly.Selected = true;
                mTextViewMonthly.Selected = false;
                mLinearLayoutChart.RemoveAllViews();
                //Weekly
                if (mGraphCategories != null && mGraphCategories.Count > 0 && mGraphCategories[0].LstWeekly != null && mGraphCategories[0].LstWeekly.Count > 0)
                {
                    List<LstWeekly> lstWeekly = new List<LstWeekly>();
                    foreach (var graphCategory in mGraphCategories[0].LstWeekly)
                    {
                        LstWeekly lstWeeklies = new LstWeekly
                        {
                            WeekScore = UtilityDashboard.SetYAxisAllGrade(graphCategory.WeekScore),
                            WeekNo = graphCategory.WeekNo
                        };
                        lstWeekly.Add(lstWeeklies);
                    }

                    SetGraph(lstWeekly, "WeekNo", "WeekScore", mLinearLayoutChart);
                }
            };

            // Monthly tab: same flow using the monthly list, giving the same chart
            // SetDashBoardData draws on load.
            mTextViewMonthly.Click += (a, c) =>
            {
                mTextViewWeekly.Selected = false;
                mTextViewMonthly.Selected = true;
                mLinearLayoutChart.RemoveAllViews();
                //Monthly
                if (mGraphCategories != null && mGraphCategories.Count > 0 && mGraphCategories[0].LstMonthly != null && mGraphCategories[0].LstMonthly.Count > 0)
                {
                    List<LstMonthly> lstMonthly = new List<LstMonthly>();
                    foreach (var graphCategory in mGraphCategories[0].LstMonthly)
                    {
                        LstMonthly lstMonthlies = new LstMonthly
                        {
                            MonthScore = UtilityDashboard.SetYAxisAllGrade(graphCategory.MonthScore),
                            MonthNo = graphCategory.MonthNo
                        };
                        lstMonthly.Add(lstMonthlies);
                    }

                    SetGraph(lstMonthly, "MonthNo", "MonthScore", mLinearLayoutChart);
                }
            };

            // Opens the comments screen with the member's permission inputs and profile fields.
            commentsRelativeLayout.Click += (a, c) =>
            {
                Intent intent = new Intent(this, typeof(DashboardCommentsActivity));
                intent.PutExtra("empRelation", _empRelation);
                intent.PutExtra("departmentId", _departmentId);
                intent.PutExtra("teamType", _teamType);
                intent.PutExtra("protectionLevel", _protectionLevel);
                intent.PutExtra("employeeFirstName", _employeeFirstName);
                intent.PutExtra("employeeLastName", _employeeLastName);
                intent.PutExtra("Email", _email);
                intent.PutExtra("sendSpark", _sendSpark);
                intent.PutExtra("JoiningDate", _joiningDate);
                StartActivity(intent);
            };
            // Opens the spark screen for this member with the same permission inputs
            // SparkPermission uses, plus DashboardId 1.
            sparkRelativeLayout.Click += (a, c) =>
            {
                Intent intent = new Intent(this, typeof(SparkActivity));
                intent.PutExtra("empId", _empId);
                intent.PutExtra("empRelation", _empRelation);
                intent.PutExtra("departmentId", _departmentId);
                intent.PutExtra("teamType", _teamType);
                intent.PutExtra("sendSpark", _sendSpark);
                intent.PutExtra("sparktofmane", _sparkToFirstName);
                intent.PutExtra("sparktolmane", _sparkToLastName);
                intent.PutExtra("protectionLevel", _protectionLevel);
                intent.PutExtra("DashboardId", 1);
                StartActivity(intent);
            };
            generateReportRelativeLayout.Click += GenerateReportRelativeLayout_Click;
            // Each grade label reveals its own description view. The three groups of handlers
            // differ only in which row's description they target.
            GradIPTextView.Click += GradIPTextView_Click;
            GradAPlusTextView.Click += GradAPlusTextView_Click;
            GradATextView.Click += GradATextView_Click;
            GradAMinusTextView.Click += GradAMinusTextView_Click;
            GradBPlusTextView.Click += GradBPlusTextView_Click;
            GradBTextView.Click += GradBTextView_Click;
            GradBMinusTextView.Click += GradBMinusTextView_Click;
            GradCPlusTextView.Click += GradCPlusTextView_Click;
            GradCTextView.Click += GradCTextView_Click;
            GradCMinusTextView.Click += GradCMinusTextView_Click;
            GradRPTextView.Click += GradRPTextView_Click;
            GradIPTextView1.Click += GradIPTextView1_Click;
            GradAPlusTextView1.Click += GradAPlusTextView1_Click;
            GradATextView1.Click += GradATextView1_Click;
            GradAMinusTextView1.Click += GradAMinusTextView1_Click;
            GradBPlusTextView1.Click += GradBPlusTextView1_Click;
            GradBTextView1.Click += GradBTextView1_Click;
            GradBMinusTextView1.Click += GradBMinusTextView1_Click;
            GradCPlusTextView1.Click += GradCPlusTextView1_Click;
            GradCTextView1.Click += GradCTextView1_Click;
            GradCMinusTextView1.Click += GradCMinusTextView1_Click;
            GradRPTextView1.Click += GradRPTextView1_Click;
            TransperantLayout.Click += TransperantLayout_Click;
            GradIPTextView2.Click += GradIPTextView2_Click;
            GradAPlusTextView2.Click += GradAPlusTextView2_Click;
            GradATextView2.Click += GradATextView2_Click;
            GradAMinusTextView2.Click += GradAMinusTextView2_Click;
            GradBPlusTextView2.Click += GradBPlusTextView2_Click;
            GradBTextView2.Click += GradBTextView2_Click;
            GradBMinusTextView2.Click += GradBMinusTextView2_Click;
            GradCPlusTextView2.Click += GradCPlusTextView2_Click;
            GradCTextView2.Click += GradCTextView2_Click;
            GradCMinusTextView2.Click += GradCMinusTextView2_Click;
            GradRPTextView2.Click += GradRPTextView2_Click;
            // The reports row opens report history for the current member.
            ReportsRelativeLayout.Click += ReportsRelativeLayout_Click;
        }

        /// <summary>
        /// The handlers below each pass one fixed description view to ShowAnimation; this group
        /// targets the third row.
        /// </summary>
        private void GradCMinusTextView2_Click(object sender, EventArgs e)
        {
            ShowAnimation(FullTextCMinusTextView2);
        }

        private void GradRPTextView2_Click(object sender, EventArgs e)
        {
            ShowAnimation(FullTextRPTextView2);
        }

        private void GradCTextView2_Click(object sender, EventArgs e)
        {
            ShowAnimation(FullTextCTextView2);
        }

        private void GradCPlusTextView2_Click(object sender, EventArgs e)
        {
            ShowAnimation(FullTextCPlusTextView2);
        }

        private void GradBMinusTextView2_Click(object sender, EventArgs e)
        {
            ShowAnimation(FullTextBMinusTextView2);
        }

        private void GradBTextView2_Click(object sender, EventArgs e)
        {
            ShowAnimation(FullTextBTextView2);
        }

        private void GradBPlusTextView2_Click(object sender, EventArgs e)
        {
            ShowAnimation(FullTextBPlusTextView2);
        }

        private void GradAMinusTextView2_Click(object sender, EventArgs e)
        {
            ShowAnimation(FullTextAMinusTextView2);
        }

        private void GradATextView2_Click(object sender, EventArgs e)
        {
            ShowAnimation(FullTextATextView2);
        }

        private void GradAPlusTextView2_Click(object sender, EventArgs e)
        {
            ShowAnimation(FullTextAPlusTextView2);
        }

        private void GradIPTextView2_Click(object sender, EventArgs e)
        {
            ShowAnimation(FullTextIPTextView2);
        }

        /// <summary>
        /// First-suffixed row: each handler reveals the matching description in the second row of
        /// grade descriptions.
        /// </summary>
        private void GradRPTextView1_Click(object sender, EventArgs e)
        {
            ShowAnimation(FullTextRPTextView1);
        }

        private void GradCMinusTextView1_Click(object sender, EventArgs e)
        {
            ShowAnimation(FullTextCMinusTextView1);
        }

        private void GradCTextView1_Click(object sender, EventArgs e)
        {
            ShowAnimation(FullTextCTextView1);
        }

        private void GradCPlusTextView1_Click(object sender, EventArgs e)
        {
            ShowAnimation(FullTextCPlusTextView1);
        }

        private void GradBMinusTextView1_Click(object sender, EventArgs e)
        {
            ShowAnimation(FullTextBMinusTextView1);
        }

        private void GradBTextView1_Click(object sender, EventArgs e)
        {
            ShowAnimation(FullTextBTextView1);
        }

        private void GradBPlusTextView1_Click(object sender, EventArgs e)
        {
            ShowAnimation(FullTextBPlusTextView1);
        }

        private void GradAMinusTextView1_Click(object sender, EventArgs e)
        {
            ShowAnimation(FullTextAMinusTextView1);
        }

        private void GradATextView1_Click(object sender, EventArgs e)
        {
            ShowAnimation(FullTextATextView1);
        }

        private void GradAPlusTextView1_Click(object sender, EventArgs e)
        {
            ShowAnimation(FullTextAPlusTextView1);
        }

        private void GradIPTextView1_Click(object sender, EventArgs e)
        {
            ShowAnimation(FullTextIPTextView1);
        }

        /// <summary>
        /// Unsuffixed row: each handler reveals the matching description in the first row of grade
        /// descriptions.
        /// </summary>
        private void GradCMinusTextView_Click(object sender, EventArgs e)
        {
            ShowAnimation(FullTextCMinusTextView);
        }

        private void GradCPlusTextView_Click(object sender, EventArgs e)
        {
            ShowAnimation(FullTextCPlusTextView);
        }

        private void GradBMinusTextView_Click(object sender, EventArgs e)
        {
            ShowAnimation(FullTextBMinusTextView);
        }

        private void GradBPlusTextView_Click(object sender, EventArgs e)
        {
            ShowAnimation(FullTextBPlusTextView);
        }

        private void GradAMinusTextView_Click(object sender, EventArgs e)
        {
            ShowAnimation(FullTextAMinusTextView);
        }

        private void GradAPlusTextView_Click(object sender, EventArgs e)
        {
            ShowAnimation(FullTextAPlusTextView);
        }

        private void GradIPTextView_Click(object sender, EventArgs e)
        {
            ShowAnimation(FullTextIPTextView);
        }

        private void GradATextView_Click(object sender, EventArgs e)
        {
            ShowAnimation(FullTextATextView);
        }

        private void GradBTextView_Click(object sender, EventArgs e)
        {
            ShowAnimation(FullTextBTextView);
        }

        private void GradCTextView_Click(object sender, EventArgs e)
        {
            ShowAnimation(FullTextCTextView);
        }

        private void GradRPTextView_Click(object sender, EventArgs e)
        {
            ShowAnimation(FullTextRPTextView);
        }

        /// <summary>
        /// Tapping the overlay hides the description shown last. ShowAnimation makes the overlay
        /// visible only after it has set ToolTipTextView.
        /// </summary>
        private void TransperantLayout_Click(object sender, EventArgs e)
        {
            HideAnimation(ToolTipTextView);
        }

        /// <summary>
        /// Uses the current _empId, so after a search the history is for the newly selected member.
        /// </summary>
        private void ReportsRelativeLayout_Click(object sender, EventArgs e)
        {
            Intent intent = new Intent(this, typeof(ReportsHistoryActivity));
            intent.PutExtra("empId", _empId);
            StartActivity(intent);
        }

        /// <summary>
        /// Shows a description with the blinking animation, remembers it for HideAnimation, and
        /// reveals the overlay that catches the next tap.
        /// </summary>
        private void ShowAnimation(TextView textView)
        {
            textView.Visibility = ViewStates.Visible;
            var animation = AnimationUtils.LoadAnimation(this, Resource.Animation.blinking);
            textView.StartAnimation(animation);
            ToolTipTextView = textView;
            TransperantLayout.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Starts the hide animation, removes the overlay and sets the view to Invisible, keeping
        /// its layout space as in its starting state.
        /// </summary>
        private void HideAnimation(TextView textView)
        {
            var animation = AnimationUtils.LoadAnimation(this, Resource.Animation.hide_blinking);
            textView.StartAnimation(animation);
            TransperantLayout.Visibility = ViewStates.Gone;
            textView.Visibility = ViewStates.Invisible;
        }

        /// <summary>
        /// Passes the contextual and summary flags as SetReportPermissions left them (true for
        /// admins), together with the member's id, names and joining date.
        /// </summary>
        private void GenerateReportRelativeLayout_Click(object sender, EventArgs e)
        {
            Intent intent = new Intent(this, typeof(ActivityAnnualReport));
            intent.PutExtra("empId", _empId);
            intent.PutExtra("IsViewContextual", canViewContextualReport);
            intent.PutExtra("IsViewSummary", canViewSummeryReport);
            intent.PutExtra("employeeFirstName", _employeeFirstName);
            intent.PutExtra("employeeLastName", _employeeLastName);
            intent.PutExtra("JoiningDate", _joiningDate);
            StartActivity(intent);
        }

        /// <summary>
        /// Runs the search with the typed text when the keyboard's Search action is pressed.
        /// </summary>
        private void MAutoCompleteTextViewEmployee_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            if (e.ActionId == ImeAction.Search)
            {
                SearchEmployeeDashboard(_employeeAutoCompleteTextView.Text.ToString());
            }
        }
        /// <summary>
        /// Hides the keyboard and searches for the picked suggestion's text, which has to read as
        /// first name, space, last name to match.
        /// </summary>
        private void MAutoCompleteTextViewEmployee_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            KeyboardUtility.HideKeyBoard(this);
            SearchEmployeeDashboard(e.Parent.GetItemAtPosition(e.Position).ToString());
        }

        /// <summary>
        /// Method For Search Employee Dashboard
        /// </summary>
        /// <param name="name">properties::Name</param>
        private void SearchEmployeeDashboard(string name)
        {
            // Compares "first last" in lower case against the lowered query, so "ab cd" matches
            // "Ab Cd" but not "Cd Ab" or "ab  cd" with two spaces. On a match it switches _empId,
            // the title and the initials, and clears the search box.
            var isFind = false;
            foreach (var employeeData in _filterEmployeeDataList)
            {
                if (string.Compare(employeeData.FirstName.ToLower() + " " + employeeData.LastName.ToLower(), name.ToLower()) == 0)
                {
                    isFind = true;
                    _empId = employeeData.EmpId;
                    TitleTextView.Text = employeeData.FirstName + " " + employeeData.LastName;
                    ProfileInitialsTextView.Text = NameUtility.Initials(employeeData.FirstName, employeeData.LastName);
                    _employeeAutoCompleteTextView.Text = string.Empty;
                    // A member with no completed rating gets the detail panel hidden and a toast,
                    // and no data is requested for them.
                    if (string.IsNullOrEmpty(employeeData.RatingCompleted))
                    {
                        MainLinearLayout.Visibility = ViewStates.Gone;
                        ToastWrapper.ShowToast(this, "Assessment is not initiated for this team member.");
                    }
                    else
                    {
                        MainLinearLayout.Visibility = ViewStates.Visible;
                        if (ServiceCallGetDashboardData() == null)
                        {
                            ToastWrapper.ShowToast(this, "Sorry, please try again. If the issue continues please contact support@example.com");
                        }
                    }
                    // Stops at the first match, so duplicate names resolve to the earliest entry
                    // in the list.
                    break;
                }
            }
            // With no match the detail panel is hidden and the user is told.
            if (isFind == false)
            {
                MainLinearLayout.Visibility = ViewStates.Gone;
                ToastWrapper.ShowToast(this, "No matching teammate.");
            }
        }

        /// <summary>
        /// From the score flow, Back opens MainActivity and finishes this activity instead of
        /// returning to the previous screen.
        /// </summary>
        public override void OnBackPressed()
        {
            if (_isFromScore)
            {
                StartActivity(new Intent(this, typeof(MainActivity)));
                Finish();
            }
            else
            {
                base.OnBackPressed();
            }
        }

        /// <summary>
        /// Method For Next Month ImageView Click
        /// </summary>
        private async void NextMonthImageView_Click(object sender, EventArgs e)
        {
            // Moves the window one month forward: _monthNumber drops toward 0 and _currentMonth
            // rises. At 0 the window is the present month again, so Next hides. SetCurrentMonth
            // then shows Previous, since going back is possible again.
            _monthNumber--;
            _currentMonth = _currentMonth + 1;
            if (_monthNumber == 0)
            {
                NextMonthImageView.Visibility = ViewStates.Invisible;
            }
            await SetCurrentMonth(PreviousMonthImageView);
        }

        /// <summary>
        /// Method For Previous Month ImageView Click
        /// </summary>
        private async void PreviousMonthImageView_Click(object sender, EventArgs e)
        {
            // Moves one month back, and on reaching January hides Previous so the window stays
            // inside _dateTime's year. For example, starting in May, two taps give _monthNumber 2,
            // _currentMonth 3 and a March label.
            _monthNumber++;
            _currentMonth = _currentMonth - 1;
            if (_currentMonth == 1)
            {
                PreviousMonthImageView.Visibility = ViewStates.Invisible;
            }
            await SetCurrentMonth(NextMonthImageView);
        }

        /// <summary>
        /// Method for set Current Month
        /// </summary>
        /// <param name="imageView">properties::imageView</param>
        private async Task SetCurrentMonth(ImageView imageView)
        {
            // The arrow passed in belongs to the opposite direction; it is revealed because the
            // move just made that direction possible.
            if (imageView.Visibility == ViewStates.Invisible)
            {
                imageView.Visibility = ViewStates.Visible;
            }
            // Bounds are recomputed before the label and the request, so the call asks for the
            // newly chosen month.
            SetFirstandLastDay();
            // Counting back from _dateTime by _monthNumber names the same month as _currentMonth.
            CurrentMonthTextView.Text = _dateTime.AddMonths(-_monthNumber).ToString("MMM-yyyy");
            await ServiceCallGetDateWiseEvaluationScore();
        }

        /// <summary>
        /// Method for set First and Last day date in month
        /// </summary>
        private void SetFirstandLastDay()
        {
            // The first day is the 1st of _currentMonth in _dateTime's year, and the last day is
            // one month later minus one day. Month 2 in a leap year gives the 29th, month 4 gives
            // the 30th, and both bounds are formatted as MM/dd/yyyy.
            _firstDayOfMonth = new DateTime(_dateTime.Year, _currentMonth, 1);
            _lastDayOfMonth = _firstDayOfMonth.AddMonths(1).AddDays(-1);
            _fromDate = _firstDayOfMonth.ToString("MM/dd/yyyy");
            _toDate = _lastDayOfMonth.ToString("MM/dd/yyyy");
        }

        /// <summary>
        /// Loads the full dashboard for _empId with the stored company and user ids, then fills the
        /// screen. The evaluation panels are filled before SetDashBoardData. The date-wise scores
        /// load afterwards only if SetDashBoardData left canViewDetailReport true.
        /// </summary>
        public async Task ServiceCallGetDashboardData()
        {
            try
            {
                // With no connection only a toast is shown and the screen keeps whatever it had.
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);
                    var response = await App.ApiCallHelper.GetDashboardDataApiCall(SharedPreference.GetString(this, "authorizationKey"), _empId, SharedPreference.GetInt(this, "companyId"), SharedPreference.GetInt(this, "userId"));
                    // The local CommentDetail table is cleared once any response arrives, before
                    // the status is checked, so a failed load also leaves it empty.
                    await App.Database.ClearTable("CommentDetail");

                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        // Only the first entry is used. An empty or null list fills nothing and
                        // shows no message.
                        if (response.DashboardData != null && response.DashboardData.Count > 0)
                        {
                            SetEventBasedActionStatusData(response.DashboardData[0].EvaluationStatusWidgetModel);
                            await SetDashBoardData(response.DashboardData[0]);
                            if (canViewDetailReport)
                            {
                                await ServiceCallGetDateWiseEvaluationScore();
                            }
                        }
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        // After a successful refresh this same method runs again through
                        // _serviceCallList.
                        await RefreshToken(_getDashboardDataCall);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode || response.Status == AppConstant.PermissionChangedStatusCode)
                    {
                        new SignOut(this).ShowAlert(response.Message);
                    }
                    else
                    {
                        // Any other status hides the detail panel and shows the server's message.
                        MainLinearLayout.Visibility = ViewStates.Gone;
                        ToastWrapper.ShowToast(this, response.Message);
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(this, "Please check your network connection!");
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the request, the database or the screen-filling steps all end
                // here as a generic toast, with only the message logged.
                ToastWrapper.ShowToast(this, "Sorry, please try again. If the issue continues please contact support@example.com");
                Console.WriteLine(ex.Message);
            }
            finally
            {
                // Runs on every path, including the offline one where Progress.Show was not
                // called.
                Progress.Dismiss();
            }
        }

        /// <summary>
        /// Asks the app to refresh the authorization token and, only when that succeeds, awaits the
        /// call registered under the given id. An id missing from _serviceCallList throws
        /// KeyNotFoundException, which the calling service method's catch turns into its generic
        /// toast.
        /// </summary>
        private async Task RefreshToken(int serviceCall)
        {
            if (await App.RefreshAuthorityToken.RefreshToken(this))
            {
                ServiceCall serviceCallResult = _serviceCallList[serviceCall];
                await serviceCallResult();
            }
        }
    }
}
