/*
 * Handles an opened notification by reading the notification type, employee id, survey id and a
 * list-origin flag from the intent extras. Depending on the type, it loads a global assessment
 * survey, the company's work locations or today's work status survey from the API and shows the
 * result in a dialog fragment. SubmitSurvey and SubmitLocation store a request in a field and post
 * it, and SurveyCancelClick closes the screen. Every service call follows the same pattern: check
 * connectivity, show progress, then branch on the response status to show the result, refresh the
 * token and repeat the call, sign out, or toast the message. Because requests are kept in fields,
 * a retry after a token refresh resends the same data.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.AppCompat.App;
using Plugin.Connectivity;
using static AndroidX.AppCompat.App.AppCompatDelegate;

namespace Trigger.Droid
{
    [Activity(Label = "NotificationHandlerActivity", MainLauncher = false, Theme = "@style/MyTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class NotificationHandlerActivity : AppCompatActivity
    {
        /// <summary>
        /// Read from the intent extras; it selects which request OnCreate starts.
        /// </summary>
        private int _notificationType;
        private int _triggerEmpId;
        /// <summary>
        /// Survey to load or submit. It is set from the extras and replaced by the id the work
        /// status survey call returns, so SubmitSurvey sends the survey that was actually shown.
        /// </summary>
        private int _surveyId;
        /// <summary>
        /// Codes passed to RefreshToken to name the call to repeat. The five values are distinct,
        /// which the comparison chain in RefreshToken relies on.
        /// </summary>
        private int _submitSurvey = 1;
        private int _getGlobalSurvey = 2;
        private int _getWorkLocation = 3;
        private int _submitWorkLocationApi = 4;
        private int _getWorkStatusSurvey = 5;

        /// <summary>
        /// When true, closing the form only finishes this activity; when false, MainActivity is
        /// opened first.
        /// </summary>
        private bool _isFromSurveyList;
        /// <summary>
        /// Built by SubmitSurvey and kept so that ServiceCallSubmitSurveyForm can resend it after a
        /// token refresh.
        /// </summary>
        private SurveyFormRequest _surveyFormRequest;
        /// <summary>
        /// Built by SubmitLocation and kept for the same resend after a token refresh.
        /// </summary>
        private SubmitWorkLocation _submitWorkLocation;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Night mode is set before base.OnCreate, so the theme is already in place when the
            // activity is created.
            SetTheme();
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.notification_handler);

            // Missing keys read as 0 or false, the Bundle defaults. Exceptions are only logged, so
            // the activity still opens.
            try
            {
                if (Intent.Extras != null)
                {
                    _notificationType = Intent.Extras.GetInt("notificationType");
                    _triggerEmpId = Intent.Extras.GetInt("empId");
                    _surveyId = Intent.Extras.GetInt("SurveyId");
                    _isFromSurveyList = Intent.Extras.GetBoolean("IsFromSurveyList");
                }
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.ToString());
            }

            //Appfeature notification
            if (_notificationType == (int)NotificationType.GlobalAssessment)
            {
                ServiceCallGetGlobalAssessmentSurvey();
            }
            else if (_notificationType == (int)NotificationType.UpdateWorkLocation)
            {
                ServiceCallGetWorkLocation();
            }
            else if (_notificationType == (int)NotificationType.UpdateSurveyForm)
            {
                ServiceCallGetWorkStatusSurvey();
            }
        }

        private void SetTheme()
        {
            // DefaultNightMode is process-wide in AppCompat, so this choice also applies to other
            // activities.
            if (SharedPreference.GetBoolean(this, "DarkMode"))
            {
                DefaultNightMode = AppCompatDelegate.ModeNightYes;
            }
            else
            {
                DefaultNightMode = AppCompatDelegate.ModeNightNo;
            }
        }

        /// <summary>
        /// Submit the survey result
        /// </summary>
        /// <param name="SurveyQuestionAnswers"></param>
        public void SubmitSurvey(List<SurveyQuestionAnswer> SurveyQuestionAnswers)
        {
            // Employee and user ids come from stored preferences, not from the intent. The date is
            // formatted with the en-US culture so the separators and digits stay the same whatever
            // the device locale is.
            _surveyFormRequest = new SurveyFormRequest
            {
                EmpId = SharedPreference.GetInt(this, "employeeId"),
                CreatedBy = SharedPreference.GetInt(this, "userId"),
                SurveyId = _surveyId,
                SubmissionDate = DateTime.Now.ToString("MM-dd-yyyy HH:mm:ss", new CultureInfo("en-US")),
                SurveyQuestionAnswers = SurveyQuestionAnswers
            };
            ServiceCallSubmitSurveyForm();
        }

        /// <summary>
        /// Close the survey form
        /// </summary>
        public void SurveyCancelClick()
        {
            // When opened from the survey list, finishing is enough. Otherwise MainActivity is
            // started first so the user still lands on the main screen.
            if (!_isFromSurveyList)
            {
                StartActivity(new Intent(this, (typeof(MainActivity))));
            }
            Finish();
        }

        /// <summary>
        /// Submit the location for work from home
        /// </summary>
        /// <param name="selectedWorkLocationId"></param>
        public void SubmitLocation(int selectedWorkLocationId)
        {
            // BActive is true for every new submission, and WorkDate uses the same en-US format as
            // the survey submission date.
            _submitWorkLocation = new SubmitWorkLocation
            {
                BActive = true,
                CreatedBy = SharedPreference.GetInt(this, "userId"),
                EmpId = SharedPreference.GetInt(this, "employeeId"),
                WorkDate = DateTime.Now.ToString("MM-dd-yyyy HH:mm:ss", new CultureInfo("en-US")),
                WorkLocationId = selectedWorkLocationId
            };
            ServiceCallSubmitWorkLocation();
        }

        public override void OnBackPressed()
        {
            base.OnBackPressed();
            // MainActivity is started whatever base.OnBackPressed did, and Finish makes sure this
            // activity closes.
            StartActivity(new Intent(this, (typeof(MainActivity))));
            Finish();
        }

        /// <summary>
        /// Service call to get the survey form for notificationType = AssignedGlobalAssessmentSurvey
        /// </summary>
        public async void ServiceCallGetGlobalAssessmentSurvey()
        {
            try
            {
                // When offline, only a toast is shown and nothing is retried.
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);

                    var responseModel =
                        await App.ApiCallHelper.GetGlobalAssessmentSurvey(SharedPreference.GetString(this, "authorizationKey"), _surveyId, SharedPreference.GetInt(this, "employeeId"));

                    if (responseModel.Status == AppConstant.SuccessStatusCode)
                    {
                        // A successful response without SurveyData shows nothing, and the finally
                        // block still dismisses progress.
                        if (responseModel.SurveyData != null)
                        {
                            // Progress is dismissed before the dialog is shown, so the indicator
                            // does not sit over it.
                            Progress.Dismiss();
                            var surveyFragment = new SurveyFragmentDialog(responseModel.SurveyData.SurveyWiseQuestions, responseModel.SurveyData.SubmittedSurveyAnswerDetails, responseModel.SurveyData.SurveyName, false, responseModel.SurveyData.Description);
                            surveyFragment.Show(SupportFragmentManager, "TagSurvey");
                        }
                    }
                    else if (responseModel.Status == AppConstant.UnAuthorizedStatusCode)
                    { //Refresh token
                        // RefreshToken is not awaited, so the finally block dismisses progress
                        // first. After a successful refresh, RefreshToken reruns this method,
                        // which shows progress again.
                        RefreshToken(_getGlobalSurvey);
                    }
                    else if (responseModel.Status == AppConstant.UnAuthorizedAccessStatusCode || responseModel.Status == AppConstant.PermissionChangedStatusCode)
                    { //Sign Out
                        // Unauthorized access or a permissions change ends the session through
                        // SignOut, with the server's message.
                        SignOut signOut = new SignOut(this);
                        signOut.ShowAlert(responseModel.Message);
                    }
                    else
                    {
                        ToastWrapper.ShowToast(this, responseModel.Message);
                        // Any other status shows the server message and then closes the screen the
                        // same way a cancel does.
                        SurveyCancelClick();
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(this, "Please check your network connection!");
                }

            }
            catch (Exception ex)
            {
                // Any exception, including one from a null response, is reported by toast and
                // logged, and progress is still dismissed in finally.
                ToastWrapper.ShowToast(this, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                System.Console.WriteLine(ex.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }

        /// <summary>
        /// Service call to get token
        /// </summary>
        /// <param name="serviceCall">
        /// The service call to repeat after the token is refreshed
        /// </param>
        async void RefreshToken(int serviceCall)
        {
            // Runs the shared token refresh. If it fails, no call is repeated and nothing else
            // happens here.
            var response = await App.RefreshAuthorityToken.RefreshToken(this);
            if (response)
            {
                // Each code maps to exactly one service call, and an unrecognized code does
                // nothing.
                if (serviceCall == _submitSurvey)
                {
                    ServiceCallSubmitSurveyForm();
                }
                else if (serviceCall == _getGlobalSurvey)
                {
                    ServiceCallGetGlobalAssessmentSurvey();
                }
                else if (serviceCall == _getWorkLocation)
                {
                    ServiceCallGetWorkLocation();
                }
                else if (serviceCall == _submitWorkLocationApi)
                {
                    ServiceCallSubmitWorkLocation();
                }
                else if (serviceCall == _getWorkStatusSurvey)
                {
                    ServiceCallGetWorkStatusSurvey();
                }
            }
        }

        /// <summary>
        /// Service call to get the workLocation
        /// </summary>
        public async void ServiceCallGetWorkLocation()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);

                    // Locations are requested for the company stored in preferences, not for the
                    // employee.
                    var responseModel =
                        await App.ApiCallHelper.GetWorkLocationApi(SharedPreference.GetString(this, "authorizationKey"), SharedPreference.GetInt(this, "companyId"));

                    if (responseModel.Status == AppConstant.SuccessStatusCode)
                    {
                        // A missing or empty location list shows no dialog, and no message either.
                        if (responseModel.WorkLocationData != null && responseModel.WorkLocationData.Count > 0)
                        {
                            // SubmitLocation takes the id of the location chosen from this list.
                            var locationFragment = new SelectWorkLocationDialogFragment(responseModel.WorkLocationData);
                            locationFragment.Show(SupportFragmentManager, "TagWorkLocation");
                        }
                    }
                    else if (responseModel.Status == AppConstant.UnAuthorizedStatusCode)
                    { //Refresh token
                        RefreshToken(_getWorkLocation);
                    }
                    else if (responseModel.Status == AppConstant.UnAuthorizedAccessStatusCode || responseModel.Status == AppConstant.PermissionChangedStatusCode)
                    { //Sign Out
                        SignOut signOut = new SignOut(this);
                        signOut.ShowAlert(responseModel.Message);
                    }
                    else
                    {
                        ToastWrapper.ShowToast(this, responseModel.Message);
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(this, "Please check your network connection!");
                }

            }
            catch (Exception ex)
            {
                ToastWrapper.ShowToast(this, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                System.Console.WriteLine(ex.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }

        /// <summary>
        /// Service call to get survey form for notificationType = Survey while Flash survey
        /// </summary>
        public async void ServiceCallGetWorkStatusSurvey()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);

                    // Asks for the survey for today's date as month-day-year, formatted with the
                    // device's current culture.
                    var responseModel =
                        await App.ApiCallHelper.GetWorkStatusSurvey(SharedPreference.GetString(this, "authorizationKey"),
                            SharedPreference.GetInt(this, "employeeId"), DateTime.Now.ToString("MM-dd-yyyy"));

                    if (responseModel.Status == AppConstant.SuccessStatusCode)
                    {
                        if (responseModel.SurveyData != null)
                        {
                            // The returned survey id replaces the one from the extras, so a later
                            // SubmitSurvey refers to this survey.
                            _surveyId = responseModel.SurveyData.SurveyId;
                            Progress.Dismiss();
                            var surveyFragment = new SurveyFragmentDialog(responseModel.SurveyData.SurveyWiseQuestions, responseModel.SurveyData.SubmittedSurveyAnswerDetails, responseModel.SurveyData.SurveyName, false, responseModel.SurveyData.Description);
                            surveyFragment.Show(SupportFragmentManager, "TagSurvey");
                        }
                    }
                    else if (responseModel.Status == AppConstant.UnAuthorizedStatusCode)
                    { //Refresh token
                        RefreshToken(_getWorkStatusSurvey);
                    }
                    else if (responseModel.Status == AppConstant.UnAuthorizedAccessStatusCode || responseModel.Status == AppConstant.PermissionChangedStatusCode)
                    { //Sign Out
                        SignOut signOut = new SignOut(this);
                        signOut.ShowAlert(responseModel.Message);
                    }
                    else
                    {
                        ToastWrapper.ShowToast(this, responseModel.Message);
                        // On other statuses this path always returns to MainActivity and ignores
                        // _isFromSurveyList, unlike the global survey path, which goes through
                        // SurveyCancelClick.
                        StartActivity(new Intent(this, (typeof(MainActivity))));
                        Finish();
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(this, "Please check your network connection!");
                }
            }
            catch (Exception ex)
            {
                ToastWrapper.ShowToast(this, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                System.Console.WriteLine(ex.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }

        /// <summary>
        /// Service call to submit survey form
        /// </summary>
        public async void ServiceCallSubmitSurveyForm()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);

                    var responseModel =
                        await App.ApiCallHelper.SubmitSurveyForm(SharedPreference.GetString(this, "authorizationKey"), _surveyFormRequest);

                    if (responseModel.Status == AppConstant.SuccessStatusCode)
                    {
                        ToastWrapper.ShowToast(this, responseModel.Message);
                        // After a successful submit, the screen closes the same way as a cancel
                        // and respects _isFromSurveyList.
                        SurveyCancelClick();
                    }
                    else if (responseModel.Status == AppConstant.UnAuthorizedStatusCode)
                    { //Refresh token
                        RefreshToken(_submitSurvey);
                    }
                    else if (responseModel.Status == AppConstant.UnAuthorizedAccessStatusCode || responseModel.Status == AppConstant.PermissionChangedStatusCode)
                    { //Sign Out
                        SignOut signOut = new SignOut(this);
                        signOut.ShowAlert(responseModel.Message);
                    }
                    else
                    {
                        // The request stays in _surveyFormRequest, so a later submit call resends
                        // it unchanged.
                        ToastWrapper.ShowToast(this, responseModel.Message);
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(this, "Please check your network connection!");
                }

            }
            catch (Exception ex)
            {
                ToastWrapper.ShowToast(this, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                System.Console.WriteLine(ex.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }

        /// <summary>
        /// Service call to submit work location
        /// </summary>
        public async void ServiceCallSubmitWorkLocation()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);

                    var responseModel =
                        await App.ApiCallHelper.SubmitWorkLocationApi(SharedPreference.GetString(this, "authorizationKey"), _submitWorkLocation);

                    if (responseModel.Status == AppConstant.SuccessStatusCode)
                    {
                        ToastWrapper.ShowToast(this, responseModel.Message);
                        // A successful location submit also closes through SurveyCancelClick.
                        SurveyCancelClick();
                    }
                    else if (responseModel.Status == AppConstant.UnAuthorizedStatusCode)
                    { //Refresh token
                        RefreshToken(_submitWorkLocationApi);
                    }
                    else if (responseModel.Status == AppConstant.UnAuthorizedAccessStatusCode || responseModel.Status == AppConstant.PermissionChangedStatusCode)
                    { //Sign Out
                        SignOut signOut = new SignOut(this);
                        signOut.ShowAlert(responseModel.Message);
                    }
                    else
                    {
                        ToastWrapper.ShowToast(this, responseModel.Message);
                        // Other statuses show the message and always return to MainActivity.
                        StartActivity(new Intent(this, (typeof(MainActivity))));
                        Finish();
                    }
                }
                else
                {
                    ToastWrapper.ShowToast(this, "Please check your network connection!");
                }
            }
            catch (Exception ex)
            {
                ToastWrapper.ShowToast(this, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                System.Console.WriteLine(ex.Message);
            }
            finally
            {
                Progress.Dismiss();
            }
        }
    }
}
