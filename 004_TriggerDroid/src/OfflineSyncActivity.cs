/*
 * Uploads the locally stored sparks and then the evaluations when the device is online, sending
 * one request per row. A row is deleted once the server accepts it; otherwise it is marked with
 * IsError and the server's message and kept, so the next press retries only what remains. A 401,
 * 402 or 403 on any request stops the pass through IsSessionValid, which after a successful token
 * refresh starts SyncServiceCall again from the top. The two local broadcasts that make the lists
 * reload are sent only after both loops finish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.LocalBroadcastManager.Content;
using Plugin.Connectivity;

namespace Trigger.Droid
{
    /// <summary>
    /// Sparks and evaluations saved offline (OfflineSyncFragment). The sync icon sends them; each
    /// one the server takes leaves the local tables, a refused one keeps its error, and the lists
    /// hear "OfflineSparkReceiver" / "OfflineEvaluationReceiver" to read the tables again.
    /// </summary>
    [Activity(Label = "OfflineSyncActivity", MainLauncher = false, Theme = "@style/MyTheme", ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait)]
    public class OfflineSyncActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_offline_sync);

            FindViewById<ImageView>(Resource.Id.backButton).Click += (s, e) => OnBackPressed();
            FindViewById<ImageView>(Resource.Id.SyncImageview).Click += async (s, e) => await SyncServiceCall();

            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.offlineFrameLayout, new OfflineSyncFragment()).Commit();
        }

        private async Task SyncServiceCall()
        {
            try
            {
                if (CrossConnectivity.Current.IsConnected)
                {
                    Progress.Show(this);
                    // The key is read once per pass; a rerun after a token refresh reads the new
                    // key.
                    string key = SharedPreference.GetString(this, "authorizationKey");

                    // Each table is read into a list before its loop, so deleting or updating rows
                    // inside the loop does not change what is iterated. RemoveEmptyEntries turns
                    // "3,,4," into [3, 4]. An entry that is not a number makes int.Parse throw,
                    // which ends the whole pass in the catch block, and rows handled before it
                    // keep their new state.
                    foreach (AddNewSparkRequestModel spark in await App.Database.GetAllRecord<AddNewSparkRequestModel>())
                    {
                        // The recipients are kept as text ("3,4"); the request carries them as a list.
                        spark.EmpIds = spark.EmpIdList.Split(',', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();
                        spark.IsOfflineSync = 1;
                        spark.DeviceType = "Android";
                        OfflineSparkResponseModel response = await App.ApiCallHelper.OfflineSparkApiCall(key, spark);
                        // A session failure returns at once. This row and every later row,
                        // evaluations included, stay as they were, and no broadcast is sent.
                        if (!await IsSessionValid(response.Status, response.Message))
                        {
                            return;
                        }
                        // A success status is not enough on its own: the returned data must also
                        // have IsError false before the row is removed.
                        if (response.Status == AppConstant.SuccessStatusCode && !response.SparkData.IsError)
                        {
                            await App.Database.DeleteAsync(spark);
                        }
                        else
                        {
                            spark.IsError = true;
                            // The server's per-row error is preferred; when the response carries
                            // no SparkData, the general message is stored instead.
                            spark.Error = response.SparkData?.ErrorMsg ?? response.Message;
                            await App.Database.UpdateAsync(spark);
                        }
                    }

                    // All answer rows are loaded once and matched in memory. For example, with
                    // answers for AssessmentIds 1, 1 and 2, evaluation 1 receives two answers and
                    // evaluation 2 receives one.
                    List<AssessmentDetail> assessmentDetails = await App.Database.GetAllRecord<AssessmentDetail>();
                    foreach (ModelAssessmentRequest assessment in await App.Database.GetAllRecord<ModelAssessmentRequest>())
                    {
                        // The answers were stored apart, under the evaluation's local AssessmentId.
                        assessment.AssessmentDetailList = assessmentDetails.Where(d => d.AssessmentId == assessment.AssessmentId).ToList();
                        assessment.IsOfflineSync = 1;
                        assessment.DeviceType = "Android";
                        OfflineAssessmentResponse response = await App.ApiCallHelper.OfflineAssessmentApiCall(key, assessment);
                        if (!await IsSessionValid(response.Status, response.Message))
                        {
                            return;
                        }
                        // The same two-part test as for sparks applies: a success status and no
                        // error flag on the returned data.
                        if (response.Status == AppConstant.SuccessStatusCode && !response.OfflineAssessmentData.IsError)
                        {
                            // Only the evaluation row goes: its answer rows have no key, as after an
                            // online submit.
                            await App.Database.DeleteAsync(assessment);
                        }
                        else
                        {
                            assessment.IsError = true;
                            // The refusal text goes into ErrorMessage, the evaluation model's own
                            // field for it.
                            assessment.ErrorMessage = response.OfflineAssessmentData?.ErrorMsg ?? response.Message;
                            await App.Database.UpdateAsync(assessment);
                        }
                    }

                    // Reached only when both loops end without a session stop.
                    LocalBroadcastManager localBroadcastManager = LocalBroadcastManager.GetInstance(this);
                    localBroadcastManager.SendBroadcast(new Intent("OfflineSparkReceiver"));
                    localBroadcastManager.SendBroadcast(new Intent("OfflineEvaluationReceiver"));
                }
                else
                {
                    // Offline, nothing is read or sent, and the stored rows stay untouched.
                    ToastWrapper.ShowToast(this, "Please check your network connection!");
                }
            }
            catch (Exception exception)
            {
                // Any exception from the database, the API helper or parsing ends up here; rows
                // handled before it keep whatever state they were given.
                ToastWrapper.ShowToast(this, "Sorry, please try again. If the issue continues please contact support@helpdesk.example");
                Console.WriteLine(exception.Message);
            }
            finally
            {
                // Runs on every exit path, including the early returns after a session failure.
                Progress.Dismiss();
            }
        }

        /// <summary>
        /// After a 401 the token is refreshed and the whole sync runs again; 402 and 403 end the
        /// session. Either way the current pass stops.
        /// </summary>
        private async Task<bool> IsSessionValid(int status, string message)
        {
            // The rerun is awaited inside this call, so the outer pass waits for the complete
            // second pass and then stops, because false is returned. If the refresh fails, the
            // pass simply stops.
            if (status == AppConstant.UnAuthorizedStatusCode)
            {
                if (await App.RefreshAuthorityToken.RefreshToken(this))
                {
                    await SyncServiceCall();
                }
                return false;
            }
            // Both status codes show the sign-out alert with the server's message, and the pass
            // stops.
            if (status == AppConstant.UnAuthorizedAccessStatusCode || status == AppConstant.PermissionChangedStatusCode)
            {
                new SignOut(this).ShowAlert(message);
                return false;
            }
            return true;
        }
    }
}
