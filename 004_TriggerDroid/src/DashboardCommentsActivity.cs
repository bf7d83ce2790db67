/*
 * Lists one employee's stored evaluation comments, or in menu mode the signed-in user's drafts,
 * and runs each row action against the server before updating the local copy and reloading through
 * SetAdapter. Every server call has the same shape: connectivity check, progress, API call, then
 * on unauthorized a token refresh and a call to itself, sign-out on access or permission changes,
 * a toast otherwise, and progress dismissed in finally. Publishing a draft chains OnSendClick, the
 * e-mail preview, the e-mail dialog's answer, the publish call, the optional survey and finally
 * the score screen.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.RecyclerView.Widget;
using Newtonsoft.Json;
using Plugin.Connectivity;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;

namespace Trigger.Droid
{
    /// <summary>
    /// Evaluation comments of one employee; edits come back from EditCommentFragmentDialog and the
    /// survey from SurveyFragment.
    /// The comments are the ones the dashboard stored in CommentDetail. Opened from the main
    /// screen's draft icon (isFromMenu), it lists the signed-in user's evaluations in draft
    /// instead, each of which can be published.
    /// </summary>
    [Activity(Label = "DashboardCommentsActivity", MainLauncher = false, Theme = "@style/MyTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class DashboardCommentsActivity : AppCompatActivity, RemarksAdapter.IOnCommentActionClick,
        DocumentPreviewFragmentDialog.IDeleteAttachmentListener, EmailContentFragmentDialog.ICancelEmailListener
    {
        private ImageView _backImageView;
        private TextView _titleTextView;
        private RecyclerView _commentsRecyclerView;
        private TextView _noCommentsTextView;
        private FrameLayout _surveyFrameLayout;
        private RemarksAdapter _remarksAdapter;
        /// <summary>
        /// Indexed by the positions the adapter reports, so it must stay the list the adapter was
        /// last given; SetAdapter replaces both together.
        /// </summary>
        private List<Remark> _remarkList = new List<Remark>();

        /// <summary>
        /// Viewer-to-employee relation and permission values from the intent; in comments mode
        /// every dialog gets these, in menu mode each draft's own values are used instead (see
        /// EmployeeOf).
        /// </summary>
        private int _empRelation;
        private int _departmentId;
        private int _teamType;
        private int _protectionLevel;
        private string _employeeFirstName;
        private string _employeeLastName;
        /// <summary>
        /// True when opened from the main screen's draft icon; it switches the title, the data
        /// source and what EmployeeOf returns.
        /// </summary>
        private bool _isFromMenu;

        // The draft being published and what its publish answered.
        private Remark _selectedRemark;
        /// <summary>
        /// Set by ServiceCallEmailPreview; its SendTrigger flag decides whether the e-mail dialog
        /// appears.
        /// </summary>
        private ScoreCardData _scoreCardData;
        /// <summary>
        /// Kept from ServiceCallGetSurvey so SubmitSurvey can name the survey being answered.
        /// </summary>
        private int _surveyId;
        /// <summary>
        /// Held in a field so a retry after a token refresh resends the same answers.
        /// </summary>
        private SurveyFormRequest _surveyFormRequest;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_dashboard_comments);

            // Without extras every value stays at its default: relation fields 0, names null and
            // _isFromMenu false, which gives the comments mode titled Comments.
            if (Intent.Extras != null)
            {
                _empRelation = Intent.Extras.GetInt("empRelation");
                _departmentId = Intent.Extras.GetInt("departmentId");
                _teamType = Intent.Extras.GetInt("teamType");
                _protectionLevel = Intent.Extras.GetInt("protectionLevel");
                _employeeFirstName = Intent.Extras.GetString("employeeFirstName");
                _employeeLastName = Intent.Extras.GetString("employeeLastName");
                _isFromMenu = Intent.Extras.GetBoolean("isFromMenu");
            }

            // Must run before the branches below, because both write to the title view and the
            // list.
            UIReference();
            if (_isFromMenu)
            {
                _titleTextView.Text = "Drafted Evaluations";
                // Drafts come from the server and are written into the local comment table; the
                // list is drawn once that finishes.
                ServiceCallGetDraftedEvaluation();
            }
            else
            {
                _titleTextView.Text = string.IsNullOrEmpty(_employeeFirstName) ? "Comments" : _employeeFirstName + " " + _employeeLastName;
                // Comments mode reads only what is already stored locally; there is no server call
                // here.
                SetAdapter();
            }
        }

        private void UIReference()
        {
            _backImageView = FindViewById<ImageView>(Resource.Id.backButton);
            _backImageView.Click += (s, e) => OnBackPressed();
            _titleTextView = FindViewById<TextView>(Resource.Id.textViewTitle);
            _commentsRecyclerView = FindViewById<RecyclerView>(Resource.Id.recyclerViewComments);
            _noCommentsTextView = FindViewById<TextView>(Resource.Id.textViewNoComments);
            _surveyFrameLayout = FindViewById<FrameLayout>(Resource.Id.surveyFrameLayout);
        }

        private async void SetAdapter()
        {
            // Each reload reads the whole table again, so after any change the list mirrors the
            // local database.
            _remarkList = await App.Database.GetAllRecord<Remark>();
            // The empty message shows for zero records and hides otherwise, on every reload.
            _noCommentsTextView.Visibility = _remarkList.Count == 0 ? ViewStates.Visible : ViewStates.Gone;
            // The first load creates the adapter and layout manager; later loads hand the new list
            // to FilterList so the adapter and _remarkList keep pointing at the same records.
            if (_remarksAdapter is null)
            {
                _remarksAdapter = new RemarksAdapter(this, _remarkList, _empRelation, _departmentId, _teamType, _protectionLevel, _isFromMenu, this);
                _commentsRecyclerView.SetLayoutManager(new LinearLayoutManager(this));
                _commentsRecyclerView.SetAdapter(_remarksAdapter);
            }
            else
            {
                _remarksAdapter.FilterList(_remarkList);
            }
        }

        /// <summary>
        /// The drafts each belong to another employee, so the dialogs get that employee's relation;
        /// otherwise the screen's own employee is meant.
        /// </summary>
        private (int empRelation, int departmentId, int teamType, int protectionLevel) EmployeeOf(Remark remark)
        {
            return _isFromMenu
                ? (remark.EmpRelation, remark.DepartmentId, remark.TeamType, remark.ProtectionLevel)
                : (_empRelation, _departmentId, _teamType, _protectionLevel);
        }

        /// <summary>
        /// Stores the drafts as comments, named after the evaluated employees of the evaluation
        /// list (EvaluationEmployeeListDetail).
        /// </summary>
        private async void ServiceCallGetDraftedEvaluation()
        {
            try
            {
                // Offline, the stored table is left untouched and SetAdapter is not called, so in
                // menu mode the list is never drawn.
                if (CrossConnectivity.Current.IsConnected)
                {
                    // Progress is dismissed in finally, so it closes on every path, including
                    // offline and exceptions.
                    Progress.Show(this);
                    GetDraftedEvaluationResponseModel response = await App.ApiCallHelper.GetDraftedEvaluation(SharedPreference.GetString(this, "authorizationKey"), SharedPreference.GetInt(this, "userId"));
                    // The table is cleared before the status is checked, so every reply except
                    // unauthorized ends with an empty or freshly filled list once SetAdapter runs
                    // below.
                    await App.Database.ClearTable("CommentDetail");
                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        // Drafts carry only employee ids; names and permission values are joined
                        // in from the stored evaluation employee list.
                        List<EvaluationEmployeeData> employees = await App.Database.GetAllRecord<EvaluationEmployeeData>();
                        // Each draft becomes one comment row, in the order the server returned
                        // them.
                        foreach (PublishAssessmentRequestModel draft in response.DraftedEvaluationList)
                        {
                            // A JSON round trip copies every property whose name matches between
                            // the two models; the fields set after it are those whose names differ
                            // or that the draft lacks.
                            Remark remark = JsonConvert.DeserializeObject<Remark>(JsonConvert.SerializeObject(draft));
                            remark.AssessmentById = draft.AssessmentBy;
                            // Each category string is the enum member's name, e.g.
                            // Comment.Attitude becomes "Attitude".
                            remark.PerformanceCategory = Comment.Performance.ToString();
                            remark.AttitudeCategory = Comment.Attitude.ToString();
                            remark.MaintenanceCategory = Comment.Maintenance.ToString();
                            remark.GeneralCategory = Comment.General.ToString();
                            // A draft whose employee is not in the stored list keeps whatever the
                            // round trip gave it for name, image and relation fields.
                            EvaluationEmployeeData employee = employees.FirstOrDefault(e => e.EmpId == draft.EmpId);
                            if (employee != null)
                            {
                                remark.EmpFirstName = employee.FirstName;
                                remark.EmpLastName = employee.LastName;
                                remark.EmpImgPath = employee.EmpImgPath;
                                remark.EmpRelation = employee.EmpRelation;
                                remark.DepartmentId = employee.DepartmentId;
                                remark.TeamType = employee.TeamType;
                                remark.ProtectionLevel = employee.ProtectionLevel;
                                remark.SendSpark = employee.SendSpark;
                                remark.JoiningDate = employee.JoiningDate;
                            }
                            await App.Database.InsertAsync(remark);
                        }
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        // RefreshToken reports whether a new key was obtained; when it fails
                        // nothing is retried and the list is not redrawn.
                        if (await App.RefreshAuthorityToken.RefreshToken(this))
                        {
                            // The retry reloads everything and calls SetAdapter itself, which is
                            // why this branch returns before the SetAdapter below.
                            ServiceCallGetDraftedEvaluation();
                        }
                        return;
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode || response.Status == AppConstant.PermissionChangedStatusCode)
                    {
                        // Access removed or permissions changed: SignOut shows the server's
                        // message in an alert.
                        SignOut signOut = new SignOut(this);
                        signOut.ShowAlert(response.Message);
                    }
                    else
                    {
                        ToastWrapper.ShowToast(this, response.Message);
                    }
                    // Runs after success, sign-out and error replies alike, redrawing from
                    // whatever the table now holds.
                    SetAdapter();
                }
                else
                {
                    ToastWrapper.ShowToast(this, "Please check your network connection!");
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a failed database write, ends here with a generic
                // toast; the message goes to the console only.
                ToastWrapper.ShowToast(this, "Sorry, please try again. If the issue continues please contact support@company.example");
                Console.WriteLine(ex.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }

        #region Comment actions

        public void OnPreviewClick(int position, Comment comment)
        {
            // The adapter's position indexes the current list; the switch picks that area's
            // document name and cloud path, with General and any other value taking the general
            // pair.
            Remark remark = _remarkList[position];
            (string documentName, string cloudFilePath) = comment switch
            {
                Comment.Performance => (remark.PerformanceDocumentName, remark.PerformanceCloudFilePath),
                Comment.Attitude => (remark.AttitudeDocumentName, remark.AttitudeCloudFilePath),
                Comment.Maintenance => (remark.MaintenanceDocumentName, remark.MaintenanceCloudFilePath),
                _ => (remark.GeneralDocumentName, remark.GeneralCloudFilePath)
            };
            // As in the adapter, a cloud link wins over a stored file.
            if (!string.IsNullOrEmpty(cloudFilePath))
            {
                // A cloud link is handed to AttachmentUtility and the stored document name is not
                // used.
                AttachmentUtility.OpenCloudUrl(this, cloudFilePath);
                return;
            }
            // Which relation values the dialog gets depends on the mode; see EmployeeOf.
            var employee = EmployeeOf(remark);
            // This activity is passed as the dialog's delete listener, so removing the attachment
            // ends in OnDeleteAttachment reloading the list.
            DocumentPreviewFragmentDialog documentPreviewFragmentDialog = new DocumentPreviewFragmentDialog(true, documentName, remark.AssessmentById,
                employee.empRelation, employee.departmentId, employee.teamType, employee.protectionLevel, this);
            documentPreviewFragmentDialog.Show(SupportFragmentManager, "documentPreviewDialog");
        }

        public void OnDeleteAttachment()
        {
            // Redraws the rows from the local database after the preview dialog reports a
            // deletion.
            SetAdapter();
        }

        public void OnEditClick(int position)
        {
            Remark remark = _remarkList[position];
            var employee = EmployeeOf(remark);
            // The dialog gets the stored row's local Id; the edited comment comes back through
            // EditComment.
            EditCommentFragmentDialog editCommentFragmentDialog = new EditCommentFragmentDialog(remark.Id, employee.empRelation,
                employee.departmentId, employee.teamType, employee.protectionLevel);
            editCommentFragmentDialog.Show(SupportFragmentManager, "editCommentDialog");
        }

        public void OnDeleteClick(int position)
        {
            Remark remark = _remarkList[position];
            AndroidX.AppCompat.App.AlertDialog.Builder alertDialog = new AndroidX.AppCompat.App.AlertDialog.Builder(this, Resource.Style.AppCompatAlertDialogStyle);
            alertDialog.SetTitle("Are you sure you want to delete this comment?");
            // The row is captured when the dialog opens, so the delete acts on it even if the list
            // reloads before Yes is tapped.
            alertDialog.SetPositiveButton("Yes", (s, e) => ServiceCallDeleteComment(remark));
            alertDialog.SetNegativeButton("No", (s, e) => { });
            RunOnUiThread(() => alertDialog.Show());
        }

        /// <summary>
        /// The send action of a row shows only for a draft: it publishes the draft.
        /// </summary>
        public void OnSendClick(int position)
        {
            // Kept in a field because the publish chain spans dialogs and async calls that all
            // read it.
            _selectedRemark = _remarkList[position];
            ServiceCallEmailPreview();
        }

        public void OnSendCommentClick(int position, int remarkId)
        {
            // The int is cast straight to Comment, so it must be one of that enum's values; any
            // value other than Performance, Attitude or Maintenance is treated as general
            // downstream.
            ServiceCallSendComment(_remarkList[position], (Comment)remarkId);
        }

        #endregion

        public async Task EditComment(ModelEditCommentRequest modelEditCommentRequest)
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);
                    // The request arrives ready-made; this method only sends it and stores the
                    // reply.
                    ModelDeleteAttachmentResponse response = await App.ApiCallHelper.EditCommentApiCall(SharedPreference.GetString(this, "authorizationKey"), modelEditCommentRequest);
                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        // The stored comment takes the server's copy; the relation to the viewer
                        // is known only here.
                        Remark stored = _remarkList.First(r => r.AssessmentId == modelEditCommentRequest.AssessmentId);
                        Remark remark = response.Remark;
                        // Carrying over the local Id makes UpdateAsync overwrite the same row; the
                        // lookup above throws when no stored comment has this AssessmentId, which
                        // ends in the generic error toast.
                        remark.Id = stored.Id;
                        // These three are restored from the stored row so the viewer's relation
                        // and spark setting survive the overwrite.
                        remark.EmpRelation = stored.EmpRelation;
                        remark.TeamType = stored.TeamType;
                        remark.SendSpark = stored.SendSpark;
                        await App.Database.UpdateAsync(remark);
                        ToastWrapper.ShowToast(this, response.Message);
                        SetAdapter();
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        if (await App.RefreshAuthorityToken.RefreshToken(this))
                        {
                            // Awaited, unlike the retries in the async void methods, so a caller
                            // awaiting EditComment also waits for the retried edit.
                            await EditComment(modelEditCommentRequest);
                        }
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode || response.Status == AppConstant.PermissionChangedStatusCode)
                    {
                        SignOut signOut = new SignOut(this);
                        signOut.ShowAlert(response.Message);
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
                ToastWrapper.ShowToast(this, "Sorry, please try again. If the issue continues please contact support@company.example");
                Console.WriteLine(ex.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }

        /// <summary>
        /// Deletes the performance, attitude and maintenance comments of the row (the general
        /// comment stays, as the adapter's delete permission assumes).
        /// </summary>
        private async void ServiceCallDeleteComment(Remark remark)
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);
                    ModelCommonResponse response = null;
                    // Only areas that have a comment (id not 0) are deleted, one call each,
                    // stopping at the first non-success reply; the general comment's id is never
                    // in this list.
                    foreach (int remarkId in new[] { remark.PerformanceRemarkId, remark.AttitudeRemarkId, remark.MaintenanceRemarkId }.Where(id => id != 0))
                    {
                        // Each call sends the row's assessment and employee plus the signed-in
                        // user id as UpdatedBy.
                        response = await App.ApiCallHelper.DeleteCommentApiCall(SharedPreference.GetString(this, "authorizationKey"), new ModelDeleteCommentRequest
                        {
                            AssessmentId = remark.AssessmentId,
                            EmployeeId = remark.EmpId,
                            RemarkId = remarkId,
                            UpdatedBy = SharedPreference.GetInt(this, "userId")
                        });
                        if (response.Status != AppConstant.SuccessStatusCode)
                        {
                            break;
                        }
                    }
                    // Null only when all three ids were 0: no call was made, so the method returns
                    // silently and finally just dismisses the progress.
                    if (response is null)
                    {
                        return;
                    }
                    // response is the last reply; for example, performance succeeds and attitude
                    // fails, so this tests the attitude reply and the local row keeps all three
                    // comments.
                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        // Chained assignment nulls the text, document name and cloud path of each
                        // deleted area; the ids go back to 0 so the loop above skips them next
                        // time.
                        remark.Performance = remark.PerformanceDocumentName = remark.PerformanceCloudFilePath = null;
                        remark.Attitude = remark.AttitudeDocumentName = remark.AttitudeCloudFilePath = null;
                        remark.Maintenance = remark.MaintenanceDocumentName = remark.MaintenanceCloudFilePath = null;
                        remark.PerformanceRemarkId = remark.AttitudeRemarkId = remark.MaintenanceRemarkId = 0;
                        await App.Database.UpdateAsync(remark);
                        ToastWrapper.ShowToast(this, response.Message);
                        SetAdapter();
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        if (await App.RefreshAuthorityToken.RefreshToken(this))
                        {
                            // The retry starts again from the first nonzero id with the same
                            // captured row.
                            ServiceCallDeleteComment(remark);
                        }
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode || response.Status == AppConstant.PermissionChangedStatusCode)
                    {
                        SignOut signOut = new SignOut(this);
                        signOut.ShowAlert(response.Message);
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
                ToastWrapper.ShowToast(this, "Sorry, please try again. If the issue continues please contact support@company.example");
                Console.WriteLine(ex.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }

        /// <summary>
        /// Mails one area's comment to the employee; the area is then marked sent (2).
        /// </summary>
        private async void ServiceCallSendComment(Remark remark, Comment comment)
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);
                    // The request names one remark, so each area's comment is sent separately.
                    SendEvaluationCommentRequestModel request = new SendEvaluationCommentRequestModel
                    {
                        AssessmentId = remark.AssessmentId,
                        EmployeeId = remark.EmpId,
                        RemarkId = comment switch
                        {
                            Comment.Performance => remark.PerformanceRemarkId,
                            Comment.Attitude => remark.AttitudeRemarkId,
                            Comment.Maintenance => remark.MaintenanceRemarkId,
                            _ => remark.GeneralRemarkId
                        },
                        UpdatedBy = SharedPreference.GetInt(this, "userId")
                    };
                    ModelCommonResponse response = await App.ApiCallHelper.SendEvaluationComment(SharedPreference.GetString(this, "authorizationKey"), request);
                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        // Only the sent area's flag becomes 2; the other areas keep their values.
                        switch (comment)
                        {
                            case Comment.Performance: remark.IsPerformanceCommentSend = 2; break;
                            case Comment.Attitude: remark.IsAttitudeCommentSend = 2; break;
                            case Comment.Maintenance: remark.IsMaintenanceCommentSend = 2; break;
                            default: remark.IsGeneralRemarkSend = 2; break;
                        }
                        await App.Database.UpdateAsync(remark);
                        ToastWrapper.ShowToast(this, response.Message);
                        // Reloads so the row shows the area as sent.
                        SetAdapter();
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        if (await App.RefreshAuthorityToken.RefreshToken(this))
                        {
                            ServiceCallSendComment(remark, comment);
                        }
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode || response.Status == AppConstant.PermissionChangedStatusCode)
                    {
                        SignOut signOut = new SignOut(this);
                        signOut.ShowAlert(response.Message);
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
                ToastWrapper.ShowToast(this, "Sorry, please try again. If the issue continues please contact support@company.example");
                Console.WriteLine(ex.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }

        #region Publishing a draft

        /// <summary>
        /// The preview holds the evaluation e-mail; an employee who may not be sent one gets the
        /// draft published without it.
        /// </summary>
        private async void ServiceCallEmailPreview()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);
                    // The preview is requested by the draft's assessment and employee ids.
                    ModelAssessmentResponse response = await App.ApiCallHelper.GetEmailPreview(SharedPreference.GetString(this, "authorizationKey"), _selectedRemark.AssessmentId, _selectedRemark.EmpId);
                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        // Only the first score card of the reply is used; an empty list throws and
                        // ends in the generic error toast.
                        _scoreCardData = response.ScoreCardDataList[0];
                        if (_scoreCardData.SendTrigger)
                        {
                            // The e-mail content is written to a file whose path the dialog loads;
                            // this activity is passed as its cancel listener, so cancelling still
                            // publishes, without the e-mail.
                            string path = GenerateEmailTemplate.GenerateEmailTemplateFile(_scoreCardData.EmailContent);
                            EmailContentFragmentDialog emailContentFragmentDialog = new EmailContentFragmentDialog(false, path, this);
                            emailContentFragmentDialog.Show(SupportFragmentManager, "dialogEmailManager");
                        }
                        else
                        {
                            // No dialog: publishing goes ahead at once and records that no e-mail
                            // was sent.
                            ServiceCallPublishAssessment((int)IsEmailSentForSparkEvaluation.NotSent);
                        }
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        if (await App.RefreshAuthorityToken.RefreshToken(this))
                        {
                            ServiceCallEmailPreview();
                        }
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode || response.Status == AppConstant.PermissionChangedStatusCode)
                    {
                        SignOut signOut = new SignOut(this);
                        signOut.ShowAlert(response.Message);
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
                ToastWrapper.ShowToast(this, "Sorry, please try again. If the issue continues please contact support@company.example");
                Console.WriteLine(ex.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }

        public void SendEmail()
        {
            // Publishes with the e-mail marked as sent; the flag is the only difference from
            // OnCancelEmail.
            ServiceCallPublishAssessment((int)IsEmailSentForSparkEvaluation.Sent);
        }

        public void OnCancelEmail()
        {
            // Cancelling still publishes the draft, only with the e-mail marked as not sent.
            ServiceCallPublishAssessment((int)IsEmailSentForSparkEvaluation.NotSent);
        }

        /// <summary>
        /// Publishes the draft as it stands now; its score card is kept for the score screen.
        /// </summary>
        private async void ServiceCallPublishAssessment(int isTriggerSent)
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);
                    // The draft's fields reach the request through a JSON round trip by property
                    // name; the author, creator, date and e-mail flag are then set for this
                    // publish.
                    PublishAssessmentRequestModel request = JsonConvert.DeserializeObject<PublishAssessmentRequestModel>(JsonConvert.SerializeObject(_selectedRemark));
                    request.AssessmentBy = SharedPreference.GetInt(this, "userId");
                    request.CreatedBy = SharedPreference.GetInt(this, "userId");
                    // en-US with a fixed pattern gives month-day-year and a 24-hour clock whatever
                    // the device locale.
                    request.AssessmentDate = DateTime.Now.ToString("MM-dd-yyyy HH:mm:ss", new CultureInfo("en-US"));
                    request.IsTriggerSent = isTriggerSent;
                    ModelAssessmentResponse response = await App.ApiCallHelper.PublishAssessment(SharedPreference.GetString(this, "authorizationKey"), request);
                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        // The score table is emptied first so it holds only this card; the clear
                        // runs before the card is read, so a failure below leaves it empty.
                        await App.Database.ClearTable("ScoreCardDetail");
                        // An empty card list throws into the generic error toast, and the draft
                        // stays in the local table because the delete below is not reached.
                        ScoreCardData scoreCardData = response.ScoreCardDataList[0];
                        // The employee's name and permission values are copied from the draft onto
                        // the card before it is stored; AssessmentDate is RatingDate rendered as
                        // MM/dd/yyyy.
                        scoreCardData.FirstName = _selectedRemark.EmpFirstName;
                        scoreCardData.LastName = _selectedRemark.EmpLastName;
                        scoreCardData.AssessmentDate = scoreCardData.RatingDate.ToString("MM/dd/yyyy");
                        scoreCardData.EmpRelation = _selectedRemark.EmpRelation;
                        scoreCardData.DepartmentId = _selectedRemark.DepartmentId;
                        scoreCardData.TeamType = _selectedRemark.TeamType;
                        scoreCardData.SendSpark = _selectedRemark.SendSpark;
                        scoreCardData.ProtectionLevel = _selectedRemark.ProtectionLevel;
                        scoreCardData.JoiningDate = _selectedRemark.JoiningDate;
                        await App.Database.InsertAsync(scoreCardData);
                        // The published draft leaves the local table, but the list is not redrawn
                        // because the survey or score screen takes over.
                        await App.Database.DeleteAsync(_selectedRemark);
                        ToastWrapper.ShowToast(this, response.Message);
                        // The survey flags come from the published card, not from the draft.
                        OpenSurveyScreen(scoreCardData.IsSurveyActive, scoreCardData.IsSurveyMandatory);
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        if (await App.RefreshAuthorityToken.RefreshToken(this))
                        {
                            // The retry rebuilds the request from _selectedRemark and uses the
                            // same e-mail flag.
                            ServiceCallPublishAssessment(isTriggerSent);
                        }
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode || response.Status == AppConstant.PermissionChangedStatusCode)
                    {
                        SignOut signOut = new SignOut(this);
                        signOut.ShowAlert(response.Message);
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
                ToastWrapper.ShowToast(this, "Sorry, please try again. If the issue continues please contact support@company.example");
                Console.WriteLine(ex.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }

        /// <summary>
        /// As after an evaluation: a mandatory survey opens directly, an optional one asks first.
        /// </summary>
        private void OpenSurveyScreen(bool isSurveyActive, bool isSurveyMandatory)
        {
            // Three outcomes: no active survey goes straight to scores; a mandatory one loads
            // without asking; an optional one asks first, in a dialog that cannot be cancelled, so
            // the user must pick.
            if (!isSurveyActive)
            {
                GoToScoreScreen();
                return;
            }
            if (isSurveyMandatory)
            {
                ServiceCallGetSurvey(true);
                return;
            }
            AndroidX.AppCompat.App.AlertDialog.Builder alert = new AndroidX.AppCompat.App.AlertDialog.Builder(this, Resource.Style.AlertDialogStyle);
            alert.SetTitle("Do you want to participate in a brief survey?");
            alert.SetCancelable(false);
            alert.SetPositiveButton("Yes", (s, e) => ServiceCallGetSurvey(false));
            alert.SetNegativeButton("No", (s, e) => GoToScoreScreen());
            RunOnUiThread(() => alert.Show());
        }

        private async void ServiceCallGetSurvey(bool isSurveyMandatory)
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);
                    SurveyResponseModel response = await App.ApiCallHelper.GetCurrentActiveSurvey(SharedPreference.GetString(this, "authorizationKey"));
                    // A success reply without survey data falls to the last branch: toast, then
                    // the score screen.
                    if (response.Status == AppConstant.SuccessStatusCode && response.SurveyData != null)
                    {
                        _surveyId = response.SurveyData.SurveyId;
                        // The list and empty message are hidden and the fragment is shown in their
                        // place within this activity.
                        _commentsRecyclerView.Visibility = ViewStates.Gone;
                        _noCommentsTextView.Visibility = ViewStates.Gone;
                        _surveyFrameLayout.Visibility = ViewStates.Visible;
                        _titleTextView.Text = "Survey";
                        // The mandatory flag is passed on to the fragment; the answers come back
                        // through SubmitSurvey.
                        SurveyFragment surveyFragment = new SurveyFragment(response.SurveyData.SurveyWiseQuestions, response.SurveyData.SurveyName,
                            response.SurveyData.Description, isSurveyMandatory, true);
                        // Replace swaps out any earlier fragment in the survey frame.
                        SupportFragmentManager.BeginTransaction().Replace(Resource.Id.surveyFrameLayout, surveyFragment, "fragmentSurvey").Commit();
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        if (await App.RefreshAuthorityToken.RefreshToken(this))
                        {
                            ServiceCallGetSurvey(isSurveyMandatory);
                        }
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode || response.Status == AppConstant.PermissionChangedStatusCode)
                    {
                        SignOut signOut = new SignOut(this);
                        signOut.ShowAlert(response.Message);
                    }
                    else
                    {
                        ToastWrapper.ShowToast(this, response.Message);
                        // An error still lets the user move on to scores, while the sign-out and
                        // offline branches leave the screen as it is.
                        GoToScoreScreen();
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

        public void SubmitSurvey(List<SurveyQuestionAnswer> surveyQuestionAnswers)
        {
            // EmpId is the signed-in user's employee id from preferences, not the evaluated
            // employee; SubmissionDate uses the same en-US pattern as the publish date.
            _surveyFormRequest = new SurveyFormRequest()
            {
                EmpId = SharedPreference.GetInt(this, "employeeId"),
                CreatedBy = SharedPreference.GetInt(this, "userId"),
                SurveyId = _surveyId,
                SubmissionDate = DateTime.Now.ToString("MM-dd-yyyy HH:mm:ss", new CultureInfo("en-US")),
                SurveyQuestionAnswers = surveyQuestionAnswers
            };
            ServiceCallSubmitSurveyForm();
        }

        private async void ServiceCallSubmitSurveyForm()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);
                    ModelCommonResponse response = await App.ApiCallHelper.SubmitSurveyForm(SharedPreference.GetString(this, "authorizationKey"), _surveyFormRequest);
                    if (response.Status == AppConstant.SuccessStatusCode)
                    {
                        ToastWrapper.ShowToast(this, response.Message);
                        // Only a successful submission leads on to the score screen; errors leave
                        // the survey open.
                        GoToScoreScreen();
                    }
                    else if (response.Status == AppConstant.UnAuthorizedStatusCode)
                    {
                        if (await App.RefreshAuthorityToken.RefreshToken(this))
                        {
                            ServiceCallSubmitSurveyForm();
                        }
                    }
                    else if (response.Status == AppConstant.UnAuthorizedAccessStatusCode || response.Status == AppConstant.PermissionChangedStatusCode)
                    {
                        SignOut signOut = new SignOut(this);
                        signOut.ShowAlert(response.Message);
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
                ToastWrapper.ShowToast(this, "Sorry, please try again. If the issue continues please contact support@company.example");
                Console.WriteLine(ex.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }

        /// <summary>
        /// The score screen goes back to a fresh main screen, so this one closes.
        /// </summary>
        public void GoToScoreScreen()
        {
            // Finish removes this screen, so back from the score screen does not return to the
            // published draft.
            StartActivity(new Intent(this, typeof(ScoreActivity)));
            Finish();
        }

        #endregion
    }
}
