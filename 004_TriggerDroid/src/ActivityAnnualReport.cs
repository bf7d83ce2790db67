/*
 * Drives the annual report screen. On start it reads the employee and viewing flags from the
 * intent and loads the report years into the spinner. Get Report turns the chosen range into dates
 * and loads the report data, which fills the lists and the HTML preview. Checkbox taps and comment
 * edits change the selection or text and rebuild the preview from SelectedReportData. Send and
 * Export post the same request and differ only in _sendMail. A 401 from any of the three service
 * calls refreshes the token and re-runs that call through RefreshToken.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.Button;

namespace Trigger.Droid
{
    /// <summary>
    /// Annual report of one employee: pick the year or range, load the report data, choose the
    /// comments and sparks it holds, preview it as HTML and send or save it. The score section
    /// shows only with IsViewSummary and the comments only with IsViewContextual.
    /// </summary>
    [Activity(Label = nameof(ActivityAnnualReport), MainLauncher = (false), Theme = "@style/MyTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class ActivityAnnualReport : BaseActivity, AdapterAnnualReportSpark.IAdapterCheckBoxClickListener, AnnualReportCommentsAdapter.IAdapterCheckBoxClickListener
    {
        /// <summary>
        /// Lets RefreshToken re-run whichever of the service methods got the unauthorized status.
        /// </summary>
        public delegate Task ServiceCall();

        private Spinner _yearsSpinner;
        private LinearLayout _reportDataLinearLayout;
        private TextView _noReportTextView;
        private TextView _scoreRankTextView;
        private TextView _scoreSummaryTextView;
        private TextView _scoreRemarkTextView;
        private RecyclerView _commentsRecyclerView;
        private RecyclerView _sparkRecyclerView;
        private EditText _leaveCommentEditText;
        private WebView _previewWebView;

        /// <summary>
        /// Read from the intent extras. Bundle getters give 0, false or null for a missing key, so
        /// without a flag its section stays hidden.
        /// </summary>
        private int _empId;
        private bool _isViewContextual;
        private bool _isViewSummary;
        private string _joiningDate;
        /// <summary>
        /// The spinner text at the last Get Report tap. It is sent as both YearId and
        /// ReportDuration.
        /// </summary>
        private string _selectedRange;
        private AnnualReportDateRange _dateRange;
        /// <summary>
        /// Null until a report loads, and set back to null when a load returns no report. The
        /// comment-box handler tests this before previewing.
        /// </summary>
        private AnnualReportData _annualReportData;
        private AnnualReportCommentsAdapter _commentsAdapter;
        private AdapterAnnualReportSpark _sparkAdapter;
        /// <summary>
        /// Set by the Send or Export button just before ServiceCallSendAnnualReport reads it into
        /// the request.
        /// </summary>
        private bool _sendMail;

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.activity_annual_report);
            // Keeps the keyboard hidden when the screen opens, even though the comment box can
            // take focus.
            Window.SetSoftInputMode(SoftInput.StateAlwaysHidden);

            // The flags must be read before UIReference, because UIReference sets section
            // visibility from them.
            _empId = Intent.Extras.GetInt("empId");
            _isViewContextual = Intent.Extras.GetBoolean("IsViewContextual");
            _isViewSummary = Intent.Extras.GetBoolean("IsViewSummary");
            _joiningDate = Intent.Extras.GetString("JoiningDate");

            SetSupportActionBar(FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.mToolbar));
            UIReference();
            // The first and last names joined by one space. A missing extra concatenates as empty.
            FindViewById<TextView>(Resource.Id.textViewEmpName).Text = Intent.Extras.GetString("employeeFirstName") + " " + Intent.Extras.GetString("employeeLastName");
            // Runs after UIReference, because the handlers use the spinner and comment box fields
            // it sets.
            UIClickEvents();

            // Await inside an async void OnCreate, so the years load after OnCreate has returned
            // to Android.
            await ServiceCallGetReportYear();
        }

        private void UIReference()
        {
            _yearsSpinner = FindViewById<Spinner>(Resource.Id.spinnerYears);
            _reportDataLinearLayout = FindViewById<LinearLayout>(Resource.Id.linearLayoutReportData);
            _noReportTextView = FindViewById<TextView>(Resource.Id.textViewNoReport);
            _scoreRankTextView = FindViewById<TextView>(Resource.Id.textViewScoreAnnual);
            _scoreSummaryTextView = FindViewById<TextView>(Resource.Id.textViewAnnualScore);
            _scoreRemarkTextView = FindViewById<TextView>(Resource.Id.textViewAnnualScoreRemark);
            _commentsRecyclerView = FindViewById<RecyclerView>(Resource.Id.recyclerViewComments);
            // Each list needs a layout manager before a set adapter can lay out rows.
            _commentsRecyclerView.SetLayoutManager(new LinearLayoutManager(this));
            _sparkRecyclerView = FindViewById<RecyclerView>(Resource.Id.recyclerViewSpark);
            _sparkRecyclerView.SetLayoutManager(new LinearLayoutManager(this));
            _leaveCommentEditText = FindViewById<EditText>(Resource.Id.editTextLeaveComment);
            _previewWebView = FindViewById<WebView>(Resource.Id.annualPreviewWebview);
            _previewWebView.SetWebViewClient(new CustomWebViewClient());
            // The score section and comment section are shown or hidden once here.
            // SelectedReportData also leaves their data out of the sent report.
            FindViewById<LinearLayout>(Resource.Id.linearLayoutYearlyScore).Visibility = _isViewSummary ? ViewStates.Visible : ViewStates.Gone;
            FindViewById<LinearLayout>(Resource.Id.contextualLinearLayout).Visibility = _isViewContextual ? ViewStates.Visible : ViewStates.Gone;
        }

        private void UIClickEvents()
        {
            FindViewById<ImageView>(Resource.Id.mImageViewToolbarLeftSide).Click += (s, e) => OnBackPressed();

            FindViewById<MaterialButton>(Resource.Id.buttonGetReport).Click += async (s, e) =>
            {
                // "Last 12 Months", "All History" (from the joining date) or a year; a range
                // that cannot be worked out comes back with null dates.
                _selectedRange = _yearsSpinner.SelectedItem?.ToString();
                // The spinner text and joining date decide the range. The dates stay in _dateRange
                // for the report call.
                _dateRange = AnnualReportUtility.GetDateRange(_selectedRange, _joiningDate);
                if (_dateRange.FromDate == null)
                {
                    ToastWrapper.ShowToast(this, "Please select a valid report duration.");
                    return;
                }
                await ServiceCallGetAnnualReportData();
            };

            // Rebuilds the preview on every text change, so the typed comment shows in the HTML as
            // it is written.
            _leaveCommentEditText.AfterTextChanged += (s, e) =>
            {
                if (_annualReportData != null)
                {
                    ShowPreview();
                }
            };

            FindViewById<MaterialButton>(Resource.Id.sendEmailButton).Click += async (s, e) =>
            {
                _sendMail = true;
                await ServiceCallSendAnnualReport();
            };

            FindViewById<MaterialButton>(Resource.Id.exportButton).Click += async (s, e) =>
            {
                _sendMail = false;
                await ServiceCallSendAnnualReport();
            };
        }

        public void OnSparkCheckBoxClick(int position, bool isChecked)
        {
            // Position indexes the same SparkDetails list the adapter was built on in
            // SetReportData, so it marks the tapped spark.
            _annualReportData.SparkDetails[position].IsSelected = isChecked;
            _sparkAdapter.NotifyItemChanged(position);
            ShowPreview();
        }

        public void OnCommentCheckBoxClick(int position, bool isChecked)
        {
            // As with sparks, this list is the one passed to the comments adapter.
            _annualReportData.CommentDetails[position].IsSelected = isChecked;
            _commentsAdapter.NotifyItemChanged(position);
            ShowPreview();
        }

        /// <summary>
        /// The report as it will be sent: the chosen comments and sparks only, and the score
        /// and evaluations only where the viewer may see them.
        /// </summary>
        private AnnualReportData SelectedReportData()
        {
            // Builds a new object each time, so _annualReportData keeps every row and its flags
            // and unchecked items can be rechecked. For example, five sparks with two checked give
            // two SparkDetails. Sparks are filtered only by selection, not by either flag, and
            // comments are empty without IsViewContextual whatever is checked.
            return new AnnualReportData
            {
                EmployeeID = _annualReportData.EmployeeID,
                EmployeeFirstName = _annualReportData.EmployeeFirstName,
                EmployeeLastName = _annualReportData.EmployeeLastName,
                EmployeePosition = _annualReportData.EmployeePosition,
                ManagerFirstName = _annualReportData.ManagerFirstName,
                ManagerLastName = _annualReportData.ManagerLastName,
                Department = _annualReportData.Department,
                YearlyScoreRank = _isViewSummary ? _annualReportData.YearlyScoreRank : null,
                ScoreSummary = _isViewSummary ? _annualReportData.ScoreSummary : null,
                EmployeeRemarks = _isViewSummary ? _annualReportData.EmployeeRemarks : null,
                EvaluationDetails = _isViewSummary ? _annualReportData.EvaluationDetails : new List<EvaluationDetail>(),
                CommentDetails = _isViewContextual ? _annualReportData.CommentDetails.Where(c => c.IsSelected).ToList() : new List<CommentDetail>(),
                SparkDetails = _annualReportData.SparkDetails.Where(c => c.IsSelected).ToList(),
                LeaveComment = _leaveCommentEditText.Text,
                SelectedYear = _selectedRange
            };
        }

        /// <summary>
        /// GenerateHtmlFile writes the report to annualReportPreview.html in the app's files,
        /// which the preview then loads.
        /// </summary>
        private void ShowPreview()
        {
            // Reads the DarkMode preference on each call, so the file is rewritten with the
            // current theme choice before loading.
            GenerateHtmlFile.GenerateAnnualReportPdf(SelectedReportData(), this, SharedPreference.GetBoolean(this, "DarkMode"));
            _previewWebView.LoadUrl("file://" + Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "annualReportPreview.html"));
        }

        private void SetReportData()
        {
            // Replaces missing lists with empty ones, so the adapters and the Where filters in
            // SelectedReportData never get null.
            _annualReportData.EvaluationDetails = _annualReportData.EvaluationDetails ?? new List<EvaluationDetail>();
            _annualReportData.CommentDetails = _annualReportData.CommentDetails ?? new List<CommentDetail>();
            _annualReportData.SparkDetails = _annualReportData.SparkDetails ?? new List<SparkDetail>();
            _noReportTextView.Visibility = ViewStates.Gone;
            _reportDataLinearLayout.Visibility = ViewStates.Visible;
            _scoreRankTextView.Text = _annualReportData.YearlyScoreRank;
            _scoreSummaryTextView.Text = _annualReportData.ScoreSummary;
            _scoreRemarkTextView.Text = _annualReportData.EmployeeRemarks;
            // New adapters for each loaded report, with this activity as the checkbox listener.
            // Positions therefore match the new lists.
            _commentsAdapter = new AnnualReportCommentsAdapter(_annualReportData.CommentDetails, this);
            _commentsRecyclerView.SetAdapter(_commentsAdapter);
            _sparkAdapter = new AdapterAnnualReportSpark(_annualReportData.SparkDetails, this);
            _sparkRecyclerView.SetAdapter(_sparkAdapter);
            // Builds the first preview from the newly loaded data, using the default selection
            // flags.
            ShowPreview();
        }

        private async Task ServiceCallGetReportYear()
        {
            try
            {
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);
                    // Sent with the stored key, the employee shown and the signed-in user's id.
                    var response = await App.ApiCallHelper.GetAnnualReportYear(SharedPreference.GetString(this, "authorizationKey"), _empId, SharedPreference.GetInt(this, "userId"));
                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        // Two fixed choices come first, then one entry per review year from the
                        // server. Two years give a spinner of four items.
                        var ranges = new List<string> { AppConstant.LastTwelveMonths, AppConstant.AllHistory };
                        // A success response must carry YearDataList. A null list throws here, and
                        // the catch handles it.
                        ranges.AddRange(response.YearDataList.Select(y => y.ReviewYear));
                        _yearsSpinner.Adapter = new ArrayAdapter<string>(this, Android.Resource.Layout.SimpleSpinnerDropDownItem, ranges);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        // Re-runs this method after a successful refresh. This run's finally still
                        // dismisses the progress view.
                        await RefreshToken(ServiceCallGetReportYear);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode || response.Status == AppConstant.PermissionChangedStatusCode)
                    {
                        // Both the access-denied and permission-changed statuses lead to the
                        // sign-out alert with the server's message.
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
            catch (Exception e)
            {
                ToastWrapper.ShowToast(this, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                System.Console.WriteLine(e.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }

        private async Task ServiceCallGetAnnualReportData()
        {
            try
            {
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);
                    // Dates come from the range worked out at the Get Report tap, not from the
                    // spinner's current item.
                    var response = await App.ApiCallHelper.GetAnnualReportDataApiCall(SharedPreference.GetString(this, "authorizationKey"), _dateRange.FromDate, _dateRange.ToDate, _empId, SharedPreference.GetInt(this, "userId"));
                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        _annualReportData = response.AnnualReportData;
                        // Keeps the chosen spinner text on the data, so preview and report carry
                        // the range as picked.
                        _annualReportData.SelectedYear = _selectedRange;
                        SetReportData();
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        await RefreshToken(ServiceCallGetAnnualReportData);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode || response.Status == AppConstant.PermissionChangedStatusCode)
                    {
                        new SignOut(this).ShowAlert(response.Message);
                    }
                    else
                    {
                        // Clearing the data stops the comment box from rebuilding a preview for a
                        // report that is no longer shown.
                        _annualReportData = null;
                        _reportDataLinearLayout.Visibility = ViewStates.Gone;
                        _noReportTextView.Visibility = ViewStates.Visible;
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(this, "Please check your network connection!");
                }
            }
            catch (Exception e)
            {
                ToastWrapper.ShowToast(this, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                System.Console.WriteLine(e.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }

        /// <summary>
        /// Sends the report (e-mailed to the employee when _sendMail) to be stored in the reports
        /// history; the screen closes on success.
        /// </summary>
        private async Task ServiceCallSendAnnualReport()
        {
            try
            {
                if (Plugin.Connectivity.CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);
                    // Needs a loaded report. With none, SelectedReportData throws here and the
                    // catch shows the retry toast. This call also rewrites the preview file from
                    // the same selection that is sent.
                    ShowPreview();
                    // Scores, remarks and evaluations are already null or empty here when
                    // IsViewSummary is off.
                    var report = SelectedReportData();
                    var request = new SendAnnualReportRequest
                    {
                        YearId = _selectedRange,
                        EmpId = _empId,
                        EmployeeFirstName = report.EmployeeFirstName,
                        EmployeeLastName = report.EmployeeLastName,
                        UserId = SharedPreference.GetInt(this, "userId"),
                        ManagerFirstName = report.ManagerFirstName,
                        ManagerLastName = report.ManagerLastName,
                        Department = report.Department,
                        Remark = report.LeaveComment,
                        EmployeePosition = report.EmployeePosition,
                        ScoreSummary = report.ScoreSummary,
                        EmployeeRemarks = report.EmployeeRemarks,
                        SendMail = _sendMail,
                        EvaluationDate = DateTime.Now.ToString("yyyy-MM-dd"),
                        CompanyLogo = SharedPreference.GetString(this, "companylogopath"),
                        EvaluationDetails = report.EvaluationDetails,
                        CommentDetails = report.CommentDetails,
                        SparkDetails = report.SparkDetails,
                        ReportDuration = _selectedRange
                    };
                    var response = await App.ApiCallHelper.SendAnnualReportApiCall(SharedPreference.GetString(this, "authorizationKey"), request);
                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        ToastWrapper.ShowToast(this, response.Message);
                        // Closes the screen only on success. Other statuses leave the selection in
                        // place for another try.
                        Finish();
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        await RefreshToken(ServiceCallSendAnnualReport);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode || response.Status == AppConstant.PermissionChangedStatusCode)
                    {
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
            catch (Exception e)
            {
                ToastWrapper.ShowToast(this, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                System.Console.WriteLine(e.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }

        /// <summary>
        /// When the refresh reports false, the call is not repeated, and what follows is left to
        /// the refresh code.
        /// </summary>
        private async Task RefreshToken(ServiceCall serviceCall)
        {
            if (await App.RefreshAuthorityToken.RefreshToken(this))
            {
                await serviceCall();
            }
        }
    }
}
