/*
 * Runs a manager's evaluation of one team member. The employee list and then the question
 * catalogue are loaded into a spinner and an ordered item list, from the server or from the local
 * database when offline. A child QuesAnsFragment shows one item at a time, and NextQuestion and
 * PreviousQuestion move a countdown through that list. A review screen lists the answers under
 * three collapsible categories. Submitting or drafting copies the stored answers into a request
 * that is saved locally before it is posted, and success leads on to an email dialog, a survey,
 * the score screen or the dashboard.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using AndroidX.Core.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Firebase.Analytics;
using Newtonsoft.Json;
using Plugin.Connectivity;
using AndroidX.AppCompat.App;

namespace Trigger.Droid
{
    /// <summary>
    /// Hosts the question-and-answer child fragment and the review lists. It is passed to
    /// EmailContentFragmentDialog as its cancel listener, so skipping the email still leads on
    /// through OnCancelEmail.
    /// </summary>
    public class FragmentAssessment : Fragment, EmailContentFragmentDialog.ICancelEmailListener
    {
        private View _view;
        private Spinner _employeesSpinner;
        /// <summary>
        /// Teammates behind the spinner. Spinner position p maps to EmployeeDataList[p - 1],
        /// because position 0 is the "Select Team Member" placeholder.
        /// </summary>
        public List<EvaluationEmployeeData> EmployeeDataList { get; set; }
        private ViewSwitcher _viewSwitcher;
        private LinearLayout _quesAnsLinearLayout;
        private LinearLayout _allQuesAnsLinearLayout;
        private LinearLayout _progressLinearLayout;
        private TextView _backAssessmentTextView;
        private RelativeLayout _performanceRelativeLayout;
        private RecyclerView _performanceRecyclerView;
        private ImageView _performanceImageView;
        private RelativeLayout _attitudeRelativeLayout;
        private RecyclerView _attitudeRecyclerView;
        private ImageView _attitudeImageView;
        private RelativeLayout _maintenanceRelativeLayout;
        private RecyclerView _maintenanceRecyclerView;
        private ImageView _maintenanceImageView;
        private LinearLayout _spinnerLinearLayout;
        /// <summary>
        /// Number of items in _questionneriesList, counting the category row that closes each
        /// category as well as the real questions.
        /// </summary>
        private int _totalQuestionCount;
        /// <summary>
        /// Items still ahead of the current one. The current index is always _totalQuestionCount -
        /// _count, so it starts equal to the total (index 0) and reaches 0 after the last item.
        /// </summary>
        private int _count;
        /// <summary>
        /// Last spinner position picked, where 0 is the placeholder; exposed through
        /// GetSpinnerPosition.
        /// </summary>
        private int _spinnerPosition;
        private TextView _titleTextView;
        private TextView _questionNoTextView;
        private TextView _totalQuestionTextView;
        private ProgressBar _progressBar;
        private NestedScrollView _scrollView;
        /// <summary>
        /// All question and category items in display order. The loaders only append to it, and
        /// UpdateView, NextQuestion and the child fragment's start arguments index into it.
        /// </summary>
        private readonly List<Questionnery> _questionneriesList = new List<Questionnery>();
        private QuesAnsFragment _quesAnsFragment;
        PerformanceAdapter _performanceAdapter;
        AttitudeAdapter _attitudeAdapter;
        MaintenanceAdapter _maintenanceAdapter;
        private FrameLayout _submitFrameLayout;

        // Employee info
        private int _empId;
        private string _employeeFirstName;
        private string _employeeLastName;
        private int _empRelation;
        private int _departmentId;
        private int _teamType;
        private bool _sendTrigger;
        private bool _sendSpark;
        /// <summary>
        /// Id of the item whose remark the child fragment is editing; OnActivityResult attaches a
        /// picked file to this Id.
        /// </summary>
        private int _remarkQuestionId;
        /// <summary>
        /// Teammate to preselect in the spinner, or 0 for none.
        /// </summary>
        private readonly int _triggerEmpId;
        /// <summary>
        /// For a deep-linked request, this must equal the signed-in employee's Id or the screen
        /// stays hidden.
        /// </summary>
        private readonly int _managerId;
        /// <summary>
        /// Sent unchanged as RequestId in every assessment request built here.
        /// </summary>
        private readonly int _requestId;
        private readonly bool _isFromDeepLinkikg;
        /// <summary>
        /// Filled from the first score card entry after a successful submit and read by SendEmail.
        /// </summary>
        private string _employeeEmail;
        private string _emailContenet;
        private int _protectionLevel;

        // Survey info
        private bool _isSurveyActive;
        private bool _isSurveyMandatory;
        /// <summary>
        /// Chooses what the parameterless RefreshToken reruns: the assessment post while true, and
        /// the email send once a successful assessment sets it to false.
        /// </summary>
        private bool isAssessmentCall = true;
        /// <summary>
        /// Codes passed to RefreshToken(int) to name the call that should run again once a new
        /// token is obtained.
        /// </summary>
        private const int _employeeCall = 0;
        private const int _questionCall = 1;
        private const int _getSurvey = 2;
        private const int _submitSurvey = 3;
        private const int _saveDraft = 4;
        /// <summary>
        /// Survey Id from ServiceCallGetSurvey, copied into the request built by SubmitSurvey.
        /// </summary>
        private int _surveyId;
        private SurveyFormRequest _surveyFormRequest;
        /// <summary>
        /// Built by GetAssessmentDetail and shared by ServiceCallAssessment, SaveDraft and
        /// SaveDraftServiceCall, which all expect it to exist already.
        /// </summary>
        private ModelAssessmentRequest _modelAssessmentRequest;
        private SendActionWiseEmailRequest _sendEmailActionWiseRequest;
        private SwitchCompat _sendEmailSwitch;

        /// <summary>
        /// Visible only when EvaluateInDraftPermission allows drafting for the chosen teammate.
        /// </summary>
        private FrameLayout _draftFrameLayout;
        private string _joiningDate;
        /// <summary>
        /// Server-side assessment Id taken from the score card and used by SendEmail and
        /// SaveDraftServiceCall. It is separate from the local key made in GetAssessmentDetail.
        /// </summary>
        int _assessmentId;

        /// <summary>
        /// Posts the current request to the draft endpoint under the server Id in _assessmentId.
        /// Success returns to the dashboard. An expired token is refreshed and this method runs
        /// again through the _saveDraft code, and unauthorized access or changed permissions sign
        /// the user out. Any other status, and any exception, only shows a toast.
        /// </summary>
        private async void SaveDraftServiceCall()
        {
            try
            {
                // Offline, only a toast is shown and nothing is stored, unlike the submit path,
                // which leaves the request queued locally.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Shown only once online; the finally block dismisses it on every outcome.
                    Progress.Show(Activity);
                    ModelAssessmentResponse modelAssessmentResponse =
                        await App.ApiCallHelper.DraftEvalutionAssessmentApiCall(SharedPreference.GetString(Activity, "authorizationKey"), _modelAssessmentRequest, _assessmentId);
                    if (modelAssessmentResponse.Status == AppConstant.SuccessStatusCode)
                    {
                        ToastWrapper.ShowToast(Activity, modelAssessmentResponse.Message);
                        MainActivity parentActivity = (MainActivity)Activity;
                        parentActivity.RedirectToDashboard();
                    }
                    else if (modelAssessmentResponse.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        // If the refresh fails, RefreshToken does nothing further and the draft is
                        // not sent.
                        await RefreshToken(_saveDraft);
                    }else if (modelAssessmentResponse.Status == AppConstant.UnAuthorizedAccessStatusCode || modelAssessmentResponse.Status == AppConstant.PermissionChangedStatusCode)
                    {
                        SignOut signOut = new SignOut(Activity);
                        signOut.ShowAlert(modelAssessmentResponse.Message);
                    }
                    else
                    {
                        ToastWrapper.ShowToast(Activity, modelAssessmentResponse.Message);
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(Activity, "Please check your network connection!");
                }
            }
            catch (Exception ex)
            {
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@company.example");
                Console.WriteLine(ex.Message);
            }
            finally
            {
                // Runs on every path, including the offline one where the progress dialog was
                // never shown.
                Progress.Dismiss();
            }
        }

        /// <summary>
        /// A triggerEmpId of 0 means no preselection. managerId and isFromDeepLinkikg are only used
        /// to gate the deep-link path in OnCreateView.
        /// </summary>
        public FragmentAssessment(int triggerEmpId, int managerId, int requestId, bool isFromDeepLinkikg)
        {
            _triggerEmpId = triggerEmpId;
            _managerId = managerId;
            _requestId = requestId;
            _isFromDeepLinkikg = isFromDeepLinkikg;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The fragment manager attaches the returned view itself, so it is inflated without
            // attaching to container.
            _view = inflater.Inflate(Resource.Layout.fragment_assessment, container, false);

            // UIReference fills the view fields that UIClickEvents attaches handlers to, so it
            // must run first.
            UIReference();
            UIClickEvents();

            // A deep-linked request loads data only when its manager is the signed-in employee.
            // Otherwise the whole view is hidden and no call is made.
            if (_isFromDeepLinkikg)
            {
                if (_managerId == SharedPreference.GetInt(Activity, "employeeId"))
                {
                    ServiceCallGetEmployeeList();
                }
                else
                {
                    _view.Visibility = ViewStates.Gone;
                    ToastWrapper.ShowToast(Activity, "You are not authorized to access request for this team member.");
                }
            }
            else
            {
                ServiceCallGetEmployeeList();
            }

            return _view;
        }

        /// <summary>
        /// Fills the spinner from a non-empty employee list; callers must check the count, because
        /// index 0 is read. Names go after a placeholder entry, which shifts every employee one
        /// position down.
        /// </summary>
        private void SetSpinnerData(List<EvaluationEmployeeData> employeeDataList)
        {
            EmployeeDataList = employeeDataList;
            // Until a teammate is picked, _empId falls back to the first employee.
            _empId = EmployeeDataList[0].EmpId;
            List<string> employeesNameList = new List<string>();
            foreach (EvaluationEmployeeData employeeData in EmployeeDataList)
            {
                employeesNameList.Add(employeeData.FirstName + " " + employeeData.LastName);
            }

            // Selecting the placeholder at position 0 only recolours the row in the selection
            // handler.
            employeesNameList.Insert(0, "Select Team Member");
            CustomSpinnerAdapter adapter = new CustomSpinnerAdapter(Activity,
                Resource.Layout.spinnerRowAssessment, employeesNameList);
            adapter.SetDropDownViewResource(Resource.Layout.row_spinner_drop_down);
            _employeesSpinner.Adapter = adapter;
            // Setting the selection fires MSpinnerEmployees_ItemSelected, which applies the draft
            // and same-day checks. FindIndex gives -1 for an unknown Id, and adding 1 lands on the
            // placeholder; an employee at list index 2 lands on position 3.
            if (_triggerEmpId != 0)
            {
                _employeesSpinner.SetSelection(EmployeeDataList.FindIndex(x => x.EmpId == _triggerEmpId) + 1);
            }
        }

        /// <summary>
        /// Copies the chosen teammate's fields into the fields later used for the request and the
        /// score card. A teammate whose evaluation is in draft, or who was already evaluated today,
        /// is refused and the spinner goes back to the placeholder.
        /// </summary>
        private async void MSpinnerEmployees_ItemSelected(object sender, AdapterView.ItemSelectedEventArgs e)
        {
            
            _spinnerPosition = e.Position;
            ((TextView)((ViewGroup)e.Parent).GetChildAt(0)).SetTextColor(Colors.GetColor(Activity, Resource.Color.pinkWhite));
            if (e.Position != 0)
            {
                if (EmployeeDataList != null && EmployeeDataList.Count > 0)
                {
                    // The index is e.Position - 1 because of the placeholder at 0.
                    _empId = EmployeeDataList[e.Position - 1].EmpId;
                    _employeeFirstName = EmployeeDataList[e.Position - 1].FirstName;
                    _employeeLastName = EmployeeDataList[e.Position - 1].LastName;
                    _empRelation = EmployeeDataList[e.Position - 1].EmpRelation;
                    _departmentId = EmployeeDataList[e.Position - 1].DepartmentId;
                    _teamType = EmployeeDataList[e.Position - 1].TeamType;
                    _sendTrigger = EmployeeDataList[e.Position - 1].SendTrigger;
                    _sendSpark = EmployeeDataList[e.Position - 1].SendSpark;
                    _protectionLevel = EmployeeDataList[e.Position - 1].ProtectionLevel;
                    _joiningDate = EmployeeDataList[e.Position - 1].JoiningDate;
                    // A saved draft must be finished before a new evaluation. SetSelection(0)
                    // re-enters this handler with position 0, which does nothing more.
                    if (EmployeeDataList[e.Position - 1].IsTriggerSent == (int)IsEmailSentForSparkEvaluation.SaveDraft)
                    {
                        _employeesSpinner.SetSelection(0);
                        ToastWrapper.ShowToast(Activity, "Whoops! It looks like evaluation is still in draft for this teammate, Please complete it first.");
                        return;
                    }
                    else if (EmployeeDataList[e.Position - 1].ManagerLastAssessedDate == DateTime.Now.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture))
                    {
                        _employeesSpinner.SetSelection(0);
                        ToastWrapper.ShowToast(Activity, "Whoops! It looks like you have already evaluated this teammate today, come back tomorrow.");
                        return;
                    }
                    else
                    {
                        // Reached only for an allowed teammate. It clears the child fragment's
                        // answers so nothing carries over from the previous teammate, and does
                        // nothing before the child exists.
                        RefreshData();
                    }

                    // Offline, a request still queued in the local database for this teammate
                    // counts as today's evaluation; ServiceCallAssessment deletes that row once
                    // the server accepts it.
                    if (!CrossConnectivity.Current.IsConnected)
                    {
                        List<ModelAssessmentRequest> assessmentList = await App.Database.GetAllRecord<ModelAssessmentRequest>();
                        if (assessmentList.Count > 0)
                        {
                            if (assessmentList.Any(s => s.EmpId == _empId))
                            {
                                _employeesSpinner.SetSelection(0);
                                ToastWrapper.ShowToast(Activity, "Whoops! It looks like you have already evaluated this teammate today, come back tomorrow.");
                                return;
                            }
                        }
                    }

                    // Not awaited, so the draft button appears only after the permission lookup
                    // completes.
                    EvaluateInDraftPermission();
                }
            }
        }

        /// <summary>
        /// Forwards only when one of the question loaders has created the child fragment.
        /// </summary>
        private void RefreshData()
        {
            if (_quesAnsFragment != null)
            {
                _quesAnsFragment.RefreshData();
            }
        }

        /// <summary>
        /// Admins may draft only for direct reports. Other users are checked against the
        /// action-permission rules using department, team type and protection level. The flag is
        /// worked out anew for each teammate.
        /// </summary>
        private async Task EvaluateInDraftPermission()
        {
            // Hidden and false first, so a previous teammate's permission never stays in force
            // while this one is checked.
            _draftFrameLayout.Visibility = ViewStates.Gone;
            _addEvaluateInDraft = false;
            if (SharedPreference.GetBoolean(Activity, "admin"))
            {
                if (_empRelation == (int)EmployeeRelation.Direct)
                {
                    _draftFrameLayout.Visibility = ViewStates.Visible;
                    _addEvaluateInDraft = true;
                }
            }
            else
            {
                // Inside means the teammate shares the signed-in user's stored departmentId.
                EmployeeDepartment employeeDepartment =
                    _departmentId == SharedPreference.GetInt(Activity, "departmentId")
                        ? EmployeeDepartment.Inside
                        : EmployeeDepartment.Outside;
                bool IsAddEvaluationsInDraft = await ActionPermissionOperation
                    .IsAddEvaluationsInDraft(App.Database, _empRelation, employeeDepartment, _teamType, _protectionLevel);
                if (IsAddEvaluationsInDraft)
                {
                    _draftFrameLayout.Visibility = ViewStates.Visible;
                    _addEvaluateInDraft = true;
                }
            }
        }

        /// <summary>
        /// The chosen teammate's SendTrigger flag, which GoToPreview also copies onto the email
        /// switch.
        /// </summary>
        public bool SendTrigger()
        {
            return _sendTrigger;
        }

        /// <summary>
        /// totalQuestion counts the category's closing row, so one is taken off for display and for
        /// the ratio. For a category of five questions, TotalQuestion is 6, question 3 shows "#3 of
        /// 5", and progress is 3 / 5 = 0.6, shown as 60.
        /// </summary>
        private void SetQuestionProgress(int questionNo, int totalQuestion)
        {
            _questionNoTextView.Text = "#" + questionNo;
            _totalQuestionTextView.Text = " of " + (totalQuestion - 1);
            double progressValue = (double)questionNo / (totalQuestion - 1);
            _progressBar.Progress = (int)(progressValue * 100);
        }

        /// <summary>
        /// Wires the three category headers as an accordion, plus submit, back and draft. Opening a
        /// closed list scrolls to the top, opens it, turns its chevron up and closes the other two.
        /// The middle-rounded background marks the open header and the bottom-rounded one a closed
        /// header.
        /// </summary>
        private void UIClickEvents()
        {
            _performanceRelativeLayout.Click += (o, e) =>
            {
                if (_performanceRecyclerView.Visibility == ViewStates.Gone)
                {
                    _scrollView.ScrollTo(0, 0);
                    _performanceRecyclerView.Visibility = ViewStates.Visible;
                    _performanceImageView.SetImageResource(Resource.Drawable.ic_chevron_up_black);
                    _attitudeRecyclerView.Visibility = ViewStates.Gone;
                    _attitudeImageView.SetImageResource(Resource.Drawable.ic_chevron_down_black);
                    _maintenanceRecyclerView.Visibility = ViewStates.Gone;
                    _maintenanceImageView.SetImageResource(Resource.Drawable.ic_chevron_down_black);
                    _performanceRelativeLayout.SetBackgroundResource(Resource.Drawable.back_white_border_middle_round_corner);
                    _attitudeRelativeLayout.SetBackgroundResource(Resource.Drawable.back_white_border_bottom_round_corner);
                    _maintenanceRelativeLayout.SetBackgroundResource(Resource.Drawable.back_white_border_bottom_round_corner);
                }
                else if (_performanceRecyclerView.Visibility == ViewStates.Visible)
                {
                    // Closing only touches this list; the other two keep their state.
                    _performanceRecyclerView.Visibility = ViewStates.Gone;
                    _performanceImageView.SetImageResource(Resource.Drawable.ic_chevron_down_black);
                    _performanceRelativeLayout.SetBackgroundResource(Resource.Drawable.back_white_border_bottom_round_corner);
                }
            };

            _attitudeRelativeLayout.Click += (o, e) =>
            {
                if (_attitudeRecyclerView.Visibility == ViewStates.Gone)
                {
                    _scrollView.ScrollTo(0, 0);
                    _attitudeRecyclerView.Visibility = ViewStates.Visible;
                    _attitudeImageView.SetImageResource(Resource.Drawable.ic_chevron_up_black);
                    _performanceRecyclerView.Visibility = ViewStates.Gone;
                    _performanceImageView.SetImageResource(Resource.Drawable.ic_chevron_down_black);
                    _maintenanceRecyclerView.Visibility = ViewStates.Gone;
                    _maintenanceImageView.SetImageResource(Resource.Drawable.ic_chevron_down_black);
                    _performanceRelativeLayout.SetBackgroundResource(Resource.Drawable.back_white_border_bottom_round_corner);
                    _attitudeRelativeLayout.SetBackgroundResource(Resource.Drawable.back_white_border_middle_round_corner);
                    _maintenanceRelativeLayout.SetBackgroundResource(Resource.Drawable.back_white_border_bottom_round_corner);
                }
                else if (_attitudeRecyclerView.Visibility == ViewStates.Visible)
                {
                    _attitudeRecyclerView.Visibility = ViewStates.Gone;
                    _attitudeImageView.SetImageResource(Resource.Drawable.ic_chevron_down_black);
                    _attitudeRelativeLayout.SetBackgroundResource(Resource.Drawable.back_white_border_bottom_round_corner);
                }
            };

            _maintenanceRelativeLayout.Click += (o, e) =>
            {
                if (_maintenanceRecyclerView.Visibility == ViewStates.Gone)
                {
                    _scrollView.ScrollTo(0, 0);
                    _maintenanceRecyclerView.Visibility = ViewStates.Visible;
                    _maintenanceImageView.SetImageResource(Resource.Drawable.ic_chevron_up_black);
                    _performanceRecyclerView.Visibility = ViewStates.Gone;
                    _performanceImageView.SetImageResource(Resource.Drawable.ic_chevron_down_black);
                    _attitudeRecyclerView.Visibility = ViewStates.Gone;
                    _attitudeImageView.SetImageResource(Resource.Drawable.ic_chevron_down_black);
                    _performanceRelativeLayout.SetBackgroundResource(Resource.Drawable.back_white_border_bottom_round_corner);
                    _attitudeRelativeLayout.SetBackgroundResource(Resource.Drawable.back_white_border_bottom_round_corner);
                    _maintenanceRelativeLayout.SetBackgroundResource(Resource.Drawable.back_white_border_middle_round_corner);
                }
                else if (_maintenanceRecyclerView.Visibility == ViewStates.Visible)
                {
                    _maintenanceRecyclerView.Visibility = ViewStates.Gone;
                    _maintenanceImageView.SetImageResource(Resource.Drawable.ic_chevron_down_black);
                    _maintenanceRelativeLayout.SetBackgroundResource(Resource.Drawable.back_white_border_bottom_round_corner);
                }
            };

            // Online, the request always goes with SendTrigger 0, and the email choice is applied
            // after the post through the switch check in ServiceCallAssessment. Offline, the
            // switch state goes with it as 1 or 0.
            _submitFrameLayout.Click += async (o, e) =>
            {
                int sendTrigger = CrossConnectivity.Current.IsConnected ? 0 : Convert.ToInt32(_sendEmailSwitch.Checked);
                await GetAssessmentDetail(sendTrigger);
            };

            // Selects tab index 3 of the host's tab layout and, if the review is showing, switches
            // back to the question view.
            _backAssessmentTextView.Click += (s, e) =>
            {
                MainActivity parentActivity = (MainActivity)Activity;
                parentActivity.MainTabLayout.GetTabAt(3).Select();
                if (_viewSwitcher.CurrentView == _allQuesAnsLinearLayout)
                {
                    _viewSwitcher.ShowNext();
                }
            };

            _draftFrameLayout.Click += DraftFrameLayout_Click;
        }
        /// <summary>
        /// Set only by EvaluateInDraftPermission and passed on to the email dialog.
        /// </summary>
        private bool _addEvaluateInDraft;

        /// <summary>
        /// Sends the SaveDraft value as the trigger. ServiceCallAssessment sees it and returns to
        /// the dashboard instead of building a score card.
        /// </summary>
        private async  void DraftFrameLayout_Click(object sender, EventArgs e)
        {
            await GetAssessmentDetail((int)IsEmailSentForSparkEvaluation.SaveDraft);
        }

        /// <summary>
        /// Starts ScoreActivity, then finishes the host MainActivity so Back does not return to
        /// this evaluation.
        /// </summary>
        public void GoToScoreScreen()
        {
            Intent intent = new Intent(Activity, typeof(ScoreActivity));
            StartActivity(intent);
            ((MainActivity)Activity).Finish();
        }
        /// <summary>
        /// Shows the survey in place of the question view and hides the progress and spinner rows.
        /// </summary>
        public void GotoSurveyPage(List<SurveyWiseQuestion> SurveyWiseQuestions, string surveyName, string description, bool isSurveyMandatory)
        {
            MainActivity parentActivity = (MainActivity)Activity;
            parentActivity.Settitle("Survey");
            SurveyFragment nextFragment = new SurveyFragment(SurveyWiseQuestions, surveyName, description, isSurveyMandatory, false);
            FragmentTransaction transaction = ChildFragmentManager.BeginTransaction();
            // The survey replaces the question view's content, and the switcher is moved off the
            // review to it if the review is showing.
            transaction.Replace(Resource.Id.quesAnsLinearLayout, nextFragment, "fragmentSurvey");
            transaction.Commit();
            if (_viewSwitcher.CurrentView == _allQuesAnsLinearLayout)
            {
                _viewSwitcher.ShowNext();
            }
            _progressLinearLayout.Visibility = ViewStates.Gone;
            _spinnerLinearLayout.Visibility = ViewStates.Gone;

        }

        /// <summary>
        /// Chooses what follows a finished evaluation, using the survey flags from the score card.
        /// A mandatory survey loads at once, an optional one is offered in a dialog, and with no
        /// active survey the score screen opens.
        /// </summary>
        private void OpenSurveyScreen()
        {
            if (_isSurveyActive)
            {
                if (_isSurveyMandatory)
                {
                    ServiceCallGetSurvey();
                }
                else
                {
                    AndroidX.AppCompat.App.AlertDialog.Builder alert = new AndroidX.AppCompat.App.AlertDialog.Builder(Activity, Resource.Style.AlertDialogStyle);
                    alert.SetTitle("Do you want to participate in a brief survey?");
                    // Not cancelable, so the dialog can only be closed by choosing Yes or No.
                    alert.SetCancelable(false);
                    alert.SetPositiveButton("Yes", (senderAlert, args) =>
                    {
                        ServiceCallGetSurvey();
                    });

                    alert.SetNegativeButton("No", (senderAlert, args) =>
                    {
                        GoToScoreScreen();
                    });

                    Activity.RunOnUiThread(() =>
                    {
                        alert.Show();
                    });
                }
            }
            else
            {
                GoToScoreScreen();
            }
        }

        /// <summary>
        /// Builds the survey request from the given answers and sends it. EmpId is the signed-in
        /// employee answering the survey, not the teammate evaluated. The date uses en-US with a
        /// 24-hour clock in the MM-dd-yyyy HH:mm:ss form.
        /// </summary>
        public void SubmitSurvey(List<SurveyQuestionAnswer> SurveyQuestionAnswers)
        {
            _surveyFormRequest = new SurveyFormRequest()
            {
                EmpId = SharedPreference.GetInt(Activity, "employeeId"),
                CreatedBy = SharedPreference.GetInt(Activity, "userId"),
                SurveyId = _surveyId,
                SubmissionDate = DateTime.Now.ToString("MM-dd-yyyy HH:mm:ss", new CultureInfo("en-US")),
                SurveyQuestionAnswers = SurveyQuestionAnswers

            };
            ServiceCallSubmitSurveyForm();
        }

        /// <summary>
        /// Turns the answers saved in the local database into a request, stores it with one detail
        /// row per question, and posts it. sendTrigger is 0 or 1 from submit, or the SaveDraft
        /// value from the draft button.
        /// </summary>
        private async Task GetAssessmentDetail(int sendTrigger)
        {
            List<AssessmentDetail> assessmentDetailList = new List<AssessmentDetail>();
            List<Questionnery> questionneryList = await App.Database.GetAllRecord<Questionnery>();
            // Category rows carry no answer, so only real questions become detail rows. At least
            // one must remain, since index 0 is read below.
            questionneryList.RemoveAll(x=>x.IsCategory);
            // The local assessment key is derived from the clock as day, hour, minute and second.
            // For example, the 7th at 14:05:09 gives 7140509. A key that stored answer rows already
            // use (a submission in the same second, or the same time a month before) is moved on by
            // one, so no evaluation is sent with another's answers.
            int assessmentId = int.Parse(DateTime.Now.ToString("ddHHmmss"));
            List<AssessmentDetail> storedDetails = await App.Database.GetAllRecord<AssessmentDetail>();
            // Each collision adds one; if 7140509 is taken, the key becomes 7140510.
            while (storedDetails.Any(d => d.AssessmentId == assessmentId))
            {
                assessmentId++;
            }

            // The record at index 0 supplies the request-level remark and attachment. This matches
            // NextQuestion, which opens the general remark against the first item's Id.
            _modelAssessmentRequest = new ModelAssessmentRequest()
            {
                EmpId = _empId,
                AssessmentDate = DateTime.Now.ToString("MM-dd-yyyy HH:mm:ss", new CultureInfo("en-US")),
                AssessmentBy = SharedPreference.GetInt(Activity, "userId"),
                AssessmentPeriod = "Quarterly",
                DocumentName = questionneryList[0].DocumentName,
                DocumentContents = questionneryList[0].DocumentContents,
                CloudFilePath = questionneryList[0].CloudFilePath,
                Remarks = questionneryList[0].Remarks,
                CreatedBy = SharedPreference.GetInt(Activity, "userId"),
                SendTrigger = sendTrigger,
                RequestId = _requestId,
                AssessmentId = assessmentId,
                EmpFirstName = _employeeFirstName,
                EmpLastName = _employeeLastName,
                IsGeneralRemarkSend = 0
            };
            // Saved before any network call, so offline the request stays queued for a later sync.
            // ServiceCallAssessment deletes it after the server accepts it.
            await App.Database.InsertAsync(_modelAssessmentRequest);

            for (int i = 0; i < questionneryList.Count; i++)
            {
                AssessmentDetail assessmentDetail = new AssessmentDetail()
                {
                    QuestionId = questionneryList[i].Id,
                    CreatedBy = SharedPreference.GetInt(Activity, "userId"),
                    AssessmentId = assessmentId
                };

                // Index 0's remark and attachment already went on the request, so its detail row
                // holds only the answer.
                if (i != 0)
                {
                    assessmentDetail.DocumentName = questionneryList[i].DocumentName;
                    assessmentDetail.DocumentContents = questionneryList[i].DocumentContents;
                    assessmentDetail.CloudFilePath = questionneryList[i].CloudFilePath;
                    assessmentDetail.Remarks = questionneryList[i].Remarks;
                    assessmentDetail.IsCommentSend = Convert.ToInt32(questionneryList[i].IsCommentSend);
                }

                // The first answer flagged IsSelected wins; with none flagged, AnswerId keeps its
                // default value.
                List<Answer> answerList = await App.Database.GetAllAnswersAsync(questionneryList[i].Id);
                foreach (Answer answer in answerList)
                {
                    if (answer.IsSelected)
                    {
                        assessmentDetail.AnswerId = answer.Id;
                        break;
                    }
                }

                assessmentDetailList.Add(assessmentDetail);
            }
            await App.Database.InsertAllAsync(assessmentDetailList);

            // The details are attached only after both the request and its rows are stored.
            _modelAssessmentRequest.AssessmentDetailList = assessmentDetailList;
            // Fired without awaiting, so this method returns before the post finishes.
            ServiceCallAssessment();
        }

        public int GetSpinnerPosition()
        {
            return _spinnerPosition;
        }

        /// <summary>
        /// Advances one item. While items remain, it shows the next one, locks the spinner and
        /// hides the draft icon so the teammate cannot change midway. With 12 items, the eleventh
        /// call shows index 11, the last; the twelfth makes _count 0 and opens the general remark
        /// against the first item's Id.
        /// </summary>
        public void NextQuestion()
        {
            _count -= 1;
            if (_count > 0)
            {
                int currentPosition = _totalQuestionCount - _count;
                _employeesSpinner.Enabled = false;
                MainActivity parentActivity = (MainActivity)Activity;
                parentActivity.HandleDraftIcon(ViewStates.Gone);
                UpdateView(currentPosition);
            }
            else
            {
                _remarkQuestionId = _questionneriesList[0].Id;
                _quesAnsFragment.NavigateToGeneralRemark(_remarkQuestionId);
            }
        }

        /// <summary>
        /// Flips to the review, hides the back link and sets the email switch from the teammate's
        /// SendTrigger flag. When that flag is false, the switch is also disabled so it stays off.
        /// </summary>
        public void GoToPreview()
        {
            if (_viewSwitcher.CurrentView == _quesAnsLinearLayout)
            {
                _viewSwitcher.ShowNext();
            }
            _backAssessmentTextView.Visibility = ViewStates.Gone;
            _sendEmailSwitch.Checked = _sendTrigger;
            if (!_sendTrigger)
            {
                _sendEmailSwitch.Enabled = false;
            }
            // Not awaited; the lists fill once the database reads finish.
            SetAdapter();
        }

        /// <summary>
        /// Steps back one item, the reverse of NextQuestion. From the general remark, where _count
        /// is 0, it moves to the last item. At index 0 it unlocks the spinner and shows the draft
        /// icon again.
        /// </summary>
        public void PreviousQuestion()
        {
            _count += 1;
            int currentPosition = _totalQuestionCount - _count;
            if (currentPosition == 0)
            {
                _employeesSpinner.Enabled = true;
                MainActivity parentActivity = (MainActivity)Activity;
                parentActivity.HandleDraftIcon(ViewStates.Visible);
            }
            UpdateView(currentPosition);
        }

        /// <summary>
        /// A real question gets its answer list. A category row opens that category's remark and
        /// shows one less as its number, so the closing row of a six-item category reads "#5 of 5"
        /// at 100.
        /// </summary>
        private void UpdateView(int currentPosition)
        {
            _remarkQuestionId = _questionneriesList[currentPosition].Id;
            if (!_questionneriesList[currentPosition].IsCategory)
            {
                _quesAnsFragment.SetAdapter(_questionneriesList[currentPosition].Id, currentPosition);
                SetQuestionProgress(_questionneriesList[currentPosition].QuestionNo,
                    _questionneriesList[currentPosition].TotalQuestion);
            }
            else
            {
                _quesAnsFragment.NavigateToCategoryRemark(_remarkQuestionId,
                    _questionneriesList[currentPosition].Category);

                SetQuestionProgress(_questionneriesList[currentPosition].QuestionNo - 1,
                    _questionneriesList[currentPosition].TotalQuestion);
            }
            // The title always shows the current item's category name.
            _titleTextView.Text = _questionneriesList[currentPosition].Category;
        }

        /// <summary>
        /// Rebuilds the three review lists from the local database each time the review opens, with
        /// new adapters and new click subscriptions on them.
        /// </summary>
        private async Task SetAdapter()
        {
            List<ListItem> performanceListItemList = await ListGeneration(AppConstant.PerformanceCategory);
            _performanceAdapter = new PerformanceAdapter(performanceListItemList);
            _performanceRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            _performanceRecyclerView.SetItemAnimator(new DefaultItemAnimator());
            _performanceRecyclerView.SetAdapter(_performanceAdapter);
            _performanceAdapter.ItemClick += AdapterPerformance_ItemClick;

            List<ListItem> attitudeListItemList = await ListGeneration(AppConstant.AttitudeCategory);
            _attitudeAdapter = new AttitudeAdapter(attitudeListItemList);
            _attitudeRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            _attitudeRecyclerView.SetItemAnimator(new DefaultItemAnimator());
            _attitudeRecyclerView.SetAdapter(_attitudeAdapter);
            _attitudeAdapter.ItemClick += AdapterAttitude_ItemClick;

            List<ListItem> maintenanceListItemList = await ListGeneration(AppConstant.MaintenanceCategory);
            _maintenanceAdapter = new MaintenanceAdapter(maintenanceListItemList);
            _maintenanceRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            _maintenanceRecyclerView.SetItemAnimator(new DefaultItemAnimator());
            _maintenanceRecyclerView.SetAdapter(_maintenanceAdapter);
            _maintenanceAdapter.ItemClick += AdapterMaintenance_ItemClick;
        }

        private void AdapterPerformance_ItemClick(object sender, PerformanceAdapter.AdapterPerformanceClickEventArgs e)
        {
            RecyclerViewItemClick(e.Itemtype, e.Position, e.View, PerformanceAdapter.Views, _performanceAdapter.AssessmentListItemList);
        }

        private void AdapterAttitude_ItemClick(object sender, AttitudeAdapter.AdapterAttitudeClickEventArgs e)
        {
            RecyclerViewItemClick(e.Itemtype, e.Position, e.View, AttitudeAdapter.Views, _attitudeAdapter.AssessmentListItemList);
        }

        private void AdapterMaintenance_ItemClick(object sender, MaintenanceAdapter.AdapterMaintenanceClickEventArgs e)
        {
            RecyclerViewItemClick(e.Itemtype, e.Position, e.View, MaintenanceAdapter.Views, _maintenanceAdapter.AssessmentListItemList);
        }

        /// <summary>
        /// Handles a tap in a review list. Type 2 rows are answers, laid out by ListGeneration
        /// after their question header. A tap selects the answer and clears every answer in the
        /// same run, walking up and down until a non-answer row. With a header at 4 and answers at
        /// 5 to 7, tapping 6 clears 5, stops at 4, then clears 7 and stops at the next header or
        /// the list end.
        /// </summary>
        private void RecyclerViewItemClick(int itemtype, int position, View view, List<RecyclerView.ViewHolder> viewList,
            List<ListItem> assessmentListItemsList)
        {
            List<RecyclerView.ViewHolder> views = viewList;
            if (itemtype == 2)
            {
                // The walk up cannot pass below index 0, because each run of answers has its
                // header above it.
                RecyclerView.ViewHolder viewHolder = views[position - 1];
                view.Selected = true;
                // Database updates are started and not awaited; the discard only drops the task.
                _ = UpdateAnswer(true, position, assessmentListItemsList);
                int belowPosition = position - 1;
                while (viewHolder.ItemViewType == 2)
                {
                    viewHolder.ItemView.Selected = false;
                    _ = UpdateAnswer(false, viewHolder.AbsoluteAdapterPosition, assessmentListItemsList);
                    --belowPosition;
                    viewHolder = views[belowPosition];
                }

                int abovePosition = position + 1;
                // When the tapped answer is the last row, there is nothing below it to clear.
                if (abovePosition != views.Count)
                {
                    viewHolder = views[abovePosition];
                    while (viewHolder.ItemViewType == 2)
                    {
                        viewHolder.ItemView.Selected = false;
                        _ = UpdateAnswer(false, viewHolder.AbsoluteAdapterPosition, assessmentListItemsList);
                        ++abovePosition;
                        if (abovePosition == views.Count)
                            break;
                        viewHolder = views[abovePosition];
                    }
                }
            }
        }

        /// <summary>
        /// Casts the list item at position to an answer row, sets its flag and persists it.
        /// GetAssessmentDetail reads these flags when it builds the request.
        /// </summary>
        private async Task UpdateAnswer(bool isSelected, int position, List<ListItem> assessmentListItemsList)
        {
            AssessmentAnswer assessmentAnswer = (AssessmentAnswer)assessmentListItemsList[position];
            assessmentAnswer.Answer.IsSelected = isSelected;
            await App.Database.UpdateAnswerAsync(assessmentAnswer.Answer.Id, assessmentAnswer.Answer);
        }

        /// <summary>
        /// Builds the flat list for one category, each question header followed by its answers,
        /// after removing category rows. The dictionary is keyed by question text, so Add throws if
        /// two questions in a category share the same text.
        /// </summary>
        private async Task<List<ListItem>> ListGeneration(int categoryId)
        {
            List<Questionnery> questionneryList = await App.Database.GetAllQuestionAsync(categoryId);
            questionneryList.RemoveAll(x => x.IsCategory);
            Dictionary<string, List<Answer>> dataList = new Dictionary<string, List<Answer>>();
            foreach (Questionnery questionnery in questionneryList)
            {
                string ques = questionnery.Questions;
                List<Answer> ansList = await App.Database.GetAllAnswersAsync(questionnery.Id);
                dataList.Add(ques, ansList);
            }

            List<ListItem> assessmentListItemList = new List<ListItem>();
            foreach (string question in dataList.Keys)
            {
                AssessmentQuestion assessmentQuestion = new AssessmentQuestion()
                {
                    Question = question
                };
                assessmentListItemList.Add(assessmentQuestion);
                foreach (Answer answer in dataList[question])
                {
                    AssessmentAnswer assessmentAnswer = new AssessmentAnswer();
                    assessmentAnswer.Answer = answer;
                    assessmentListItemList.Add(assessmentAnswer);
                }
            }
            return assessmentListItemList;
        }

        /// <summary>
        /// Looks up every view in the inflated layout. The spinner handler is subscribed here,
        /// before SetSpinnerData sets an adapter, so the preselection made there reaches it.
        /// </summary>
        private void UIReference()
        {
            _employeesSpinner = _view.FindViewById<Spinner>(Resource.Id.employeesSpinner);
            _employeesSpinner.ItemSelected += MSpinnerEmployees_ItemSelected;
            _viewSwitcher = _view.FindViewById<ViewSwitcher>(Resource.Id.viewSwitcher);
            _quesAnsLinearLayout = _view.FindViewById<LinearLayout>(Resource.Id.quesAnsLinearLayout);
            _allQuesAnsLinearLayout = _view.FindViewById<LinearLayout>(Resource.Id.allQuesAnsLinearLayout);
            _progressLinearLayout = _view.FindViewById<LinearLayout>(Resource.Id.progressLinearLayout);
            _backAssessmentTextView = _view.FindViewById<TextView>(Resource.Id.backAssessmentTextView);
            _performanceRelativeLayout = _view.FindViewById<RelativeLayout>(Resource.Id.performanceRelativeLayout);
            _performanceRecyclerView = _view.FindViewById<RecyclerView>(Resource.Id.performanceRecyclerView);
            _performanceImageView = _view.FindViewById<ImageView>(Resource.Id.performanceImageView);
            _attitudeRelativeLayout = _view.FindViewById<RelativeLayout>(Resource.Id.attitudeRelativeLayout);
            _attitudeRecyclerView = _view.FindViewById<RecyclerView>(Resource.Id.attitudeRecyclerView);
            _attitudeImageView = _view.FindViewById<ImageView>(Resource.Id.attitudeImageView);
            _maintenanceRelativeLayout = _view.FindViewById<RelativeLayout>(Resource.Id.maintenanceRelativeLayout);
            _maintenanceRecyclerView = _view.FindViewById<RecyclerView>(Resource.Id.maintenanceRecyclerView);
            _maintenanceImageView = _view.FindViewById<ImageView>(Resource.Id.maintenanceImageView);
            _titleTextView = _view.FindViewById<TextView>(Resource.Id.titleTextView);
            _questionNoTextView = _view.FindViewById<TextView>(Resource.Id.questionNoTextView);
            _totalQuestionTextView = _view.FindViewById<TextView>(Resource.Id.totalQuestionTextView);
            _progressBar = _view.FindViewById<ProgressBar>(Resource.Id.progressBar);
            _scrollView = _view.FindViewById<NestedScrollView>(Resource.Id.scrollView);
            _submitFrameLayout = _view.FindViewById<FrameLayout>(Resource.Id.submitFrameLayout);
            _sendEmailSwitch = _view.FindViewById<SwitchCompat>(Resource.Id.sendEmailSwitch);
            _spinnerLinearLayout = _view.FindViewById<LinearLayout>(Resource.Id.spinnerLinearLayout);
            _draftFrameLayout = _view.FindViewById<FrameLayout>(Resource.Id.draftFrameLayout);

        }

        /// <summary>
        /// On API 23 and later, both storage permissions are checked at run time; if either is
        /// missing, both are requested and OnRequestPermissionsResult carries on. When both are
        /// granted, or below API 23 where permissions come with installation, the picker opens at
        /// once.
        /// </summary>
        public void CheckStoragePermission()
        {
            if ((int)Build.VERSION.SdkInt >= 23)
            {
                Permission readPermission =
                    ContextCompat.CheckSelfPermission(Activity, Android.Manifest.Permission.ReadExternalStorage);
                Permission writePermission =
                    ContextCompat.CheckSelfPermission(Activity, Android.Manifest.Permission.WriteExternalStorage);

                if (readPermission != Permission.Granted ||
                    writePermission != Permission.Granted)
                {
                    RequestPermissions(new string[]
                    {
                        Android.Manifest.Permission.ReadExternalStorage,
                        Android.Manifest.Permission.WriteExternalStorage,
                    }, (int)RequestCode.Storage);
                }
                else
                {
                    FindFiles();
                }
            }
            else
            {
                FindFiles();
            }
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            if (requestCode == (int)RequestCode.Storage)
            {
                // Two results are expected, and one granted permission is enough to open the
                // picker.
                if (grantResults.Length == 2 && (grantResults[0] == Permission.Granted || grantResults[1] == Permission.Granted))
                {
                    FindFiles();
                }
            }
            else
            {
                // Other request codes go to the base class.
                base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            }
        }

        /// <summary>
        /// The picker is started from the host Activity with the Attachment request code, which
        /// OnActivityResult checks.
        /// </summary>
        public void FindFiles()
        {
            Activity.StartActivityForResult(AttachmentUtility.OpenDocumentIntent(), (int)RequestCode.Attachment);
        }

        /// <summary>
        /// Handles the picked document. A cancelled pick has null data and is ignored. Otherwise
        /// the type and size are checked, and the file is read as Base64 and attached, with its
        /// URL-decoded name, to the item in _remarkQuestionId.
        /// </summary>
        public override async void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            try
            {
                if (requestCode == (int)RequestCode.Attachment)
                {
                    if (data != null)
                    {
                        var uri = data.Data;

                        if (AttachmentUtility.IsValidFile(Activity, uri))
                        {
                            long fileSize = FileUtility.GetFileSize(Activity, uri);
                            if (AttachmentUtility.IsValidFileSize(fileSize))
                            {
                                string attachmentString = FileUtility.ConvertUriToBase64String(Activity, uri);
                                string fileName = FileUtility.GetFileName(Activity, uri);
                                await _quesAnsFragment.SetAttachmentData(_remarkQuestionId, WebUtility.UrlDecode(fileName),
                                    attachmentString);
                            }
                            else
                            {
                                ToastWrapper.ShowToast(Activity, "File size should be less than 3 MB.");
                            }
                        }
                        else
                        {
                            ToastWrapper.ShowToast(Activity, "Invalid File Format.");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@company.example");
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Builds the email request from the score card fields saved after the assessment, always
        /// with ActionId 1, SendTrigger 1 and SendSpark 0, and sends it.
        /// </summary>
        public void SendEmail()
        {
            _sendEmailActionWiseRequest = new SendActionWiseEmailRequest()
            {
                Id = _assessmentId,
                ActionId = 1,
                EmployeeEmail = _employeeEmail,
                SendSpark = 0,
                SendTrigger = 1,
                EmailContent = _emailContenet,
            };
            SendEvaluateEmailStatusServiceCall();
        }

        /// <summary>
        /// Skipping the email still leads on to the survey or the score screen.
        /// </summary>
        public void OnCancelEmail()
        {
            OpenSurveyScreen();
        }

        /// <summary>
        /// Requires GetAssessmentDetail to have built the request. The trigger is overwritten with
        /// the SaveDraft value before the request is posted to the draft endpoint.
        /// </summary>
        public void SaveDraft()
        {
            _modelAssessmentRequest.SendTrigger = (int)IsEmailSentForSparkEvaluation.SaveDraft;
            SaveDraftServiceCall();
        }

        /// <summary>
        /// Posts the email request, and success moves on to the survey step. An expired token goes
        /// to the parameterless RefreshToken, which reruns this method because the assessment has
        /// already succeeded.
        /// </summary>
        public async void SendEvaluateEmailStatusServiceCall()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(Activity);
                    ModelCommonResponse modelCommonResponse =
                        await App.ApiCallHelper.SendEvaluationEmail(SharedPreference.GetString(Activity, "authorizationKey"),
                                                                     _sendEmailActionWiseRequest);
                    if (modelCommonResponse.Status == AppConstant.SuccessStatusCode)
                    {
                        ToastWrapper.ShowToast(Activity, modelCommonResponse.Message);
                        OpenSurveyScreen();
                    }
                    else if (modelCommonResponse.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        RefreshToken();
                    }
                    else if (modelCommonResponse.Status == AppConstant.UnAuthorizedAccessStatusCode)
                    {
                        SignOut signOut = new SignOut(Activity);
                        signOut.ShowAlert(modelCommonResponse.Message);
                    }
                    else
                    {
                        ToastWrapper.ShowToast(Activity, modelCommonResponse.Message);
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(Activity, "Please check your network connection!");
                }
            }
            catch (Exception exception)
            {
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@company.example");
                Console.WriteLine(exception.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }

        /// <summary>
        /// Posts the built request. As soon as any response arrives, the score card table and the
        /// stored Comment and Remark are cleared. On success, the queued local copy is deleted and
        /// the draft or normal path follows if a score card came back. Offline, the buttons are
        /// dimmed and disabled and the user is told the queued evaluation will sync later.
        /// </summary>
        private async void ServiceCallAssessment()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(Activity);
                    ModelAssessmentResponse modelAssessmentResponse = await App.ApiCallHelper.AssessmentApiCall(SharedPreference.GetString(Activity,"authorizationKey"), _modelAssessmentRequest);
                    await App.Database.ClearTable("ScoreCardDetail");
                    SharedPreference.SetString(Activity, "Comment", string.Empty);
                    SharedPreference.SetString(Activity, "Remark", string.Empty);
                    if (modelAssessmentResponse.Status == AppConstant.SuccessStatusCode)
                    {
                        // From now on, an expired token reruns the email call instead of the
                        // assessment.
                        isAssessmentCall = false;
                        // Removes the row queued by GetAssessmentDetail, so the offline same-day
                        // check in the spinner handler no longer finds it.
                        await App.Database.DeleteAsync(_modelAssessmentRequest);
                        _backAssessmentTextView.Visibility = ViewStates.Gone;
                        // An empty score card list ends the flow here, with only the back link
                        // hidden.
                        if (modelAssessmentResponse.ScoreCardDataList != null && modelAssessmentResponse.ScoreCardDataList.Count > 0)
                        {
                            AnalyticsTriggerEmployee();
                            // A draft returns to the dashboard. Anything else stores a score card
                            // built from the first entry plus the teammate fields picked in the
                            // spinner.
                            if (_modelAssessmentRequest.SendTrigger != (int)IsEmailSentForSparkEvaluation.SaveDraft)
                            {
                                ScoreCardData scoreCardData = new ScoreCardData()
                                {
                                    AssessmentId = modelAssessmentResponse.ScoreCardDataList[0].AssessmentId,
                                    EmpId = modelAssessmentResponse.ScoreCardDataList[0].EmpId,
                                    FirstName = _employeeFirstName,
                                    LastName = _employeeLastName,
                                    AssessmentDate = modelAssessmentResponse.ScoreCardDataList[0].RatingDate.ToString("MM/dd/yyyy"),
                                    ScoreRemarks = modelAssessmentResponse.ScoreCardDataList[0].ScoreRemarks,
                                    EmpScoreRank = modelAssessmentResponse.ScoreCardDataList[0].EmpScoreRank,
                                    GeneralScoreRank = modelAssessmentResponse.ScoreCardDataList[0].GeneralScoreRank,
                                    ManagerAction = modelAssessmentResponse.ScoreCardDataList[0].ManagerAction,
                                    ScoreSummary = modelAssessmentResponse.ScoreCardDataList[0].ScoreSummary,
                                    EmpRelation = _empRelation,
                                    DepartmentId = _departmentId,
                                    TeamType = _teamType,
                                    SendSpark = _sendSpark,
                                    ProtectionLevel = _protectionLevel,
                                    JoiningDate = _joiningDate,
                                    EmployeeEmail = modelAssessmentResponse.ScoreCardDataList[0].EmployeeEmail,
                                };
                                await App.Database.InsertAsync(scoreCardData);
                                // Survey flags read by OpenSurveyScreen, either at once or after
                                // the email dialog.
                                _isSurveyActive = modelAssessmentResponse.ScoreCardDataList[0].IsSurveyActive;
                                _isSurveyMandatory = modelAssessmentResponse.ScoreCardDataList[0].IsSurveyMandatory;
                                // With the switch on, the returned email content is saved for
                                // SendEmail and shown in the dialog. Otherwise the flow goes
                                // straight on to the survey step.
                                if (_sendEmailSwitch.Checked)
                                {
                                    _assessmentId = modelAssessmentResponse.ScoreCardDataList[0].AssessmentId;
                                    _employeeEmail = modelAssessmentResponse.ScoreCardDataList[0].EmployeeEmail;
                                    _emailContenet = modelAssessmentResponse.ScoreCardDataList[0].EmailContent;
                                    CreateEmailTemplateFile(_emailContenet);
                                }
                                else
                                {
                                    OpenSurveyScreen();
                                }
                            }
                            else
                            {
                                ToastWrapper.ShowToast(Activity, modelAssessmentResponse.Message);
                                MainActivity parentActivity = (MainActivity)Activity;
                                parentActivity.RedirectToDashboard();
                            }
                        }
                    }
                    else
                    {
                        if (modelAssessmentResponse.Status == AppConstant.UnAuthorizedStatusCode)
                        {
                            RefreshToken();
                        }
                        else if (modelAssessmentResponse.Status == AppConstant.UnAuthorizedAccessStatusCode || modelAssessmentResponse.Status == AppConstant.PermissionChangedStatusCode)
                        {
                            SignOut signOut = new SignOut(Activity);
                            signOut.ShowAlert(modelAssessmentResponse.Message);
                        }
                        else
                        {
                            ToastWrapper.ShowToast(Activity, modelAssessmentResponse.Message);
                        }
                    }
                }
                else
                {
                    // The request and details are already stored locally, and disabling both
                    // buttons keeps a second copy from being queued.
                    _submitFrameLayout.Alpha = 0.5f;
                    _submitFrameLayout.Enabled = false;
                    _draftFrameLayout.Alpha = 0.5f;
                    _draftFrameLayout.Enabled = false;
                    ShowAlert();
                }
            }
            catch (Exception ex)
            {
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@company.example");
                Console.WriteLine(ex.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }
        /// <summary>
        /// Offline notice. Its OK button only closes the dialog and leaves the screen as it is.
        /// </summary>
        private void ShowAlert()
        {
            string message = "You are in offline mode.\nYour Evaluation is added successfully and will be synchronized once you back to online mode.";

            AndroidX.AppCompat.App.AlertDialog.Builder alertDialog = new AndroidX.AppCompat.App.AlertDialog.Builder(Activity, Resource.Style.AlertDialogStyle);
            alertDialog.SetMessage(message);
            alertDialog.SetNegativeButton("OK", ActionOKButtonClick);

            Activity.RunOnUiThread(() =>
            {
                alertDialog.Show();
            });
        }

        private void ActionOKButtonClick(object sender, DialogClickEventArgs e)
        { 
            
        }

        /// <summary>
        /// Logs a trigger_employee event with no parameters after a scored assessment.
        /// </summary>
        private void AnalyticsTriggerEmployee()
        {
            FirebaseAnalytics firebaseAnalytics = App.FirebaseAnalytics;
            firebaseAnalytics.LogEvent("trigger_employee", new Bundle());
        }

        /// <summary>
        /// Writes the email content to a template file, then opens the email dialog with the draft
        /// permission and this fragment as cancel listener.
        /// </summary>
        private void CreateEmailTemplateFile(string emailTemplate)
        {
            string path = GenerateEmailTemplate.GenerateEmailTemplateFile(emailTemplate);
            EmailContentFragmentDialog fragment =
                new EmailContentFragmentDialog(_addEvaluateInDraft, path, this);
            fragment.Show(ChildFragmentManager, "dialogEmailManager");
        }

        /// <summary>
        /// Retries the assessment post or the email send, chosen by isAssessmentCall; if the
        /// refresh fails, nothing more happens.
        /// </summary>
        private async void RefreshToken()
        {
            bool isSucessful = await App.RefreshAuthorityToken.RefreshToken(Activity);
            if (isSucessful)
            {
                if (isAssessmentCall)
                {
                    ServiceCallAssessment();
                }
                else
                {
                    SendEvaluateEmailStatusServiceCall();
                }     
            }
        }

        /// <summary>
        /// Fetches the teammates of the signed-in employee. On success, the cached employee table
        /// is replaced, and for a non-empty list the view shows, the spinner fills and the question
        /// list loads next. An expired token reruns this through _employeeCall, and offline the
        /// cached data is used instead.
        /// </summary>
        private async void ServiceCallGetEmployeeList()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(Activity);
                    ModelEvaluatioEmployeesResponse modelEvaluatioEmployeesResponse =
                        await App.ApiCallHelper.GetAssessmentEmployeeListApiCall(SharedPreference.GetString(Activity, "authorizationKey"), 
                        SharedPreference.GetInt(Activity,"companyId"), SharedPreference.GetInt(Activity, "employeeId"));
                    if (modelEvaluatioEmployeesResponse.Status == AppConstant.SuccessStatusCode)
                    {
                        // Cleared before insert, so teammates the server no longer returns also
                        // leave the offline cache.
                        await App.Database.ClearTable("EvaluationEmployeeListDetail");
                        if (modelEvaluatioEmployeesResponse.EmployeeData != null && modelEvaluatioEmployeesResponse.EmployeeData.Count > 0)
                        {
                            // Stored for SetUpDataForOFfline to read when the device is offline
                            // later.
                            await App.Database.InsertAllAsync(modelEvaluatioEmployeesResponse.EmployeeData);
                            _view.Visibility = ViewStates.Visible;
                            SetSpinnerData(modelEvaluatioEmployeesResponse.EmployeeData);
                            // Awaited, so questions load only after the spinner has its teammates.
                            // The progress shown above is dismissed in that call's finally block.
                            await ServiceCallGetQuestionList();
                        }
                    }
                    else
                    {
                        if (modelEvaluatioEmployeesResponse.Status == AppConstant.UnAuthorizedStatusCode)
                        {
                            await RefreshToken(_employeeCall);
                        }
                        else if (modelEvaluatioEmployeesResponse.Status == AppConstant.UnAuthorizedAccessStatusCode || modelEvaluatioEmployeesResponse.Status == AppConstant.PermissionChangedStatusCode)
                        {
                            SignOut signOut = new SignOut(Activity);
                            signOut.ShowAlert(modelEvaluatioEmployeesResponse.Message);
                        }
                        else
                        {
                            // Any other error status hides the whole screen.
                            _view.Visibility = ViewStates.Gone;
                            Progress.Dismiss();
                            ToastWrapper.ShowToast(Activity, modelEvaluatioEmployeesResponse.Message);
                        }
                    }
                }
                else
                {
                    SetUpDataForOFfline();
                }
            }
            catch (Exception exception)
            {
                Progress.Dismiss();
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@company.example");
                Console.WriteLine(exception.Message);
            }
        }

        /// <summary>
        /// Starts offline from the cached employees and questions. Saved remarks, documents and
        /// answer choices are wiped and written back so a new evaluation starts blank. The items
        /// are then queued and the child fragment opens on the first one.
        /// </summary>
        private async void SetUpDataForOFfline()
        {
            List<EvaluationEmployeeData> employees = await App.Database.GetAllRecord<EvaluationEmployeeData>();
            if (employees != null && employees.Count > 0)
            {
                SetSpinnerData(employees);
            }

            List<Questionnery> questionneries = await App.Database.GetAllRecord<Questionnery>();
            if (questionneries != null && questionneries.Count > 0)
            {
                //For Question Data.
                questionneries.Select(q =>
                {
                    q.Remarks = null;
                    q.DocumentContents = null;
                    q.DocumentName = null;
                    q.CloudFilePath = null;
                    return q;
                }).ToList();

                await App.Database.UpdateAllAsync(questionneries);

                // Sorting by category and then by number puts each category's closing row, which
                // has the highest number, after its questions. This is the same order the online
                // loader builds.
                questionneries = questionneries.OrderBy(o => o.CategoryId).ThenBy(q => q.QuestionNo).ToList();

                //For Answer Data.
                List<Answer> answers = await App.Database.GetAllRecord<Answer>();
                answers.Select(c =>
                {
                    c.IsSelected = false;
                    return c;
                }).ToList();

                await App.Database.UpdateAllAsync(answers);

                // Every cached item is counted, category rows included, matching the online count.
                _totalQuestionCount = 0;
                foreach (Questionnery questionnery in questionneries)
                {
                    _totalQuestionCount++;
                    _questionneriesList.Add(questionnery);
                }

                _count = _totalQuestionCount;

                // The list was checked as non-empty above, so index 0 is valid.
                SetQuestionProgress(_questionneriesList[0].QuestionNo, _questionneriesList[0].TotalQuestion);
                 _quesAnsFragment = new QuesAnsFragment();
                Bundle bundle = new Bundle();
                // The child starts at position 0 with the first item's Id.
                bundle.PutInt("Position", 0);
                bundle.PutInt("QuestionId", _questionneriesList[0].Id);
                _quesAnsFragment.Arguments = bundle;
                FragmentTransaction transaction = ChildFragmentManager.BeginTransaction();
                transaction.Add(Resource.Id.quesAnsLinearLayout, _quesAnsFragment, "fragmentQuesAns");
                transaction.Commit();

            }
        }

        /// <summary>
        /// Reruns the call named by serviceCall once a new token is obtained; unknown codes and a
        /// failed refresh do nothing. Only the question list is awaited, while the other calls are
        /// async void and run on their own.
        /// </summary>
        private async Task RefreshToken(int serviceCall)
        {
            bool isSucessful = await App.RefreshAuthorityToken.RefreshToken(Activity);
            if (isSucessful)
            {
                switch (serviceCall)
                {
                    case _employeeCall:
                        ServiceCallGetEmployeeList();
                        break;
                    case _questionCall:
                        await ServiceCallGetQuestionList();
                        break;
                    case _getSurvey:
                        ServiceCallGetSurvey();
                        break;
                    case _submitSurvey:
                        ServiceCallSubmitSurveyForm();
                        break;
                    case _saveDraft:
                        SaveDraftServiceCall();
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Replaces the cached catalogue with the server's, clearing both tables as soon as a
        /// response arrives, whatever its status. Each category's questions, plus one added
        /// category row, are numbered, stored and appended to _questionneriesList. The child
        /// fragment then opens on the first item.
        /// </summary>
        private async Task ServiceCallGetQuestionList()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    ModelQuestionListResponse modelQuestionListResponse = await App.ApiCallHelper.GetQuestionListApiCall(SharedPreference.GetString(Activity, "authorizationKey"));
                    await App.Database.ClearTable("QuestionDetail");
                    await App.Database.ClearTable("AnswerDetail");
                    if (modelQuestionListResponse.Status == AppConstant.SuccessStatusCode)
                    {
                        _totalQuestionCount = 0;
                        foreach (CategoryData categoryData in modelQuestionListResponse.CategoryDataList)
                        {
                            List<Questionnery> questionneryList = categoryData.QuestionneriesList;
                            // Every category must have at least one question, since the last one's
                            // Id is read. The added row takes that Id times 20, so a last question
                            // Id of 7 gives 140, and it has no answers.
                            Questionnery categoryQuestion = new Questionnery()
                            {
                                Id = questionneryList[questionneryList.Count - 1].Id * 20,
                                Category = categoryData.Category,
                                IsCategory = true,
                                CategoryId = categoryData.Categoryid,
                                AnswerList = new List<Answer>()
                            };
                            questionneryList.Add(categoryQuestion);
                            // The count includes the added row. Five questions give TotalQuestion
                            // 6, numbered 1 to 6 with the category row last.
                            int questionCount = questionneryList.Count;
                            _totalQuestionCount += questionCount;
                            int questionNo = 1;
                            foreach (Questionnery question in questionneryList)
                            {
                                question.TotalQuestion = questionCount;
                                question.QuestionNo = questionNo;
                                _questionneriesList.Add(question);
                                await App.Database.InsertAsync(question);
                                questionNo++;

                                // Answers are lettered A, B, C and so on by incrementing the char.
                                char answerNo = 'A';
                                foreach (Answer answer in question.AnswerList)
                                {
                                    answer.AnswerNo = answerNo.ToString();
                                    await App.Database.InsertAsync(answer);
                                    answerNo++;
                                }
                            }
                        }
                        _count = _totalQuestionCount;

                        SetQuestionProgress(_questionneriesList[0].QuestionNo, _questionneriesList[0].TotalQuestion);
                        _quesAnsFragment = new QuesAnsFragment();
                        Bundle bundle = new Bundle();
                        bundle.PutInt("Position", 0);
                        bundle.PutInt("QuestionId", _questionneriesList[0].Id);
                        _quesAnsFragment.Arguments = bundle;
                        FragmentTransaction transaction = ChildFragmentManager.BeginTransaction();
                        // Added under the tag fragmentQuesAns into the question view;
                        // GotoSurveyPage later replaces that container's content.
                        transaction.Add(Resource.Id.quesAnsLinearLayout, _quesAnsFragment, "fragmentQuesAns");
                        transaction.Commit();
                    }
                    else
                    {
                        if (modelQuestionListResponse.Status == AppConstant.UnAuthorizedStatusCode)
                        {
                            await RefreshToken(_questionCall);
                        }
                        else if (modelQuestionListResponse.Status == AppConstant.UnAuthorizedAccessStatusCode)
                        {
                            SignOut signOut = new SignOut(Activity);
                            signOut.ShowAlert(modelQuestionListResponse.Message);
                        }
                        else
                        {
                            ToastWrapper.ShowToast(Activity, modelQuestionListResponse.Message);
                        }
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(Activity, "Please check your network connection!");
                }
            }
            catch (Exception ex)
            {
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@company.example");
                Console.WriteLine(ex.Message);
            }
            finally
            {
                // Also ends the progress dialog that ServiceCallGetEmployeeList showed before
                // calling this method.
                Progress.Dismiss();
            }
        }

        /// <summary>
        /// Loads the active survey and opens it, keeping its Id for SubmitSurvey. A success with no
        /// survey data does nothing more. Another error status shows the back link so the user can
        /// leave the screen.
        /// </summary>
        public async void ServiceCallGetSurvey()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(Activity);
                    SurveyResponseModel surveyResponseModel = await App.ApiCallHelper.GetCurrentActiveSurvey
                            (SharedPreference.GetString(Activity, "authorizationKey"));
                    if (surveyResponseModel.Status == AppConstant.SuccessStatusCode)
                    {
                        if (surveyResponseModel.SurveyData != null)
                        {
                            _surveyId = surveyResponseModel.SurveyData.SurveyId;
                            // Passes _isSurveyMandatory, taken from the score card, through to the
                            // survey.
                            GotoSurveyPage(surveyResponseModel.SurveyData.SurveyWiseQuestions, surveyResponseModel.SurveyData.SurveyName,
                                surveyResponseModel.SurveyData.Description, _isSurveyMandatory);
                        }   
                    }
                    else
                    {
                        if (surveyResponseModel.Status == AppConstant.UnAuthorizedStatusCode)
                        {
                            await RefreshToken(_getSurvey);
                        }
                        else if (surveyResponseModel.Status == AppConstant.UnAuthorizedAccessStatusCode || surveyResponseModel.Status == AppConstant.PermissionChangedStatusCode)
                        {
                            SignOut signOut = new SignOut(Activity);
                            signOut.ShowAlert(surveyResponseModel.Message);
                        }
                        else
                        {
                            _backAssessmentTextView.Visibility = ViewStates.Visible;
                            ToastWrapper.ShowToast(Activity, surveyResponseModel.Message);
                        }
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(Activity, "Please check your network connection!");
                }
            }
            catch (Exception ex)
            {
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@company.example");
                Console.WriteLine(ex.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }

        /// <summary>
        /// Posts the request built by SubmitSurvey. Success opens the score screen, and an expired
        /// token reruns this through _submitSurvey.
        /// </summary>
        public async void ServiceCallSubmitSurveyForm()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(Activity);
                    ModelCommonResponse modelCommonResponse = await App.ApiCallHelper.SubmitSurveyForm
                            (SharedPreference.GetString(Activity, "authorizationKey"), _surveyFormRequest);
                    if (modelCommonResponse.Status == AppConstant.SuccessStatusCode)
                    {
                        ToastWrapper.ShowToast(Activity, modelCommonResponse.Message);
                        GoToScoreScreen();
                    }
                    else
                    {
                        if (modelCommonResponse.Status == AppConstant.UnAuthorizedStatusCode)
                        {
                            await RefreshToken(_submitSurvey);
                        }
                        else if (modelCommonResponse.Status == AppConstant.UnAuthorizedAccessStatusCode || modelCommonResponse.Status == AppConstant.PermissionChangedStatusCode)
                        {
                            SignOut signOut = new SignOut(Activity);
                            signOut.ShowAlert(modelCommonResponse.Message);
                        }
                        else
                        {
                            ToastWrapper.ShowToast(Activity, modelCommonResponse.Message);
                        }
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(Activity, "Please check your network connection!");
                }
            }
            catch (Exception ex)
            {
                ToastWrapper.ShowToast(Activity, "Sorry, please try again. If the issue continues please contact support@company.example");
                Console.WriteLine(ex.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }
    }
}
