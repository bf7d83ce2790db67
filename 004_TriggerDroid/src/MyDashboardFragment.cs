/*
 * Runs a dashboard screen for the signed-in employee. It binds the views of an inflated layout,
 * fetches dashboard data from a remote API and fills score labels, status panels and line charts
 * from the reply. Creation runs UIReference, then RefreshTokenServiceCallList, then UIClickEvents,
 * then starts ServiceCallGetMyDashboardData without awaiting it; that call applies permissions,
 * status widgets and scores, stores remarks and spark rows locally, and may go on to fetch the
 * per-month scores. Each network method follows the same path: check connectivity, show a progress
 * indicator, call the API and branch on the status code; on an unauthorized code it refreshes the
 * token and replays itself through the _serviceCallList table. Shared state lives in fields: the
 * month window, the cached graph data used by the tab toggles, the pending action request replayed
 * after a refresh, and the tooltip texts.
 */
using Android.Content;
using Android.OS;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Android.Views.Animations;
using AndroidX.Fragment.App;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections;
using System.Net.Http;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Com.Syncfusion.Charts;
using Plugin.Connectivity;
using Android.Text;
using System.Globalization;
using AndroidX.CardView.Widget;
using Android.Systems;

namespace Trigger.Droid
{
    /// <summary>
    /// Implements the apply-click listener interfaces of both manager dialogs, which are built with
    /// this fragment as their argument, so a dialog can hand back the chosen employee id list and
    /// remark. Every view field is assigned in UIReference, so no member may touch a view before
    /// OnCreateView has run it.
    /// </summary>
    public class MyDashboardFragment : AndroidX.Fragment.App.Fragment, SelectSparkManagerFragmentDialog.IDialogButtonApplyClickListener, SelectTriggerManagerFragmentDialog.IDialogButtonApplyClickListener
    {
        /// <summary>
        /// Signature shared by every replayable network method: no arguments and an awaitable
        /// result. This lets the five calls sit in one dictionary and be re-run by RefreshToken
        /// after a token refresh. Any new call that must survive a refresh needs this shape and an
        /// entry in RefreshTokenServiceCallList.
        /// </summary>
        public delegate Task ServiceCall();

        LinearLayout widgetLinearLayout;
        RelativeLayout relativeLayoutCurrentRequest, relativeLayoutMyRequest;
        LinearLayout linearLayoutMain;
        CardView SparkRequestCardView, TriggerRequestCardView;
        ImageView ImageViewforDetail, ImageViewforScore, ImageViewforSummery, ImageViewforConextual, ImageViewforRequest;

        TextView CurrentScoreTextView, CurrentScoreDateTextView, AverageScoreTextView, TextViewCurrentYear, TextViewLastYear, 
         TextViewLastGeneralScoreRank, TextViewLastScoreSummary,  TextViewLastManagerAction, TextViewRemark, TextViewCurrentYearRatings, 
         TextViewLastYearRatings;

        int _empId;
        string _employeeFirstName;
        string _employeeLastName;
        /// <summary>
        /// Forwarded as extras when the comments screen opens in CommentsRelativeLayout_Click.
        /// </summary>
        int _empRelation, _departmentId, _teamType;
        bool _sendSpark;

        TextView TextViewWeekly, TextViewMonthly;
        TextView TextViewNoData;
        /// <summary>
        /// Graph data from the last dashboard reply that carried any. The weekly and monthly
        /// toggles redraw from it, so until that reply arrives they leave the chart empty.
        /// </summary>
        GraphCategory GraphCategorie;
        LinearLayout DetailReportingLinearLayout, LinearLayoutChart, LinearLayoutChartYearly;
        LinearLayout ScoreLinearLayout, SummeryLinearLayout, RequestLinearLayout, ContextualContainLinearLayout;
        RelativeLayout DetailreportingRelativeLayout, ScoreReportingRelativeLayout, SummeryreportingRelativeLayout,
                       ContextualreportingRelativeLayout, RequestRelativeLayout,
                       CommentsRelativeLayout, SparkRelativeLayout, RelativeLayoutNoEvaluationStatus, RelativeLayoutNoTrendStatus;
        LinearLayout LinearLayoutScoreReporting, LinearLayoutSummery, LinearLayoutDetail, LinearLayoutContextual, LinearLayoutRequest,
            LinearLayoutRequestSpark, LinearLayoutRequestTrigger, LinearLayoutEvaluationStatus, LinearLayoutTrendStatus;
        /// <summary>
        /// Overlay shown while a full-text grade label is open; a click on it closes the label held
        /// in ToolTipTextView.
        /// </summary>
        RelativeLayout TransperantLayout;
        LinearLayout LinearLayoutScore;

        TextView textViewManagerActionTitle, textViewEvaluationDescriptionqualifier, textViewEvaluationStatus, textViewEvaluationDate, textViewNoEvaluationStatus,
        textViewTrendDescriptionqualifier, textViewTrendStatus, textViewTrendDate, textViewNoTrendStatus;

        /// <summary>
        /// Three parallel sets of grade and full-text labels exist: no suffix, suffix 1 and suffix
        /// 2. Each Grad view's click handler reveals the FullText view with the same grade and
        /// suffix. UIReference starts every FullText view invisible.
        /// </summary>
        TextView GradIPTextView, GradAPlusTextView, GradATextView, GradAMinusTextView, GradBPlusTextView, GradBTextView, GradBMinusTextView, GradCPlusTextView,
            GradCTextView, GradCMinusTextView, GradRPTextView;
        TextView GradIPTextView1, GradAPlusTextView1, GradATextView1, GradAMinusTextView1, GradBPlusTextView1, GradBTextView1, GradBMinusTextView1, GradCPlusTextView1,
            GradCTextView1, GradCMinusTextView1, GradRPTextView1;
        TextView FullTextIPTextView, FullTextAPlusTextView, FullTextATextView, FullTextAMinusTextView, FullTextBPlusTextView, FullTextBTextView, FullTextBMinusTextView,
        FullTextCPlusTextView, FullTextCTextView, FullTextCMinusTextView, FullTextRPTextView;
        TextView FullTextIPTextView1, FullTextAPlusTextView1, FullTextATextView1, FullTextAMinusTextView1, FullTextBPlusTextView1, FullTextBTextView1, FullTextBMinusTextView1,
            FullTextCPlusTextView1, FullTextCTextView1, FullTextCMinusTextView1, FullTextRPTextView1, ToolTipTextView;

        /// <summary>
        /// Keys into _serviceCallList. A call that gets an unauthorized reply passes its own key to
        /// RefreshToken, so the matching method is replayed once a new token is obtained. The
        /// values must stay distinct because they are dictionary keys.
        /// </summary>
        const int _sparkManagerListCall = 0;
        const int _triggerManagerListCall = 1;
        const int _sendActionRequestCall = 2;
        const int _getMyDashboardDataCall = 3;
        const int _getDateWiseEvaluationScoreCall = 4;

        /// <summary>
        /// SetPermissions sets canViewRequest to true when either request permission is granted,
        /// before the no-employee-data branch reads it. The three hide flags are only ever set to
        /// true in that branch, and together they decide whether the request section opens
        /// expanded.
        /// </summary>
        bool canViewRequest, isContextualHide, isDetailHide, isSummaryHide;
        Dictionary<int, ServiceCall> _serviceCallList;

        /// <summary>
        /// Holds the last spark or trigger request built by a dialog callback. It is kept in a
        /// field rather than passed as an argument so that SendActionRequestServiceCall, which
        /// takes no parameters, can resend the same payload when replayed after a token refresh.
        /// </summary>
        SendActionRequestModel _sendActionRequestModel;

        TextView CurrentMonthTextView;
        ImageView PreviousMonthImageView, NextMonthImageView;
        /// <summary>
        /// _currentMonth is the calendar month, from 1 to 12, shown in the month chart.
        /// _monthNumber counts how many months back from today that month is, starting at 0. The
        /// arrow handlers change both together, and the window never leaves the year of _dateTime.
        /// </summary>
        int _monthNumber, _currentMonth;
        /// <summary>
        /// _dateTime is captured once when the views are bound and fixes the year of the month
        /// window. SetFirstandLastDay derives _firstDayOfMonth, _lastDayOfMonth and the two
        /// MM/dd/yyyy strings from it and from _currentMonth.
        /// </summary>
        DateTime _dateTime, _firstDayOfMonth, _lastDayOfMonth;
        string _fromDate, _toDate;

        LinearLayout LinearLayoutChartCurrentMonth;

        TextView GradIPTextView2, GradAPlusTextView2, GradATextView2, GradAMinusTextView2, GradBPlusTextView2, GradBTextView2, GradBMinusTextView2, GradCPlusTextView2,
          GradCTextView2, GradCMinusTextView2, GradRPTextView2, FullTextIPTextView2, FullTextAPlusTextView2, FullTextATextView2, FullTextAMinusTextView2,
          FullTextBPlusTextView2, FullTextBTextView2, FullTextBMinusTextView2, FullTextCPlusTextView2, FullTextCTextView2, FullTextCMinusTextView2, FullTextRPTextView2;

        /// <summary>
        /// Receives the last assessed date with a coloured prefix built by SetDate.
        /// </summary>
        TextView _lastGuidanceDateTextView;

        ImageButton _managerActionTooltipImageButton, _evaluationTooltipImageButton, _trendTooltipImageButton;
        /// <summary>
        /// Texts shown by the three tooltip buttons. Each is stored only when the server sends a
        /// non-empty hint, and the matching button is hidden otherwise.
        /// </summary>
        string _managerActionSuggestion, _evaluationSuggestion, _trendSuggestion;

        /// <summary>
        /// Fetches per-day scores for the window in _fromDate and _toDate and draws them into the
        /// current-month chart. It reads the dates from fields, so SetFirstandLastDay must run
        /// first: UIReference sets the initial window and SetCurrentMonth sets later ones. It is
        /// called from ServiceCallGetMyDashboardData only when the detail permission is granted,
        /// from the month arrows, and from RefreshToken.
        /// </summary>
        public async Task ServiceCallGetDateWiseEvaluationScore()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(Activity);
                    // The "D" format writes the enum as its decimal integer value rather than its
                    // name, so the server receives the numeric dashboard id.
                    Dictionary<string, string> queryParams = new Dictionary<string, string>
                    {
                        { "fromdate", _fromDate },
                        { "toDate", _toDate },
                        { "dashboardId", DashboardId.MyDashboard.ToString("D") }
                    };
                    // Credentials are read from shared preferences on every call, so a replay
                    // after a refresh reads the stored key again.
                    DateWiseEvaluationScoreResponseModel response = await App.ApiCallHelper.GetDateWiseEvaluationScoreV2(SharedPreference.GetString(Activity, "authorizationKey"),
                                                                                                                SharedPreference.GetInt(Activity, "employeeId"), queryParams);

                    // The old chart is removed before the status is checked. Any non-success
                    // reply, and a success with no data, therefore leaves the month chart empty
                    // rather than showing the previous month.
                    LinearLayoutChartCurrentMonth.RemoveAllViews();
                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        if (response.DateWiseEvaluationScoreData != null)
                        {
                            // The graph object is given the container and the first and last day
                            // of the window; the reference is not stored.
                            new CurrentMonthDataGraph(Activity, LinearLayoutChartCurrentMonth, response.DateWiseEvaluationScoreData, _firstDayOfMonth, _lastDayOfMonth);
                        }
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        // After a successful refresh this method runs again from the start with
                        // the same month window, because the dates live in fields. If the refresh
                        // fails, nothing is redrawn.
                        await RefreshToken(_getDateWiseEvaluationScoreCall);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode || response.Status == AppConstant.PermissionChangedStatusCode)
                    {
                        // Codes for lost access or changed permissions end the session through a
                        // sign-out alert instead of retrying.
                        new SignOut(Activity)
                              .ShowAlert(response.Message);
                    }
                    else
                    {
                        ToastWrapper.ShowToast(Activity, response.Message);
                    }
                }
                else
                {
                    // The offline branch never shows the progress indicator, but the finally block
                    // still calls Dismiss.
                    ToastWrapper.ShowToast(Activity, "Please check your network connection!");
                }
            }
            catch (Exception ex)
            {
                // Any exception from the API call, the view updates or the graph is reported with
                // a generic message, and only its text is logged.
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                Console.WriteLine(ex.Message);
            }
            finally
            {
                // Runs on every exit, including after a nested replay through RefreshToken, which
                // shows and dismisses its own indicator.
                Progress.Dismiss();
            }
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        /// <summary>
        /// Order matters here. UIReference binds every field the later steps use, the retry table
        /// must exist before any call can ask RefreshToken for it, and the click handlers need
        /// non-null views.
        /// </summary>
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View rootView = inflater.Inflate(Resource.Layout.MyDashboard, container, false);

            UIReference(rootView);

            RefreshTokenServiceCallList();

            UIClickEvents();

            #pragma warning disable 4014
            ServiceCallGetMyDashboardData();
            #pragma warning restore 4014

            return rootView;
        }

        /// <summary>
        /// Attaches the click handlers for the cards, section headers, tabs, request rows, grade
        /// labels and overlay. It relies on UIReference having bound the views; when the view is
        /// recreated the fields point to the new views, so the handlers go there. The month arrows
        /// and tooltip buttons are wired inside UIReference instead.
        /// </summary>
        void UIClickEvents()
        {
            // Both request cards fetch a manager list first; the dialog that follows is given this
            // fragment as its listener.
            TriggerRequestCardView.Click += async delegate
            {
                await GetTriggerManagerListServiceCall();
            };

            SparkRequestCardView.Click += async delegate
            {
                await GetSparkManagerListServiceCall();
            };

            // Each section header toggles its body between visible and gone and swaps its icon to
            // match.
            ContextualreportingRelativeLayout.Click += ContextualreportingRelativeLayout_Click;

            DetailreportingRelativeLayout.Click += DetailreportingRelativeLayout_Click;

            ScoreReportingRelativeLayout.Click += ScoreReportingRelativeLayout_Click;

            SummeryreportingRelativeLayout.Click += SummeryreportingRelativeLayout_Click;

            RequestRelativeLayout.Click += RequestRelativeLayout_Click;

            TextViewWeekly.Click += TextViewWeekly_Click;
            TextViewMonthly.Click += TextViewMonthly_Click;

            CommentsRelativeLayout.Click += CommentsRelativeLayout_Click;
            SparkRelativeLayout.Click += SparkRelativeLayout_Click;

            relativeLayoutCurrentRequest.Click += RelativeLayoutCurrentRequest_Click;
            relativeLayoutMyRequest.Click += RelativeLayoutMyRequest_Click;

            // Eleven grade labels per set; each opens the full-text label with the same grade and
            // suffix through ShowAnimation.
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

            // Closes whichever full-text label ShowAnimation opened last.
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
        }

        /// <summary>
        /// Each grade handler below only names the full-text label to reveal. All showing, overlay
        /// and tracking logic sits in ShowAnimation.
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

        private void TransperantLayout_Click(object sender, EventArgs e)
        {
            HideAnimation(ToolTipTextView);
        }

        /// <summary>
        /// Reveals one full-text label with the slide-up animation, records it in ToolTipTextView
        /// so the overlay click knows what to close, and shows the transparent overlay. The label
        /// is made visible before the animation starts so the animation has something to draw.
        /// </summary>
        void ShowAnimation(TextView textView)
        {
            textView.Visibility = ViewStates.Visible;
            Animation animation = AnimationUtils.LoadAnimation(this.Activity, Resource.Animation.Slide_up_animation);
            textView.StartAnimation(animation);
            ToolTipTextView = textView;
            TransperantLayout.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Plays the slide-out animation on the label, removes the overlay, then marks the label
        /// invisible. Invisible rather than Gone keeps the label's space in the layout, the same
        /// way UIReference hides these labels at the start.
        /// </summary>
        void HideAnimation(TextView textView)
        {
            Animation animation = AnimationUtils.LoadAnimation(this.Activity, Resource.Animation.Slide_out_animation);
            textView.StartAnimation(animation);
            TransperantLayout.Visibility = ViewStates.Gone;
            textView.Visibility = ViewStates.Invisible;
        }

        /// <summary>
        /// The two request rows open separate screens with no extras. UIReference hides the
        /// current-request row for users flagged as non-managers.
        /// </summary>
        private void RelativeLayoutMyRequest_Click(object sender, EventArgs e)
        {
            Intent intent = new Intent(Activity, typeof(MyRequestActivity));
            StartActivity(intent);
        }

        private void RelativeLayoutCurrentRequest_Click(object sender, EventArgs e)
        {
            Intent intent = new Intent(Activity, typeof(AssignedToMeActivity));
            StartActivity(intent);
        }

        /// <summary>
        /// Opens the spark screen flagged as coming from this dashboard, with the numeric dashboard
        /// id and the employee id from shared preferences.
        /// </summary>
        private void SparkRelativeLayout_Click(object sender, EventArgs e)
        {
            Intent mIntent = new Intent(Activity, typeof(SparkActivity));
            mIntent.PutExtra("isFromMyDashboard", true);
            mIntent.PutExtra("DashboardId", (int)DashboardId.MyDashboard);
            mIntent.PutExtra("empId", SharedPreference.GetInt(Activity, "employeeId"));

            StartActivity(mIntent);
        }

        /// <summary>
        /// Opens the comments screen with the relation, department and team-type values held in
        /// fields. The low protection level is sent as its integer value.
        /// </summary>
        private void CommentsRelativeLayout_Click(object sender, EventArgs e)
        {
            Intent mIntent = new Intent(Activity, typeof(DashboardCommentsActivity));
            mIntent.PutExtra("empRelation", _empRelation);
            mIntent.PutExtra("departmentId", _departmentId);
            mIntent.PutExtra("teamType", _teamType);
            mIntent.PutExtra("protectionLevel", (int)Protection.Low);

            StartActivity(mIntent);
        }

        /// <summary>
        /// A collapsed section shows the add icon and an expanded one shows the minus icon.
        /// HideWidget starts four of these five sections collapsed; the score section keeps its
        /// layout state.
        /// </summary>
        private void ContextualreportingRelativeLayout_Click(object sender, EventArgs e)
        {
            if (ContextualContainLinearLayout.Visibility == ViewStates.Visible)
            {
                ContextualContainLinearLayout.Visibility = ViewStates.Gone;

                ImageViewforConextual.SetImageResource(Resource.Mipmap.add_blue_icon);
            }
            else
            {
                ContextualContainLinearLayout.Visibility = ViewStates.Visible;

                ImageViewforConextual.SetImageResource(Resource.Mipmap.minus_icon);
            }
        }

        private void DetailreportingRelativeLayout_Click(object sender, EventArgs e)
        {
            if (DetailReportingLinearLayout.Visibility == ViewStates.Visible)
            {
                DetailReportingLinearLayout.Visibility = ViewStates.Gone;

                ImageViewforDetail.SetImageResource(Resource.Mipmap.add_blue_icon);
            }
            else
            {
                DetailReportingLinearLayout.Visibility = ViewStates.Visible;

                ImageViewforDetail.SetImageResource(Resource.Mipmap.minus_icon);
            }
        }

        private void ScoreReportingRelativeLayout_Click(object sender, EventArgs e)
        {
            if (ScoreLinearLayout.Visibility == ViewStates.Visible)
            {
                ScoreLinearLayout.Visibility = ViewStates.Gone;

                ImageViewforScore.SetImageResource(Resource.Mipmap.add_blue_icon);
            }
            else
            {
                ScoreLinearLayout.Visibility = ViewStates.Visible;

                ImageViewforScore.SetImageResource(Resource.Mipmap.minus_icon);
            }
        }

        private void SummeryreportingRelativeLayout_Click(object sender, EventArgs e)
        {
            if (SummeryLinearLayout.Visibility == ViewStates.Visible)
            {
                SummeryLinearLayout.Visibility = ViewStates.Gone;

                ImageViewforSummery.SetImageResource(Resource.Mipmap.add_blue_icon);
            }
            else
            {
                SummeryLinearLayout.Visibility = ViewStates.Visible;

                ImageViewforSummery.SetImageResource(Resource.Mipmap.minus_icon);
            }
        }

        /// <summary>
        /// ServiceCallGetMyDashboardData can also expand the request section, and it sets the minus
        /// icon to match, so this toggle's check stays in step.
        /// </summary>
        private void RequestRelativeLayout_Click(object sender, EventArgs e)
        {
            if (RequestLinearLayout.Visibility == ViewStates.Visible)
            {
                RequestLinearLayout.Visibility = ViewStates.Gone;

                ImageViewforRequest.SetImageResource(Resource.Mipmap.add_blue_icon);
            }
            else
            {
                RequestLinearLayout.Visibility = ViewStates.Visible;

                ImageViewforRequest.SetImageResource(Resource.Mipmap.minus_icon);
            }
        }

        /// <summary>
        /// Marks the monthly tab as selected, clears the chart and redraws it from the cached
        /// GraphCategorie. Each score is passed through UtilityDashboard.SetYAxisAllGrade into a
        /// new list, so the cached data stays unchanged and switching tabs back and forth always
        /// starts from the server values. With no cached or an empty monthly list, the chart stays
        /// empty.
        /// </summary>
        private void TextViewMonthly_Click(object sender, EventArgs e)
        {
            TextViewWeekly.Selected = false;
            TextViewMonthly.Selected = true;

            LinearLayoutChart.RemoveAllViews();

            if (GraphCategorie != null && GraphCategorie.LstMonthly != null && GraphCategorie.LstMonthly.Count > 0)
            {
                List<LstMonthly> lstMonthlies = new List<LstMonthly>();
                foreach (var item in GraphCategorie.LstMonthly)
                {
                    LstMonthly lstMonthly = new LstMonthly
                    {
                        MonthScore = UtilityDashboard.SetYAxisAllGrade(item.MonthScore),
                        MonthNo = item.MonthNo
                    };
                    lstMonthlies.Add(lstMonthly);

                }
                // The binding names must match the LstMonthly property names, because SetGraph
                // binds by name.
                SetGraph(lstMonthlies, "MonthNo", "MonthScore", LinearLayoutChart);
            }
        }

        /// <summary>
        /// Works like the monthly toggle but binds WeekNo and WeekScore. SetGraph also clears its
        /// container, so the clear here only matters when there is nothing to draw.
        /// </summary>
        private void TextViewWeekly_Click(object sender, EventArgs e)
        {
            TextViewWeekly.Selected = true;
            TextViewMonthly.Selected = false;

            LinearLayoutChart.RemoveAllViews();

            if (GraphCategorie != null && GraphCategorie.LstWeekly != null && GraphCategorie.LstWeekly.Count > 0)
            {
                List<LstWeekly> lstWeekly = new List<LstWeekly>();

                foreach (var item in GraphCategorie.LstWeekly)
                {
                    LstWeekly lstWeek = new LstWeekly
                    {
                        WeekScore = UtilityDashboard.SetYAxisAllGrade(item.WeekScore),
                        WeekNo = item.WeekNo
                    };
                    lstWeekly.Add(lstWeek);
                }

                SetGraph(lstWeekly, "WeekNo", "WeekScore", LinearLayoutChart);
            }
        }

        /// <summary>
        /// Builds a spark request from the dialog's employee id list and remark, with the signed-in
        /// employee as EmpId and the stored user id as creator. It stores the request in
        /// _sendActionRequestModel and sends it. The method is async void because the interface
        /// method returns nothing; SendActionRequestServiceCall catches its own exceptions.
        /// </summary>
        public async void OnSparkButtonApplyClickListener(string empIdList, string remark)
        {
            _sendActionRequestModel = new SendActionRequestModel()
            {
                EmpId = SharedPreference.GetInt(Activity, "employeeId"),
                EmpIdList = empIdList,
                ActionId = (int)Action.SparkAnEmployee,
                Createdby = SharedPreference.GetInt(Activity, "userId"),
                Remarks = remark
            };
            await SendActionRequestServiceCall();
        }

        /// <summary>
        /// Identical to the spark callback except for the action id, so the server tells the two
        /// requests apart only by ActionId.
        /// </summary>
        public async void OnTriggerButtonApplyClickListener(string empIdList, string remark)
        {
            _sendActionRequestModel = new SendActionRequestModel()
            {
                EmpId = SharedPreference.GetInt(Activity, "employeeId"),
                EmpIdList = empIdList,
                ActionId = (int)Action.TriggerEmployee,
                Createdby = SharedPreference.GetInt(Activity, "userId"),
                Remarks = remark
            };

            await SendActionRequestServiceCall();
        }

        /// <summary>
        /// Binds every view field from the inflated layout and sets the starting state: monthly tab
        /// selected, status panels in their no-data state, four report sections collapsed,
        /// full-text grade labels invisible, and the month window on the current month. It also
        /// wires the month arrows and tooltip buttons. Every later method assumes it has run.
        /// </summary>
        void UIReference(View rootView)
        {
            #pragma warning disable 612
            linearLayoutMain = rootView.FindViewById<LinearLayout>(Resource.Id.linearLayoutMain);
            widgetLinearLayout = rootView.FindViewById<LinearLayout>(Resource.Id.widgetLinearLayout);
            relativeLayoutCurrentRequest = rootView.FindViewById<RelativeLayout>(Resource.Id.relativeLayoutCurrentRequest);
            relativeLayoutMyRequest = rootView.FindViewById<RelativeLayout>(Resource.Id.relativeLayoutMyRequest);
            SparkRequestCardView = rootView.FindViewById<CardView>(Resource.Id.sparkRequestCardView);
            TriggerRequestCardView = rootView.FindViewById<CardView>(Resource.Id.triggerRequestCardView);
            CurrentScoreTextView = rootView.FindViewById<TextView>(Resource.Id.currentScoreTextView);
            CurrentScoreDateTextView = rootView.FindViewById<TextView>(Resource.Id.currentScoreDateTextView);
            AverageScoreTextView = rootView.FindViewById<TextView>(Resource.Id.averageScoreTextView);
            TextViewCurrentYear = rootView.FindViewById<TextView>(Resource.Id.TextViewCurrentYear);
            TextViewLastYear = rootView.FindViewById<TextView>(Resource.Id.TextViewLastYear);
            TextViewLastGeneralScoreRank = rootView.FindViewById<TextView>(Resource.Id.TextViewLastGeneralScoreRank);
            TextViewLastScoreSummary = rootView.FindViewById<TextView>(Resource.Id.TextViewLastScoreSummary);
            TextViewLastManagerAction = rootView.FindViewById<TextView>(Resource.Id.textViewManagerAction);
            TextViewRemark = rootView.FindViewById<TextView>(Resource.Id.TextViewRemark);
            TextViewCurrentYearRatings = rootView.FindViewById<TextView>(Resource.Id.TextViewCurrentYearRatings);

            TextViewLastYearRatings = rootView.FindViewById<TextView>(Resource.Id.TextViewLastYearRatings);

            TextViewNoData = rootView.FindViewById<TextView>(Resource.Id.textViewNoData);
            // Default text for the no-data label. SetPermissions shows the label only when no
            // section is granted, and ServiceCallGetMyDashboardData replaces this text when the
            // reply has no employee data.
            TextViewNoData.Text = "You are not authorized to access My Dashboard.";
            TextViewWeekly = rootView.FindViewById<TextView>(Resource.Id.textViewWeekly);
            TextViewMonthly = rootView.FindViewById<TextView>(Resource.Id.textViewMonthly);
            // Monthly is the default tab because SetDashBoardData draws the monthly series first.
            TextViewMonthly.Selected = true;

            LinearLayoutChart = rootView.FindViewById<LinearLayout>(Resource.Id.linearLayoutChart);
            LinearLayoutChartYearly = rootView.FindViewById<LinearLayout>(Resource.Id.linearLayoutChartYearly);

            DetailReportingLinearLayout = rootView.FindViewById<LinearLayout>(Resource.Id.detailReportingLinearLayout);
            LinearLayoutChart = rootView.FindViewById<LinearLayout>(Resource.Id.linearLayoutChart);

            CommentsRelativeLayout = rootView.FindViewById<RelativeLayout>(Resource.Id.commentsRelativeLayout);
            SparkRelativeLayout = rootView.FindViewById<RelativeLayout>(Resource.Id.sparkRelativeLayout);

            ScoreReportingRelativeLayout = rootView.FindViewById<RelativeLayout>(Resource.Id.scoreReportingRelativeLayout);

            SummeryreportingRelativeLayout = rootView.FindViewById<RelativeLayout>(Resource.Id.summeryreportingRelativeLayout);

            DetailreportingRelativeLayout = rootView.FindViewById<RelativeLayout>(Resource.Id.detailreportingRelativeLayout);

            ContextualreportingRelativeLayout = rootView.FindViewById<RelativeLayout>(Resource.Id.contextualreportingRelativeLayout);

            RequestRelativeLayout = rootView.FindViewById<RelativeLayout>(Resource.Id.requestRelativeLayout);

            ScoreLinearLayout = rootView.FindViewById<LinearLayout>(Resource.Id.scoreLinearLayout);
            SummeryLinearLayout = rootView.FindViewById<LinearLayout>(Resource.Id.summeryLinearLayout);

            RequestLinearLayout = rootView.FindViewById<LinearLayout>(Resource.Id.requestLinearLayout);
            ContextualContainLinearLayout = rootView.FindViewById<LinearLayout>(Resource.Id.contextalContainLinearLayout);

            ImageViewforScore = rootView.FindViewById<ImageView>(Resource.Id.imageViewforScore);
            ImageViewforSummery = rootView.FindViewById<ImageView>(Resource.Id.imageViewforSummery);
            ImageViewforDetail = rootView.FindViewById<ImageView>(Resource.Id.imageViewforDetail);
            ImageViewforConextual = rootView.FindViewById<ImageView>(Resource.Id.imageViewforConextual);
            ImageViewforRequest = rootView.FindViewById<ImageView>(Resource.Id.imageViewforRequest);

            LinearLayoutContextual = rootView.FindViewById<LinearLayout>(Resource.Id.linearLayoutContextual);
            LinearLayoutScoreReporting = rootView.FindViewById<LinearLayout>(Resource.Id.linearLayoutScoreReporting);
            LinearLayoutSummery = rootView.FindViewById<LinearLayout>(Resource.Id.linearLayoutSummery);
            LinearLayoutDetail = rootView.FindViewById<LinearLayout>(Resource.Id.linearLayoutDetail);
            LinearLayoutRequest = rootView.FindViewById<LinearLayout>(Resource.Id.linearLayoutRequest);
            LinearLayoutRequestSpark = rootView.FindViewById<LinearLayout>(Resource.Id.linearLayoutRequestSpark);
            LinearLayoutRequestTrigger = rootView.FindViewById<LinearLayout>(Resource.Id.linearLayoutRequestTrigger);
            
            LinearLayoutScore = rootView.FindViewById<LinearLayout>(Resource.Id.linearLayoutScore);

            RelativeLayoutNoEvaluationStatus = rootView.FindViewById<RelativeLayout>(Resource.Id.relativeLayoutNoEvaluationStatus);
            RelativeLayoutNoTrendStatus = rootView.FindViewById<RelativeLayout>(Resource.Id.relativeLayoutNoTrendStatus);
            textViewEvaluationDescriptionqualifier = rootView.FindViewById<TextView>(Resource.Id.textViewEvaluationDescriptionqualifier);
            textViewEvaluationStatus = rootView.FindViewById<TextView>(Resource.Id.textViewEvaluationStatus);
            textViewEvaluationDate = rootView.FindViewById<TextView>(Resource.Id.textViewEvaluationDate);
            textViewNoEvaluationStatus = rootView.FindViewById<TextView>(Resource.Id.textViewNoEvaluationStatus);
            textViewTrendDescriptionqualifier = rootView.FindViewById<TextView>(Resource.Id.textViewTrendDescriptionqualifier);
            textViewTrendStatus = rootView.FindViewById<TextView>(Resource.Id.textViewTrendStatus);
            textViewNoTrendStatus = rootView.FindViewById<TextView>(Resource.Id.textViewNoTrendStatus);
            textViewTrendDate = rootView.FindViewById<TextView>(Resource.Id.textViewTrendDate);

            // The date rows stay hidden until SetEventBasedActionStatusData fills a panel;
            // HideEventBasedDescription does not touch them.
            textViewTrendDate.Visibility = ViewStates.Gone;
            textViewEvaluationDate.Visibility = ViewStates.Gone;

            TransperantLayout = rootView.FindViewById<RelativeLayout>(Resource.Id.transperantLayout);

            GradIPTextView = rootView.FindViewById<TextView>(Resource.Id.GradIPTextView);
            GradAPlusTextView = rootView.FindViewById<TextView>(Resource.Id.GradAPlusTextView);
            GradATextView = rootView.FindViewById<TextView>(Resource.Id.GradATextView);
            GradAMinusTextView = rootView.FindViewById<TextView>(Resource.Id.GradAMinusTextView);
            GradBPlusTextView = rootView.FindViewById<TextView>(Resource.Id.GradBPlusTextView);
            GradBTextView = rootView.FindViewById<TextView>(Resource.Id.GradBTextView);
            GradBMinusTextView = rootView.FindViewById<TextView>(Resource.Id.GradBMinusTextView);
            GradCPlusTextView = rootView.FindViewById<TextView>(Resource.Id.GradCPlusTextView);
            GradCTextView = rootView.FindViewById<TextView>(Resource.Id.GradCTextView);
            GradCMinusTextView = rootView.FindViewById<TextView>(Resource.Id.GradCMinusTextView);
            GradRPTextView = rootView.FindViewById<TextView>(Resource.Id.GradRPTextView);

            GradIPTextView1 = rootView.FindViewById<TextView>(Resource.Id.GradIPTextView1);
            GradAPlusTextView1 = rootView.FindViewById<TextView>(Resource.Id.GradAPlusTextView1);
            GradATextView1 = rootView.FindViewById<TextView>(Resource.Id.GradATextView1);
            GradAMinusTextView1 = rootView.FindViewById<TextView>(Resource.Id.GradAMinusTextView1);
            GradBPlusTextView1 = rootView.FindViewById<TextView>(Resource.Id.GradBPlusTextView1);
            GradBTextView1 = rootView.FindViewById<TextView>(Resource.Id.GradBTextView1);
            GradBMinusTextView1 = rootView.FindViewById<TextView>(Resource.Id.GradBMinusTextView1);
            GradCPlusTextView1 = rootView.FindViewById<TextView>(Resource.Id.GradCPlusTextView1);
            GradCTextView1 = rootView.FindViewById<TextView>(Resource.Id.GradCTextView1);
            GradCMinusTextView1 = rootView.FindViewById<TextView>(Resource.Id.GradCMinusTextView1);
            GradRPTextView1 = rootView.FindViewById<TextView>(Resource.Id.GradRPTextView1);

            FullTextIPTextView = rootView.FindViewById<TextView>(Resource.Id.FullTextIPTextView);
            FullTextAPlusTextView = rootView.FindViewById<TextView>(Resource.Id.FullTextAPlusTextView);
            FullTextATextView = rootView.FindViewById<TextView>(Resource.Id.FullTextATextView);
            FullTextAMinusTextView = rootView.FindViewById<TextView>(Resource.Id.FullTextAMinusTextView);
            FullTextBPlusTextView = rootView.FindViewById<TextView>(Resource.Id.FullTextBPlusTextView);
            FullTextBTextView = rootView.FindViewById<TextView>(Resource.Id.FullTextBTextView);
            FullTextBMinusTextView = rootView.FindViewById<TextView>(Resource.Id.FullTextBMinusTextView);
            FullTextCPlusTextView = rootView.FindViewById<TextView>(Resource.Id.FullTextCPlusTextView);
            FullTextCTextView = rootView.FindViewById<TextView>(Resource.Id.FullTextCTextView);
            FullTextCMinusTextView = rootView.FindViewById<TextView>(Resource.Id.FullTextCMinusTextView);
            FullTextRPTextView = rootView.FindViewById<TextView>(Resource.Id.FullTextRPTextView);
            // Invisible rather than Gone, so the full-text labels keep their place; ShowAnimation
            // later makes one of them visible.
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

            FullTextIPTextView1 = rootView.FindViewById<TextView>(Resource.Id.FullTextIPTextView1);
            FullTextAPlusTextView1 = rootView.FindViewById<TextView>(Resource.Id.FullTextAPlusTextView1);
            FullTextATextView1 = rootView.FindViewById<TextView>(Resource.Id.FullTextATextView1);
            FullTextAMinusTextView1 = rootView.FindViewById<TextView>(Resource.Id.FullTextAMinusTextView1);
            FullTextBPlusTextView1 = rootView.FindViewById<TextView>(Resource.Id.FullTextBPlusTextView1);
            FullTextBTextView1 = rootView.FindViewById<TextView>(Resource.Id.FullTextBTextView1);
            FullTextBMinusTextView1 = rootView.FindViewById<TextView>(Resource.Id.FullTextBMinusTextView1);
            FullTextCPlusTextView1 = rootView.FindViewById<TextView>(Resource.Id.FullTextCPlusTextView1);
            FullTextCTextView1 = rootView.FindViewById<TextView>(Resource.Id.FullTextCTextView1);
            FullTextCMinusTextView1 = rootView.FindViewById<TextView>(Resource.Id.FullTextCMinusTextView1);
            FullTextRPTextView1 = rootView.FindViewById<TextView>(Resource.Id.FullTextRPTextView1);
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

            // Puts both status panels in their no-data state until the dashboard reply says
            // otherwise.
            HideEventBasedDescription();

            // Reads a flag stored in shared preferences; when it is true, the current-request row
            // is removed.
            if (SharedPreference.GetBoolean(Activity, "nonManager"))
            {
                relativeLayoutCurrentRequest.Visibility = ViewStates.Gone;
            }

            HideWidget();

            CurrentMonthTextView = rootView.FindViewById<TextView>(Resource.Id.currentMonth);
            // The label, _dateTime and _currentMonth all come from the current clock. _monthNumber
            // keeps its default of 0, meaning the newest month.
            CurrentMonthTextView.Text = DateTime.Now.ToString("MMM-yyyy");
            _dateTime = DateTime.Now;
            _currentMonth = DateTime.Now.Month;
            // Computes the initial window, so the first date-wise score call covers the whole
            // current month. In month 5, for example, _fromDate becomes 05/01 and _toDate becomes
            // 05/31 of the current year.
            SetFirstandLastDay();

            PreviousMonthImageView = rootView.FindViewById<ImageView>(Resource.Id.arrowBackview);
            PreviousMonthImageView.Click += PreviousMonthImageView_Click;

            // The window cannot move before January of the current year, so in January the back
            // arrow starts hidden.
            if (_currentMonth == 1)
            {
                PreviousMonthImageView.Visibility = ViewStates.Invisible;
            }

            NextMonthImageView = rootView.FindViewById<ImageView>(Resource.Id.imageViewNext);
            NextMonthImageView.Click += NextMonthImageView_Click;
            // The next arrow starts hidden because the window already shows the current month;
            // SetCurrentMonth reveals it after a step back.
            NextMonthImageView.Visibility = ViewStates.Invisible;

            LinearLayoutChartCurrentMonth = rootView.FindViewById<LinearLayout>(Resource.Id.linearLayoutChartCurrentMonth);

            GradIPTextView2 = rootView.FindViewById<TextView>(Resource.Id.GradIPTextView2);
            GradAPlusTextView2 = rootView.FindViewById<TextView>(Resource.Id.GradAPlusTextView2);
            GradATextView2 = rootView.FindViewById<TextView>(Resource.Id.GradATextView2);
            GradAMinusTextView2 = rootView.FindViewById<TextView>(Resource.Id.GradAMinusTextView2);
            GradBPlusTextView2 = rootView.FindViewById<TextView>(Resource.Id.GradBPlusTextView2);
            GradBTextView2 = rootView.FindViewById<TextView>(Resource.Id.GradBTextView2);
            GradBMinusTextView2 = rootView.FindViewById<TextView>(Resource.Id.GradBMinusTextView2);
            GradCPlusTextView2 = rootView.FindViewById<TextView>(Resource.Id.GradCPlusTextView2);
            GradCTextView2 = rootView.FindViewById<TextView>(Resource.Id.GradCTextView2);
            GradCMinusTextView2 = rootView.FindViewById<TextView>(Resource.Id.GradCMinusTextView2);
            GradRPTextView2 = rootView.FindViewById<TextView>(Resource.Id.GradRPTextView2);

            FullTextIPTextView2 = rootView.FindViewById<TextView>(Resource.Id.FullTextIPTextView2);
            FullTextAPlusTextView2 = rootView.FindViewById<TextView>(Resource.Id.FullTextAPlusTextView2);
            FullTextATextView2 = rootView.FindViewById<TextView>(Resource.Id.FullTextATextView2);
            FullTextAMinusTextView2 = rootView.FindViewById<TextView>(Resource.Id.FullTextAMinusTextView2);
            FullTextBPlusTextView2 = rootView.FindViewById<TextView>(Resource.Id.FullTextBPlusTextView2);
            FullTextBTextView2 = rootView.FindViewById<TextView>(Resource.Id.FullTextBTextView2);
            FullTextBMinusTextView2 = rootView.FindViewById<TextView>(Resource.Id.FullTextBMinusTextView2);
            FullTextCPlusTextView2 = rootView.FindViewById<TextView>(Resource.Id.FullTextCPlusTextView2);
            FullTextCTextView2 = rootView.FindViewById<TextView>(Resource.Id.FullTextCTextView2);
            FullTextCMinusTextView2 = rootView.FindViewById<TextView>(Resource.Id.FullTextCMinusTextView2);
            FullTextRPTextView2 = rootView.FindViewById<TextView>(Resource.Id.FullTextRPTextView2);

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

            _lastGuidanceDateTextView = rootView.FindViewById<TextView>(Resource.Id.textViewLastGuidanceDate);

            _managerActionTooltipImageButton = rootView.FindViewById<ImageButton>(Resource.Id.managerActionTooltipImageButton);
            _managerActionTooltipImageButton.Click += ManagerActionTooltipImageButton_Click;

            _evaluationTooltipImageButton = rootView.FindViewById<ImageButton>(Resource.Id.evaluationTooltipImageButton);
            _evaluationTooltipImageButton.Click += EvaluationTooltipImageButton_Click;

            _trendTooltipImageButton = rootView.FindViewById<ImageButton>(Resource.Id.trendTooltipImageButton);
            _trendTooltipImageButton.Click += TrendTooltipImageButton_Click;
        }

        /// <summary>
        /// Each tooltip button shows the text last stored for it. The buttons are hidden when no
        /// text arrives, so a visible button always has a stored text from a reply.
        /// </summary>
        private void TrendTooltipImageButton_Click(object sender, EventArgs e)
        {
            TooltipUtility.Show(Activity, _trendTooltipImageButton, _trendSuggestion);
        }

        private void EvaluationTooltipImageButton_Click(object sender, EventArgs e)
        {
            TooltipUtility.Show(Activity, _evaluationTooltipImageButton, _evaluationSuggestion);
        }

        private void ManagerActionTooltipImageButton_Click(object sender, EventArgs e)
        {
            TooltipUtility.Show(Activity, _managerActionTooltipImageButton, _managerActionSuggestion);
        }

        /// <summary>
        /// Collapses the summary, detail, request and contextual sections and sets their add icons;
        /// the score section is left as the layout defines it. ServiceCallGetMyDashboardData may
        /// later expand the request section.
        /// </summary>
        void HideWidget()
        {
            SummeryLinearLayout.Visibility = ViewStates.Gone;
            ImageViewforSummery.SetImageResource(Resource.Mipmap.add_blue_icon);

            DetailReportingLinearLayout.Visibility = ViewStates.Gone;
            ImageViewforDetail.SetImageResource(Resource.Mipmap.add_blue_icon);

            RequestLinearLayout.Visibility = ViewStates.Gone;
            ImageViewforRequest.SetImageResource(Resource.Mipmap.add_blue_icon);

            ContextualContainLinearLayout.Visibility = ViewStates.Gone;
            ImageViewforConextual.SetImageResource(Resource.Mipmap.add_blue_icon);
        }

        /// <summary>
        /// Maps each call key to its method so RefreshToken can replay a call by key. The table
        /// must exist before any network method runs, which OnCreateView ensures. The method groups
        /// are bound to this instance.
        /// </summary>
        void RefreshTokenServiceCallList()
        {
            _serviceCallList = new Dictionary<int, ServiceCall>()
            {
                { _sparkManagerListCall, GetSparkManagerListServiceCall },
                { _triggerManagerListCall, GetTriggerManagerListServiceCall },
                { _sendActionRequestCall, SendActionRequestServiceCall },
                { _getMyDashboardDataCall, ServiceCallGetMyDashboardData },
                { _getDateWiseEvaluationScoreCall, ServiceCallGetDateWiseEvaluationScore }
            };
        }

        /// <summary>
        /// Applies the server's permission flags. Each report section is shown or removed; the
        /// request section appears when either request type is allowed; inside it, only the allowed
        /// request cards are shown. canViewRequest is stored for the no-data check in
        /// ServiceCallGetMyDashboardData.
        /// </summary>
        void SetPermissions(DefaultUserPermission userPermission)
        {
            bool canViewSummary = userPermission.CanViewSummary;

            bool canViewScore = userPermission.CanViewScore;
            bool canViewDetail = userPermission.CanViewDetail;
            bool canViewContextual = userPermission.CanViewContextual;
            bool canRequestSpark = userPermission.RequestForSpark;
            bool canRequestTrigger = userPermission.RequestForTrigger;
            canViewRequest = canRequestSpark || canRequestTrigger;

            ShowHideReports(LinearLayoutContextual, canViewContextual);
            ShowHideReports(LinearLayoutSummery, canViewSummary);
            ShowHideReports(LinearLayoutScoreReporting, canViewScore);
            ShowHideReports(LinearLayoutDetail, canViewDetail);
            ShowHideReports(LinearLayoutRequest, canViewRequest);

            // The sub-cards are adjusted only when the request section is visible; otherwise they
            // keep their layout state inside the hidden section.
            if (canViewRequest)
            {
                ShowHideReports(LinearLayoutRequestSpark, canRequestSpark);        
                ShowHideReports(LinearLayoutRequestTrigger, canRequestTrigger);
            }

            // The no-data message appears when nothing but the score section could be shown; the
            // score permission is not part of this check. With only CanViewScore true, for
            // example, the score section and the message both appear.
            if (!canViewSummary && !canViewDetail && !canViewContextual && !canRequestSpark && !canRequestTrigger)
            {
                TextViewNoData.Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Gone rather than Invisible, so a hidden section takes no space.
        /// </summary>
        void ShowHideReports(LinearLayout linearLayout, bool isShow)
        {
            linearLayout.Visibility = isShow ? ViewStates.Visible : ViewStates.Gone;
        }

        /// <summary>
        /// Fills the score card, ratings, summary, remark, last-guidance date, comment row and
        /// charts from the employee model. Grade labels are set and coloured only when their rank
        /// string is non-empty; otherwise they keep the layout text. Remarks are written to the
        /// local database one by one, and the graph data is cached in GraphCategorie for the tab
        /// toggles. Any exception is only logged and stops the remaining steps, so a failure
        /// halfway leaves part of the card filled.
        /// </summary>
        private async Task SetDashBoardData(MyDashBoardData dashBoardData)
        {
            try
            {
                // Resets the tabs to monthly because the monthly series is the one drawn below.
                TextViewWeekly.Selected = false;
                TextViewMonthly.Selected = true;

                if (!string.IsNullOrEmpty(dashBoardData.lastScoreRank))
                {
                    CurrentScoreTextView.Text = dashBoardData.lastScoreRank;
                    CurrentScoreTextView.SetTextColor(ScoreUtility.SetGradeColor(dashBoardData.lastScoreRank));
                }
                // A missing date shows a fixed zero placeholder; otherwise a date value d is shown
                // as (d).
                CurrentScoreDateTextView.Text = string.IsNullOrEmpty(dashBoardData.lastAssessedDate) ? "(00/00/00)" : "(" + dashBoardData.lastAssessedDate + ")";


                // Both rating counts are shown as plain integers.
                TextViewCurrentYearRatings.Text = dashBoardData.noOfRatings.ToString();
                TextViewLastYearRatings.Text = dashBoardData.lyrNoOfRatings.ToString();

                if (!string.IsNullOrEmpty(dashBoardData.currentYrAvgScoreRank))
                {
                    AverageScoreTextView.Text = dashBoardData.currentYrAvgScoreRank;
                    AverageScoreTextView.SetTextColor(ScoreUtility.SetGradeColor(dashBoardData.currentYrAvgScoreRank));

                    TextViewCurrentYear.Text = dashBoardData.currentYrAvgScoreRank;
                    TextViewCurrentYear.SetTextColor(ScoreUtility.SetGradeColor(dashBoardData.currentYrAvgScoreRank));
                }
                if (!string.IsNullOrEmpty(dashBoardData.lyrAvgScoreRank))
                {
                    TextViewLastYear.Text = dashBoardData.lyrAvgScoreRank;
                    TextViewLastYear.SetTextColor(ScoreUtility.SetGradeColor(dashBoardData.lyrAvgScoreRank));
                }

                TextViewLastScoreSummary.Text = dashBoardData.lastScoreSummary;
                TextViewRemark.Text = dashBoardData.lastEmployeeRemarks;

                // Uses the same last assessed date as above, formatted by SetDate with a coloured
                // "Date:" prefix. An empty date leaves only the prefix.
                _lastGuidanceDateTextView.SetText(SetDate("Date", dashBoardData.lastAssessedDate), TextView.BufferType.Spannable);

                // The manager-action tooltip button is hidden when the server sends no suggestion.
                // When a suggestion arrives, the button keeps its layout visibility.
                if (string.IsNullOrEmpty(dashBoardData.empBOTSuggestion))
                {
                    _managerActionTooltipImageButton.Visibility = ViewStates.Gone;
                }
                else
                {
                    _managerActionSuggestion = dashBoardData.empBOTSuggestion;
                }

                if (dashBoardData.remarks != null && dashBoardData.remarks.Count > 0)
                {
                    CommentsRelativeLayout.Visibility = ViewStates.Visible;

                    List<Remark> remarks = dashBoardData.remarks.Select(q =>
                    {
                        q.IsTriggerSent = (int)Action.TriggerEmployee;
                        return q;
                    }).ToList();

                    CommentsRelativeLayout.Visibility = ViewStates.Visible;

                    // Each remark insert is awaited in turn; ServiceCallGetMyDashboardData clears
                    // the CommentDetail table just before this method runs. A failed insert jumps
                    // to the catch and skips the charts below.
                    foreach (var remark in dashBoardData.remarks)
                    {

                        await App.Database.InsertAsync(remark);
                    }

                }
                else
                {
                    CommentsRelativeLayout.Visibility = ViewStates.Gone;
                }

                // GraphCategorie is replaced only when the reply carries graph data; otherwise the
                // toggles keep drawing from earlier data. The monthly chart is drawn here, and the
                // yearly chart follows whenever graph data exists.
                if (dashBoardData.graphCategories != null)
                {
                    GraphCategorie = dashBoardData.graphCategories;

                    if (dashBoardData.graphCategories.LstMonthly != null && dashBoardData.graphCategories.LstMonthly.Count > 0)
                    {
                        List<LstMonthly> lstMonthly = new List<LstMonthly>();
                        foreach (var item in dashBoardData.graphCategories.LstMonthly)
                        {
                            LstMonthly lstMonthlies = new LstMonthly
                            {
                                MonthScore = UtilityDashboard.SetYAxisAllGrade(item.MonthScore),
                                MonthNo = item.MonthNo
                            };
                            lstMonthly.Add(lstMonthlies);
                        }
                        // A new list of LstMonthly items is built so that the graded scores do not
                        // overwrite the cached server values.
                        SetGraph(lstMonthly, "MonthNo", "MonthScore", LinearLayoutChart);
                    }

                    SetGraphYear();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
            
        }

        /// <summary>
        /// Fills the evaluation and trend status panels from widget entries picked by XAxis. The
        /// qualitative-evaluation value goes to the evaluation panel, the trend value goes to the
        /// trend panel, and any other value is skipped. Both tooltip buttons are hidden first and
        /// shown again only for an entry with non-empty contextual help. If the list has two
        /// entries for one panel, the later one overwrites the earlier. A null or empty list puts
        /// both panels in their no-data state.
        /// </summary>
        private void SetEventBasedActionStatusData(List<EvaluationStatusWidgetModel> evaluationStatusWidgetModel)
        {
            _evaluationTooltipImageButton.Visibility = ViewStates.Gone;
            _trendTooltipImageButton.Visibility = ViewStates.Gone;

            if ( evaluationStatusWidgetModel!= null && evaluationStatusWidgetModel.Count >0)
            {
                foreach (var item in evaluationStatusWidgetModel)
                {
                    // The server timestamp is converted from yyyy-MM-dd'T'HH:mm:ss to MM/dd/yyyy,
                    // passing the invariant culture rather than the device's.
                    var statusDate = DateTimeFormat.ConvertDateTimeFormat(item.StatusDate, "yyyy-MM-dd'T'HH:mm:ss", "MM/dd/yyyy", CultureInfo.InvariantCulture);
                    if (item.XAxis == (int)XAxis.QualitativeEvaluation3to6MonthPeriod)
                    {
                        RelativeLayoutNoEvaluationStatus.Visibility = ViewStates.Gone;

                        textViewEvaluationDescriptionqualifier.Visibility = ViewStates.Visible;
                        textViewEvaluationStatus.Visibility = ViewStates.Visible;
                        textViewEvaluationDate.Visibility = ViewStates.Visible;

                        // Each line gets a coloured label prefix through SetStatus, as in "Status
                        // - " followed by the status text.
                        textViewEvaluationDescriptionqualifier.SetText(SetStatus(GetString(Resource.String.current_status), item.QualDesc), TextView.BufferType.Spannable);
                        textViewEvaluationStatus.SetText(SetStatus("Status", item.Status), TextView.BufferType.Spannable);
                        textViewEvaluationDate.SetText(SetStatus("Date", statusDate), TextView.BufferType.Spannable);

                        _evaluationTooltipImageButton.Visibility = ViewStates.Gone;

                        if (!string.IsNullOrEmpty(item.EmpContextualHelp))
                        {
                            _evaluationTooltipImageButton.Visibility = ViewStates.Visible;
                            _evaluationSuggestion = item.EmpContextualHelp;
                        }
                    }
                    else if (item.XAxis == (int)XAxis.Trend3to6MonthPeriod)
                    {
                        RelativeLayoutNoTrendStatus.Visibility = ViewStates.Gone;

                        textViewTrendDescriptionqualifier.Visibility = ViewStates.Visible;
                        textViewTrendStatus.Visibility = ViewStates.Visible;
                        textViewTrendDate.Visibility = ViewStates.Visible;

                        textViewTrendDescriptionqualifier.SetText(SetStatus(GetString(Resource.String.current_status), item.QualDesc), TextView.BufferType.Spannable);
                        textViewTrendStatus.SetText(SetStatus("Status", item.Status), TextView.BufferType.Spannable);
                        textViewTrendDate.SetText(SetStatus("Date", statusDate), TextView.BufferType.Spannable);

                        // Unlike the evaluation branch, there is no extra hide here; the hide at
                        // the top of the method already covers the case with no help text.
                        if (!string.IsNullOrEmpty(item.EmpContextualHelp))
                        {
                            _trendTooltipImageButton.Visibility = ViewStates.Visible;
                            _trendSuggestion = item.EmpContextualHelp;
                        }
                    }
                }
            }
            else
            {
                HideEventBasedDescription();
            }


        }

        /// <summary>
        /// Builds styled text with the label in the card background colour, followed by " - " and
        /// the description. The colour resource is read as a string and its first three characters
        /// are dropped, so for a value written as #AARRGGBB only the six RGB digits remain for the
        /// font tag. From API level 24 the overload with legacy mode is used; older versions use
        /// the single-argument form.
        /// </summary>
        private ISpanned SetStatus(string status, string description)
        {
            var colorString = Resources.GetString(Resource.Color.CardBgColor);
            string rgbHex = colorString.Substring(3, colorString.Length - 3);

            if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
            {
                return Html.FromHtml("<font color=#" + rgbHex + ">" + status + " - " + "</font>" + description, FromHtmlOptions.ModeLegacy);
            }
            else
            {
                return Html.FromHtml("<font color=#" + rgbHex + ">" + status + " - " + "</font>" + description);
            }
        }

        /// <summary>
        /// Same as SetStatus except that the separator is ": ", as in "Date: " before the value.
        /// </summary>
        private ISpanned SetDate(string status, string description)
        {
            var colorString = Resources.GetString(Resource.Color.CardBgColor);
            string rgbHex = colorString.Substring(3, colorString.Length - 3);

            if (Build.VERSION.SdkInt >= BuildVersionCodes.N)
            {
                return Html.FromHtml("<font color=#" + rgbHex + ">" + status + ": " + "</font>" + description, FromHtmlOptions.ModeLegacy);
            }
            else
            {
                return Html.FromHtml("<font color=#" + rgbHex + ">" + status + ": " + "</font>" + description);
            }
        }

        /// <summary>
        /// Shows both no-data placeholders and hides the qualifier and status lines. The date lines
        /// are not changed here; they stay hidden only if they were never shown.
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
        /// Draws one line series into the given container, replacing anything already there. Items
        /// can come from any enumerable and are bound by property name, so xBinding and yBinding
        /// must match public properties of the item type, such as MonthNo and MonthScore. Zoom and
        /// pan are enabled, and the numeric axis is fixed from 0 to 60 on the opposite side, so
        /// values outside that range fall outside the visible area.
        /// </summary>
        void SetGraph(IEnumerable graphCategories, string xBinding, string yBinding, LinearLayout linearLayout)
        {
            linearLayout.RemoveAllViews();

            SfChart chart = new SfChart(Activity);
            var primaryAxis = new CategoryAxis()
            {
                AutoScrollingDelta = 5,
                AutoScrollingMode = ChartAutoScrollingMode.End,
                LabelStyle = { TextColor = Colors.GetColor(Activity, Resource.Color.BlackColor) }
            };

            chart.PrimaryAxis = primaryAxis;

            primaryAxis.LabelPlacement = LabelPlacement.BetweenTicks;
            chart.PrimaryAxis.EdgeLabelsDrawingMode = EdgeLabelsDrawingMode.Shift;
            chart.PrimaryAxis.LabelStyle.Typeface = AndroidX.Core.Content.Resources.ResourcesCompat.GetFont(Activity, Resource.Font.AvenirNext_DemiBold);

            // The zoom-pan behaviour lets the user reach the categories that lie outside the
            // auto-scrolling window.
            ChartZoomPanBehavior scrollBar = new ChartZoomPanBehavior();
            chart.Behaviors.Add(scrollBar);

            chart.HorizontalScrollBarEnabled = true;

            var secondaryAxis = new NumericalAxis()
            {
                LabelStyle = { TextColor = Colors.GetColor(Activity, Resource.Color.BlackColor) },
                Minimum = 0,
                Maximum = 60
            };
            // Tick and label settings for the value axis; MaximumLabels below caps how many labels
            // it draws.
            secondaryAxis.MajorTickStyle.TickSize = 1;
            secondaryAxis.MajorTickStyle.StrokeWidth = 3f;
            secondaryAxis.MajorTickStyle.StrokeColor = Color.Blue;

            chart.SecondaryAxis = secondaryAxis;
            chart.SecondaryAxis.OpposedPosition = true;
            chart.SecondaryAxis.MaximumLabels = 5;
            chart.SecondaryAxis.Visibility = Visibility.Visible;

            // Each point gets a 12-pixel ellipse marker without a value label, so grades are read
            // from the axis.
            LineSeries lineSeries = new LineSeries()
            {
                ItemsSource = graphCategories,
                XBindingPath = xBinding,
                YBindingPath = yBinding,
                Color = Colors.GetColor(Activity, Resource.Color.NotificationRowsColor)
            };
            lineSeries.DataMarker.ShowLabel = false;
            lineSeries.DataMarker.ShowMarker = true;
            lineSeries.DataMarker.MarkerType = DataMarkerType.Ellipse;
            lineSeries.DataMarker.MarkerWidth = 12;
            lineSeries.DataMarker.MarkerHeight = 12;
            lineSeries.DataMarker.MarkerColor = Colors.GetColor(Activity, Resource.Color.BlackColor);

            chart.Series.Add(lineSeries);
            linearLayout.HorizontalScrollBarEnabled = true;

            linearLayout.AddView(chart);
        }

        /// <summary>
        /// Draws the yearly chart from the cached GraphCategorie, with YearNo on the x axis and the
        /// graded YearScore on the y axis. With no yearly data, the yearly container keeps whatever
        /// it already had.
        /// </summary>
        void SetGraphYear()
        {
            if (GraphCategorie != null && GraphCategorie.LstYearly != null && GraphCategorie.LstYearly.Count > 0)
            {
                List<LstYearly> listLstYearly = new List<LstYearly>();
                foreach (var item in GraphCategorie.LstYearly)
                {
                    LstYearly lstYearly = new LstYearly
                    {
                        YearScore = UtilityDashboard.SetYAxisAllGrade(item.YearScore),
                        YearNo = item.YearNo
                    };
                    listLstYearly.Add(lstYearly);
                }
                SetGraph(listLstYearly, "YearNo", "YearScore", LinearLayoutChartYearly);
            }
        }
        /// <summary>
        /// Steps the window one month forward: one month fewer back from today, and the next
        /// calendar month. Reaching 0 months back means the current month again, so the next arrow
        /// hides; SetCurrentMonth reveals the back arrow. If today is in month 5 and the window is
        /// at month 3 with _monthNumber 2, one click gives month 4 and 1, and another gives month 5
        /// and 0 and hides the arrow.
        /// </summary>
        private async void NextMonthImageView_Click(object sender, EventArgs e)
        {
            _monthNumber--;
            _currentMonth++;
            if (_monthNumber == 0)
            {
                NextMonthImageView.Visibility = ViewStates.Invisible;
            }
            await SetCurrentMonth(PreviousMonthImageView);
        }

        /// <summary>
        /// Steps one month back. Reaching January hides the back arrow because the window never
        /// crosses into the previous year. If today is in month 5, one click gives _monthNumber 1
        /// and _currentMonth 4, so the window becomes month 4 of the same year and the next arrow
        /// appears.
        /// </summary>
        private async void PreviousMonthImageView_Click(object sender, EventArgs e)
        {
            _monthNumber++;
            _currentMonth--;
            if (_currentMonth == 1)
            {
                PreviousMonthImageView.Visibility = ViewStates.Invisible;
            }
            await SetCurrentMonth(NextMonthImageView);
        }

        /// <summary>
        /// Shows the arrow for the opposite direction, recomputes the window, updates the label and
        /// fetches the chart again. The label is computed as today minus _monthNumber months, while
        /// the dates use the year of _dateTime with _currentMonth. The two agree because both
        /// counters move together and the window stays in one year.
        /// </summary>
        private async Task SetCurrentMonth(ImageView imageView)
        {
            if (imageView.Visibility == ViewStates.Invisible)
            {
                imageView.Visibility = ViewStates.Visible;
            }

            SetFirstandLastDay();

            CurrentMonthTextView.Text = _dateTime.AddMonths(-_monthNumber).ToString("MMM-yyyy");

            await ServiceCallGetDateWiseEvaluationScore();
        }

        /// <summary>
        /// The last day is found by going to the first of the next month and stepping back one day,
        /// which covers months of 28 to 31 days and leap years; for month 2 of a leap year it gives
        /// day 29. Both strings use MM/dd/yyyy, the form sent as fromdate and toDate.
        /// </summary>
        private void SetFirstandLastDay()
        {
            _firstDayOfMonth = new DateTime(_dateTime.Year, _currentMonth, 1);
            _lastDayOfMonth = _firstDayOfMonth.AddMonths(1).AddDays(-1);
            _fromDate = _firstDayOfMonth.ToString("MM/dd/yyyy");
            _toDate = _lastDayOfMonth.ToString("MM/dd/yyyy");
        }

        /// <summary>
        /// Loads the managers who can receive a spark request, stores them in the local
        /// ManagerDetail table and opens the selection dialog with this fragment as its listener.
        /// The table is cleared right after the reply arrives and before its status is checked, so
        /// a failed or empty reply leaves it empty. The dialog opens only when at least one manager
        /// comes back.
        /// </summary>
        async Task GetSparkManagerListServiceCall()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(Activity);
                    ManagerListResponseModel response = await App.ApiCallHelper.GetSparkManagerListApiCall(SharedPreference.GetString(Activity, "authorizationKey"), SharedPreference.GetInt(Activity, "employeeId"),
                        (int)Action.SparkAnEmployee);

                    await App.Database.ClearTable("ManagerDetail");

                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        if (response.ManagerDataList != null && response.ManagerDataList.Count > 0)
                        {
                            foreach (var item in response.ManagerDataList)
                            {
                                // Rows are inserted one at a time, and every insert is awaited
                                // before the dialog opens.
                                await App.Database.InsertAsync(item);
                            }
                            // Shown through the child fragment manager under the tag given here.
                            SelectSparkManagerFragmentDialog selectSparkManagerFragmentDialog = new SelectSparkManagerFragmentDialog(this);
                            selectSparkManagerFragmentDialog.Show(ChildFragmentManager, "dialogSparkManager");
                        }
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        // Replays this method after a successful refresh; the replay clears the
                        // table again before inserting.
                        await RefreshToken(_sparkManagerListCall);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode || response.Status == AppConstant.PermissionChangedStatusCode)
                    {
                        new SignOut(Activity)
                             .ShowAlert(response.Message);
                    }
                    else
                    {
                        ToastWrapper.ShowToast(Activity, response.Message);
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(Activity, "Please check your network connection!");
                }
            }
            catch (Exception ex)
            {
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                Console.WriteLine(ex.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }

        /// <summary>
        /// Follows the spark list flow, calling the same API method with the trigger action id and
        /// opening the trigger dialog under its own tag. Both calls share the ManagerDetail table,
        /// so each one replaces the other's rows.
        /// </summary>
        async Task GetTriggerManagerListServiceCall()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(Activity);

                    ManagerListResponseModel response = await App.ApiCallHelper.GetSparkManagerListApiCall(SharedPreference.GetString(Activity, "authorizationKey"), SharedPreference.GetInt(Activity, "employeeId"),
                        (int)Action.TriggerEmployee);

                    await App.Database.ClearTable("ManagerDetail");

                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        if (response.ManagerDataList != null && response.ManagerDataList.Count > 0)
                        {
                            foreach (var item in response.ManagerDataList)
                            {
                                await App.Database.InsertAsync(item);
                            }
                            SelectTriggerManagerFragmentDialog selectSparkManagerFragmentDialog = new SelectTriggerManagerFragmentDialog(this);
                            selectSparkManagerFragmentDialog.Show(ChildFragmentManager, "dialogTriggerManager");
                        }
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        await RefreshToken(_triggerManagerListCall);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode || response.Status == AppConstant.PermissionChangedStatusCode)
                    {
                        new SignOut(Activity)
                              .ShowAlert(response.Message);
                    }
                    else
                    {
                        ToastWrapper.ShowToast(Activity, response.Message);
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(Activity, "Please check your network connection!");
                }
            }
            catch (Exception ex)
            {
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                Console.WriteLine(ex.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }

        /// <summary>
        /// Refreshes the token and, on success, looks up the caller's method by key and runs it
        /// again. The replayed method repeats the full status handling, so another unauthorized
        /// reply starts another refresh. A failed refresh ends the chain with nothing further shown
        /// here. An unknown key would throw KeyNotFoundException, which the calling method's catch
        /// reports as a generic error.
        /// </summary>
        async Task RefreshToken(int serviceCall)
        {
            bool isSuccess = await App.RefreshAuthorityToken.RefreshToken(Activity);
            if (isSuccess)
            {
                ServiceCall serviceCallFunction = _serviceCallList[serviceCall];
                await serviceCallFunction();
            }
        }

        /// <summary>
        /// Loads the whole dashboard in one reply and drives the rest of the screen. It clears the
        /// local comment table, applies permissions and fills the status panels. Then it either
        /// fills the employee card or, when there is no employee model, falls back to a reduced
        /// layout. There is no finally block: the indicator is dismissed in the success branch, the
        /// generic-error branch and the catch, and the refresh branch relies on the replayed call
        /// to dismiss it.
        /// </summary>
        public async Task ServiceCallGetMyDashboardData()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(Activity);
                    ModelMyDashboardResponse response = await App.ApiCallHelper.GetMyDashboardDataApiCall(SharedPreference.GetString(Activity, "authorizationKey"));

                    // Cleared before the status is checked, so the old comments are gone even if
                    // the reply fails.
                    await App.Database.ClearTable("CommentDetail");

                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        if (response.MyDashboardData != null)
                        {
                            // Permissions are applied first because the fallback branch below
                            // reads the canViewRequest value set here.
                            SetPermissions(response.MyDashboardData.DefaultUserPermission);
                    
                            SetEventBasedActionStatusData(response.MyDashboardData.EvaluationStatusWidgetModel);
                            if (response.MyDashboardData.EmployeeDashboardModel != null)
                            {
                                await SetDashBoardData(response.MyDashboardData.EmployeeDashboardModel);
                                // _empId is assigned only after SetDashBoardData returns.
                                _empId = response.MyDashboardData.EmpId;

                                if (response.MyDashboardData.EmployeeSparkModels != null && response.MyDashboardData.EmployeeSparkModels.Count > 0)
                                {
                                    List<SparkData> sparkDatas = response.MyDashboardData.EmployeeSparkModels.Select(s =>
                                    {
                                        s.IsSparkSent = 1;
                                        return s;
                                    }).ToList();

                                    // Spark rows are stored through a separate insert method from
                                    // the one used for remarks.
                                    await InsertSparkData(response.MyDashboardData.EmployeeSparkModels);
                                }

                                // The per-month chart is fetched only when the detail permission
                                // is granted. It shows and dismisses its own progress indicator,
                                // and the Progress.Dismiss below runs afterwards.
                                if (response.MyDashboardData.DefaultUserPermission.CanViewDetail)
                                {
                                    await ServiceCallGetDateWiseEvaluationScore();
                                }
                            }
                            else
                            {
                                // Without an employee model and without sparks, users who cannot
                                // request anything see a "No data found." message, and the
                                // contextual section is removed and flagged as hidden.
                                if(response.MyDashboardData.EmployeeSparkModels == null || response.MyDashboardData.EmployeeSparkModels.Count == 0)
                                {
                                    if (!canViewRequest)
                                    {
                                        TextViewNoData.Visibility = ViewStates.Visible;
                                        TextViewNoData.Text = "No data found.";
                                    }
                                    isContextualHide = true;
                                    ShowHideReports(LinearLayoutContextual, false);
                                }
                                else
                                {
                                    // With sparks but no employee model, the sparks are still
                                    // stored; the score block, the manager-action title if bound,
                                    // and the remark are hidden.
                                    await InsertSparkData(response.MyDashboardData.EmployeeSparkModels);
                                    LinearLayoutScore.Visibility = ViewStates.Gone;
                                    if (textViewManagerActionTitle != null)
                                    {
                                        textViewManagerActionTitle.Visibility = ViewStates.Gone;
                                    }
                                    TextViewRemark.Visibility = ViewStates.Gone;
                                }
                                // The score, summary and detail sections are removed whenever the
                                // employee model is missing, whatever the permissions say.
                                isSummaryHide = true;
                                isDetailHide = true;
                                ShowHideReports(LinearLayoutScoreReporting, false);
                                ShowHideReports(LinearLayoutSummery, false);
                                ShowHideReports(LinearLayoutDetail, false);

                                // The request section opens expanded only when all three hide
                                // flags are true. isContextualHide is only ever set true on the
                                // path without sparks, so on a load with sparks the section keeps
                                // its collapsed state.
                                if (isSummaryHide && isContextualHide && isDetailHide)
                                {
                                    RequestLinearLayout.Visibility = ViewStates.Visible;
                                    ImageViewforRequest.SetImageResource(Resource.Mipmap.minus_icon);
                                }
                            }
                        }
                        // Runs after every success reply, whichever branch filled the screen.
                        Progress.Dismiss();
                        
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        await RefreshToken(_getMyDashboardDataCall);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode || response.Status == AppConstant.PermissionChangedStatusCode)
                    {
                        new SignOut(Activity)
                              .ShowAlert(response.Message);
                    }
                    else
                    {
                        // Any other status hides the whole main layout and shows the server's
                        // message.
                        linearLayoutMain.Visibility = ViewStates.Gone;
                        
                        ToastWrapper.ShowToast(Activity, response.Message);
                        Progress.Dismiss();
                    }
                }
                else
                {
                    // No indicator was shown while offline, so nothing needs dismissing here.
                    ToastWrapper.ShowToast(Activity, "Please check your network connection!");
                }
            }
            catch (Exception ex)
            {
                Progress.Dismiss();
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Inserts spark rows one at a time through the database's dedicated spark insert, awaiting
        /// each one. An exception stops the loop and reaches the caller's catch.
        /// </summary>
        private async Task InsertSparkData(List<SparkData> sparkDatas)
        {
            foreach (var item in sparkDatas)
            {
                await App.Database.InsertSparkData(item);
            }
        }

        /// <summary>
        /// Sends the request stored in _sendActionRequestModel and shows the server's message on
        /// success or on any status not handled otherwise. It takes no arguments so that it can be
        /// replayed from _serviceCallList. The field must be set first, which both dialog callbacks
        /// do before calling it.
        /// </summary>
        async Task SendActionRequestServiceCall()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(Activity);
                    var result = await App.ApiCallHelper.SendActionRequestApiCall(SharedPreference.GetString(Activity, "authorizationKey"), _sendActionRequestModel);
                    var status = result.Status;
                    if (status == AppConstant.SuccessStatusCode)
                    {                      
                        ToastWrapper.ShowToast(Activity, result.Message);
                    }
                    else if (status == AppConstant.UnAuthorizedStatusCode)
                    {
                        // The replay reads _sendActionRequestModel again, so it resends the last
                        // request built by a dialog callback.
                        await RefreshToken(_sendActionRequestCall);
                    }
                    else if (status == AppConstant.UnAuthorizedAccessStatusCode || status == AppConstant.PermissionChangedStatusCode)
                    {
                        new SignOut(Activity)
                             .ShowAlert(result.Message);
                    }
                    else
                    {
                        ToastWrapper.ShowToast(Activity, result.Message);
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(Activity, "Please check your network connection!");
                }
            }
            catch (Exception ex)
            {
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                Console.WriteLine(ex.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }

    }
}
