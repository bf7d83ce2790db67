/*
 * Turns typed app requests into HTTP calls on a versioned backend and turns the JSON replies back
 * into model objects. Most typed methods build a relative route by joining their arguments into
 * path segments or a query string. Each one picks an API version string and awaits one of the
 * generic verb wrappers, which pass everything unchanged to the MobileServiceClientHelper made in
 * the constructor. The returned text is then parsed by Json.NET into the method's return type. The
 * only state is that one client, and no method catches exceptions, so request and parsing failures
 * reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

using Newtonsoft.Json;

using Trigger;

namespace Trigger
{
    /// <summary>
    /// Every public method is async and awaits exactly one request. The typed methods never touch
    /// _client directly; they go through the wrappers declared first.
    /// </summary>
    public class ApiCallHelper
    {
        /// <summary>
        /// Set once in the constructor and never reassigned in this class, so every call made
        /// through one ApiCallHelper uses the same client object.
        /// </summary>
        MobileServiceClientHelper _client;
        public ApiCallHelper()
        {
            _client = new MobileServiceClientHelper();
        }
        /// <summary>
        /// Generic POST. It forwards route, version, body and key as given and returns the raw
        /// response text, which the typed methods then deserialize.
        /// </summary>
        public async Task<string> PostAsync(string apiName, string apiVersion, object body, string authorizationKey)
        {
            return await _client.PostAsync(apiName, apiVersion, body, authorizationKey);
        }

        /// <summary>
        /// Takes a complete URL, with no version or key. Only GetCountryCodeApiCall uses it, and it
        /// passes an absolute address.
        /// </summary>
        public async Task<string> GetAsync(string url)
        {
            return await _client.GetAsync(url);
        }

        /// <summary>
        /// GET on a relative route. It serves most read methods here, and several of them have
        /// already appended '?' and a query string to the route.
        /// </summary>
        public async Task<string> GetAsync(string apiName, string apiVersion, string authorizationKey)
        {
            return await _client.GetAsync(apiName, apiVersion, authorizationKey);
        }

        /// <summary>
        /// Generic PUT. The body may be null, as ReadNotificationDataApiCall passes.
        /// </summary>
        public async Task<string> PutAsync(string apiName, string apiVersion, object body, string authorizationKey)
        {
            return await _client.PutAsync(apiName, apiVersion, body, authorizationKey);
        }

        /// <summary>
        /// Body-less DELETE, used by LogoutApiCall, DeleteSparkApiCall and DeleteReactApiCall,
        /// which put their identifiers in the path.
        /// </summary>
        public async Task<string> DeleteAsync(string apiName, string apiVersion, string authorizationKey)
        {
            return await _client.DeleteAsync(apiName, apiVersion, authorizationKey);
        }

        /// <summary>
        /// DELETE that also sends a body. DeleteCommentApiCall is its only caller here.
        /// </summary>
        public async Task<string> DeleteAsync(string apiName, string apiVersion, object body, string authorizationKey)
        {
            return await _client.DeleteAsync(apiName, apiVersion, body, authorizationKey);
        }

        /// <summary>
        /// The key argument is forwarded as the authorization key, under version 2.3. If the reply
        /// is not valid JSON, DeserializeObject throws, and nothing here catches it.
        /// </summary>
        public async Task<ModelLoginResponse> LoginApiCall(string key, ModelLoginRequest model)
        {
            return JsonConvert.DeserializeObject<ModelLoginResponse>(await this.PostAsync("/api/login", "2.3", model, key));
        }

        /// <summary>
        /// Passes string.Empty as the key, so no caller-supplied authorization is sent.
        /// GetAzureADProviderApiCall does the same.
        /// </summary>
        public async Task<ModelCommonResponse> ResetPasswordApiCall(ModelResetPasswordRequest model)
        {
            return JsonConvert.DeserializeObject<ModelCommonResponse>(await this.PostAsync("/api/resetpassword", "1.0", model, string.Empty));
        }

        /// <summary>
        /// Segments are joined in a fixed order, with the literal 20 placed right after the page
        /// number. Example: companyId 5, employeeId 7, pageNumber 2, searchText "ann",
        /// departmentIds "3,4" gives /api/employees/5/7/2/20/ann/3,4. Strings go in as given, so a
        /// null or empty searchText leaves two adjacent slashes, and a '/' inside it adds a
        /// segment.
        /// </summary>
        public async Task<ModelEmployeesListResponse> GetEmployeeListApiCall(string key, int companyId, int employeeId, int pageNumber, string searchText, string departmentIds)
        {
            return JsonConvert.DeserializeObject<ModelEmployeesListResponse>(await this.GetAsync("/api/employees/" + companyId + "/" + employeeId + "/" + pageNumber + "/" + 20 + "/" + searchText + "/" + departmentIds, "1.0", key));
        }

        /// <summary>
        /// Query-string form of the employee list. The dictionary is turned into text by
        /// QueryStringUtils and appended after a '?', which is added whatever that helper returns.
        /// </summary>
        public async Task<ModelEmployeesListResponse> GetAllEmployeeApiCall(string key, Dictionary<string, string> parameters)
        {
            string query = QueryStringUtils.GetQueryString(parameters);
            return JsonConvert.DeserializeObject<ModelEmployeesListResponse>(await this.GetAsync("/api/employees?" + query, "1.0", key));
        }

        /// <summary>
        /// Two-segment route under version 2.3, parsed into a different model type from the other
        /// employee lists.
        /// </summary>
        public async Task<ModelEvaluatioEmployeesResponse> GetAssessmentEmployeeListApiCall(string key, int companyId, int employeeId)
        {
            return JsonConvert.DeserializeObject<ModelEvaluatioEmployeesResponse>(await this.GetAsync("/api/employee/triggeremplist/" + companyId + "/" + employeeId, "2.3", key));
        }

        /// <summary>
        /// Same pattern as GetEmployeeListApiCall, with year as the first segment. year is a string
        /// and goes in verbatim.
        /// </summary>
        public async Task<ModelEmployeesListResponse> GetDashboardEmployeeListApiCall(string key, string year, int companyId, int employeeId, int pageNumber, string searchText, string departmentIds)
        {
            return JsonConvert.DeserializeObject<ModelEmployeesListResponse>(await this.GetAsync("/api/dashboardemployees/" + year + "/" + companyId + "/" + employeeId + "/" + pageNumber + "/" + 20 + "/" + searchText+"/"+departmentIds, "1.0", key));
        }

        /// <summary>
        /// Adds grade between employeeId and pageNumber; the literal 20 still follows the page
        /// number.
        /// </summary>
        public async Task<ModelEmployeesListResponse> GetEmployeeListGradeWiseApiCall(string key, string year, int companyId, int employeeId, string grade, int pageNumber, string searchText, string departmentIds)
        {
            return JsonConvert.DeserializeObject<ModelEmployeesListResponse>(await this.GetAsync("/api/dashboardemployees/" + year + "/" + companyId + "/" + employeeId + "/" + grade + "/" + pageNumber + "/" + 20 + "/" + searchText + "/"+departmentIds, "1.0", key));
        }

        /// <summary>
        /// Adds month before grade. The three dashboard-employee routes share one prefix and differ
        /// only in which of year, month and grade appear, so the order of the arguments decides
        /// every segment.
        /// </summary>
        public async Task<ModelEmployeesListResponse> GetEmployeeListMonthGradeWiseApiCall(string key, string year, int companyId, int employeeId,string month, string grade, int pageNumber, string searchText, string departmentIds)
        {
            return JsonConvert.DeserializeObject<ModelEmployeesListResponse>(await this.GetAsync("/api/dashboardemployees/" + year + "/" + companyId + "/" + employeeId + "/" + month + "/" + grade + "/" + pageNumber + "/" + 20 + "/" + searchText + "/"+departmentIds, "1.0", key));
        }

        /// <summary>
        /// Fixed route with no arguments besides the key.
        /// </summary>
        public async Task<ModelQuestionListResponse> GetQuestionListApiCall(string key)
        {
            return JsonConvert.DeserializeObject<ModelQuestionListResponse>(await this.GetAsync("/api/questionnaries", "1.0", key));
        }

        /// <summary>
        /// POST of a new assessment to the collection route. DraftEvalutionAssessmentApiCall sends
        /// the same model type to the id-qualified route, and OfflineAssessmentApiCall sends it to
        /// the offline-sync route.
        /// </summary>
        public async Task<ModelAssessmentResponse> AssessmentApiCall(string key, ModelAssessmentRequest model)
        {
            return JsonConvert.DeserializeObject<ModelAssessmentResponse>(await this.PostAsync("/api/assessment", "2.4", model, key));
        }

        /// <summary>
        /// assessmentId becomes the last path segment. Example: 42 gives /api/assessment/42, still
        /// a POST under version 2.4.
        /// </summary>
        public async Task<ModelAssessmentResponse> DraftEvalutionAssessmentApiCall(string key, ModelAssessmentRequest model, int assessmentId)
        {
            return JsonConvert.DeserializeObject<ModelAssessmentResponse>(await this.PostAsync("/api/assessment/" + assessmentId, "2.4", model, key));
        }

        /// <summary>
        /// POST with the password model as the body, under version 1.0.
        /// </summary>
        public async Task<ModelCommonResponse> ChangePasswordApiCall(string key, ModelChangePassword model)
        {
            return JsonConvert.DeserializeObject<ModelCommonResponse>(await this.PostAsync("/api/changepassword", "1.0", model, key));
        }

        /// <summary>
        /// userId goes into the path, and the picture model is the PUT body.
        /// </summary>
        public async Task<ModelChangeProfilePictureResponse> ChangeProfilePictureApiCall(string key, int userId, ModelChangeProfilePicture model)
        {
            return JsonConvert.DeserializeObject<ModelChangeProfilePictureResponse>(await this.PutAsync("/api/changeprofile/" + userId, "1.0", model, key));
        }

        /// <summary>
        /// Segment order differs from the parameter order: companyId comes before empId. Example:
        /// empId 9, companyId 3, userId 1 gives /api/dashboard/3/9/1.
        /// </summary>
        public async Task<ModelDashboardResponse> GetDashboardDataApiCall(string key, int empId, int companyId, int userId)
        {
            return JsonConvert.DeserializeObject<ModelDashboardResponse>(await this.GetAsync("/api/dashboard/" + companyId + "/" + empId + "/" + userId, "2.4", key));
        }

        /// <summary>
        /// Shares the /api/dashboard prefix with GetDashboardDataApiCall, but the third segment is
        /// year and a fourth departmentIds segment is added, under version 1.0 instead of 2.4.
        /// </summary>
        public async Task<ModelManagerDashboardResponse> GetManagerDashboardDataApiCall(string key, int companyId, int empId, string year, string departmentIds)
        {
            return JsonConvert.DeserializeObject<ModelManagerDashboardResponse>(await this.GetAsync("/api/dashboard/" + companyId + "/" + empId + "/" + year + "/" + departmentIds, "1.0", key));
        }

        /// <summary>
        /// Sends the filter model as a POST body to the bare /api/dashboard route and parses the
        /// same manager dashboard type as the GET above.
        /// </summary>
        public async Task<ModelManagerDashboardResponse> PostManagerDashboardDataApiCall(string key, ModelDashboard modelDashboard)
        {
            return JsonConvert.DeserializeObject<ModelManagerDashboardResponse>(await this.PostAsync("/api/dashboard", "1.0", modelDashboard, key));
        }

        /// <summary>
        /// The device id is the only path argument, and no body is sent.
        /// </summary>
        public async Task<ModelCommonResponse> LogoutApiCall(string key, string deviceID)
        {
            return JsonConvert.DeserializeObject<ModelCommonResponse>(await this.DeleteAsync("/api/logout/" + deviceID, "1.0", key));
        }

        /// <summary>
        /// empId is a path segment, and the query follows it directly. Example: empId 4 and a
        /// helper result of "page=1" give /api/notification/4?page=1.
        /// </summary>
        public async Task<ModelNotificationResponse> GetNotificationDataApiCall(string key, int empId , Dictionary<string, string> parameters)
        {
            string query = QueryStringUtils.GetQueryString(parameters);
            return JsonConvert.DeserializeObject<ModelNotificationResponse>(await this.GetAsync("/api/notification/"+ empId+ "?" + query, "1.0", key));
        }

        /// <summary>
        /// PUT with a null body. Only the id in the path tells the request which notification it
        /// concerns.
        /// </summary>
        public async Task<ModelCommonResponse> ReadNotificationDataApiCall(string key, int notificationID)
        {
            return JsonConvert.DeserializeObject<ModelCommonResponse>(await this.PutAsync("/api/notification/" + notificationID, "1.0",null, key));
        }

        /// <summary>
        /// year is a string inserted verbatim after companyId.
        /// </summary>
        public async Task<ModelDepartmentResponse> GetDepartmentDataApiCall(string key, int companyId, string year)
        {
            return JsonConvert.DeserializeObject<ModelDepartmentResponse>(await this.GetAsync("/api/department/" + companyId + "/" + year  , "1.0", key));
        }

        /// <summary>
        /// Two-segment route: dashboardId, then userId.
        /// </summary>
        public async Task<ModelWidgetResponse> GetWidgetDataApiCall(string key, int dashboardId, int userId)
        {
            return JsonConvert.DeserializeObject<ModelWidgetResponse>(await this.GetAsync("/api/widget/" + dashboardId + "/" + userId, "1.0", key));
        }

        /// <summary>
        /// Route order is companyId, then empId.
        /// </summary>
        public async Task<ModelAssessmentYearResponse> GetAssessmentYearApiCall(string key, int companyId, int empId)
        {
            return JsonConvert.DeserializeObject<ModelAssessmentYearResponse>(await this.GetAsync("/api/assessmentyear/" + companyId + "/" + empId, "1.0", key));
        }

        /// <summary>
        /// userId goes into the path, and the salary model is the PUT body.
        /// </summary>
        public async Task<ModelCommonResponse> ChangeSalaryApiCall(string key, int userId, ModelChangeSalaryRequest model)
        {
            return JsonConvert.DeserializeObject<ModelCommonResponse>(await this.PutAsync("/api/changeempsalary/" + userId, "1.0", model, key));
        }

        /// <summary>
        /// Skips the versioned overloads. It calls the URL-only GetAsync with the absolute address
        /// of the public REST Countries service and sends no key. It expects a JSON array, which is
        /// why the reply is parsed into a List.
        /// </summary>
        public async Task<List<ModelCountryCodeResponse>> GetCountryCodeApiCall()
        {
            return JsonConvert.DeserializeObject<List<ModelCountryCodeResponse>>(await this.GetAsync("https://restcountries.com/v3.1/all"));
        }

        /// <summary>
        /// GET on the edit-profile route keyed by empId. UpdateProfileApiCall PUTs to the same
        /// route and parses the same response type.
        /// </summary>
        public async Task<ModelGetProfileResponse> GetProfileApiCall(string key, int empId)
        {
            return JsonConvert.DeserializeObject<ModelGetProfileResponse>(await this.GetAsync("/api/employee/editProfile/" + empId, "1.0", key));
        }

        /// <summary>
        /// The id segment here comes from userId, and the ProfileData model is the PUT body.
        /// </summary>
        public async Task<ModelGetProfileResponse> UpdateProfileApiCall(string key, int userId, ProfileData model)
        {
            return JsonConvert.DeserializeObject<ModelGetProfileResponse>(await this.PutAsync("/api/employee/editProfile/" + userId, "1.0", model, key));
        }

        /// <summary>
        /// userId goes into the path, and the SMS setting model is the PUT body.
        /// </summary>
        public async Task<ModelCommonResponse> SMSNotificationApiCall(string key, int userId, ModelSmsNotificationRequest model)
        {
            return JsonConvert.DeserializeObject<ModelCommonResponse>(await this.PutAsync("/api/employee/allowSms/" + userId, "1.0", model, key));
        }

        /// <summary>
        /// Same route and model type as SmsVerificationApiCall. This one POSTs and that one PUTs,
        /// so the verb is the only thing that tells the two apart.
        /// </summary>
        public async Task<ModelCommonResponse> GetSmsApiCall(string key, ModelGetSmsVerificationRequest model)
        {
            return JsonConvert.DeserializeObject<ModelCommonResponse>(await this.PostAsync("/api/SmsService", "1.0", model, key));
        }

        /// <summary>
        /// PUT counterpart of GetSmsApiCall on /api/SmsService.
        /// </summary>
        public async Task<ModelCommonResponse> SmsVerificationApiCall(string key, ModelGetSmsVerificationRequest model)
        {
            return JsonConvert.DeserializeObject<ModelCommonResponse>(await this.PutAsync("/api/SmsService", "1.0", model, key));
        }

        /// <summary>
        /// POST of the support request model, under version 1.0.
        /// </summary>
        public async Task<ModelCommonResponse> ContactSupportApiCall(string key, ModelContactSupportRequest model)
        {
            return JsonConvert.DeserializeObject<ModelCommonResponse>(await this.PostAsync("/api/ContactUs", "1.0", model, key));
        }

        /// <summary>
        /// The whole list is serialized as the POST body, empId goes into the path, and the version
        /// is 2.3.
        /// </summary>
        public async Task<ModelCommonResponse> CheckPermissionApiCall(string key, int empId, List<PermissionData> model)
        {
            return JsonConvert.DeserializeObject<ModelCommonResponse>(await this.PostAsync("/api/actionPermission/checkpermission/" + empId, "2.3", model, key));
        }

        /// <summary>
        /// The only typed call that sends a DELETE with a body, through the four-argument overload.
        /// </summary>
        public async Task<ModelCommonResponse> DeleteCommentApiCall(string key, ModelDeleteCommentRequest model)
        {
            return JsonConvert.DeserializeObject<ModelCommonResponse>(await this.DeleteAsync("/api/Assessment/Comment", "2.4", model, key));
        }

        /// <summary>
        /// Sends a PUT with the request model, under version 2.4. Its response type is the same one
        /// EditCommentApiCall parses.
        /// </summary>
        public async Task<ModelDeleteAttachmentResponse> DeleteAttachmentApiCall(string key, ModelDeleteAttachmentRequest model)
        {
            return JsonConvert.DeserializeObject<ModelDeleteAttachmentResponse>(await this.PutAsync("/api/Assessment/Attachment", "2.4", model, key));
        }

        /// <summary>
        /// Same route as DeleteCommentApiCall, but sent as PUT, so the verb decides which operation
        /// the server receives.
        /// </summary>
        public async Task<ModelDeleteAttachmentResponse> EditCommentApiCall(string key, ModelEditCommentRequest model)
        {
            return JsonConvert.DeserializeObject<ModelDeleteAttachmentResponse>(await this.PutAsync("/api/Assessment/Comment", "2.4", model, key));
        }

        /// <summary>
        /// PUT to the spark attachment route under version 2.0.
        /// </summary>
        public async Task<SparkDeleteAttachmentResponseModel> SparkDeleteAttachmentApiCall(string key, ModelSparkDeleteAttachmentRequest model)
        {
            return JsonConvert.DeserializeObject<SparkDeleteAttachmentResponseModel>(await this.PutAsync("/api/EmployeeSpark/Attachment", "2.0", model, key));
        }

        /// <summary>
        /// companyId is the only path argument.
        /// </summary>
        public async Task<SparkCategoryListResponseModel> GetSparkCategoryListApiCall(string key, int companyId)
        {
            return JsonConvert.DeserializeObject<SparkCategoryListResponseModel>(await this.GetAsync("/api/Questionnaries/category/" + companyId, "1.0", key));
        }

        /// <summary>
        /// companyId is the only path argument, on the classification route.
        /// </summary>
        public async Task<SparkClassificationListResponseModel> GetSparkClassificationListApiCall(string key, int companyId)
        {
            return JsonConvert.DeserializeObject<SparkClassificationListResponseModel>(await this.GetAsync("/api/Classification/" + companyId, "1.0", key));
        }

        /// <summary>
        /// PUT of the edited spark under version 2.3. AddNewSparkApiCall POSTs to the same route
        /// under 2.4, and both parse into SparkDeleteAttachmentResponseModel.
        /// </summary>
        public async Task<SparkDeleteAttachmentResponseModel> EditSparkApiCall(string key, EditSparkRequestModel model)
        {
            return JsonConvert.DeserializeObject<SparkDeleteAttachmentResponseModel>(await this.PutAsync("/api/EmployeeSpark", "2.3", model, key));
        }

        /// <summary>
        /// Three ids in a fixed order. Example: empId 1, sparkId 2, userId 3 gives
        /// /api/EmployeeSpark/1/2/3.
        /// </summary>
        public async Task<ModelCommonResponse> DeleteSparkApiCall(string key, int empId, int sparkId, int userId)
        {
            return JsonConvert.DeserializeObject<ModelCommonResponse>(await this.DeleteAsync("/api/EmployeeSpark/" + empId + "/" + sparkId + "/" + userId, "2.3", key));
        }

        /// <summary>
        /// POST of a new spark. OfflineSparkApiCall sends the same model type to the offline-sync
        /// route instead.
        /// </summary>
        public async Task<SparkDeleteAttachmentResponseModel> AddNewSparkApiCall(string key, AddNewSparkRequestModel model)
        {
            return JsonConvert.DeserializeObject<SparkDeleteAttachmentResponseModel>(await this.PostAsync("/api/EmployeeSpark", "2.4", model, key));
        }

        /// <summary>
        /// Fixed route with only the key.
        /// </summary>
        public async Task<UnapprovedSparkListResponseModel> GetUnapprovedSparkListApiCall(string key)
        {
            return JsonConvert.DeserializeObject<UnapprovedSparkListResponseModel>(await this.GetAsync("/api/UnApprovedSpark", "1.0", key));
        }

        /// <summary>
        /// PUT of the spark item being approved, under version 1.0.
        /// </summary>
        public async Task<ModelCommonResponse> SparkApprovalApiCall(string key, UnapprovedSparkData model)
        {
            return JsonConvert.DeserializeObject<ModelCommonResponse>(await this.PutAsync("/api/SmsSparkApproval", "1.0", model, key));
        }

        /// <summary>
        /// Fixed route with only the key.
        /// </summary>
        public async Task<ScoreListResponseModel> GetScoreListApiCall(string key)
        {
            return JsonConvert.DeserializeObject<ScoreListResponseModel>(await this.GetAsync("/api/questionnaries/ScoreRank", "1.0", key));
        }

        /// <summary>
        /// PUT of the feedback model, under version 1.0.
        /// </summary>
        public async Task<ModelCommonResponse> ScoreFeedbackApiCall(string key, ScoreFeedbackModel model)
        {
            return JsonConvert.DeserializeObject<ModelCommonResponse>(await this.PutAsync("/api/Assessment/ScoreFeedback", "1.0", model, key));
        }
        /// <summary>
        /// companyId is the only path argument.
        /// </summary>
        public async Task<TeamAssessmentYearResponseModel> GetTeamAssessmentYearApiCall(string key, int companyId)
        {
            return JsonConvert.DeserializeObject<TeamAssessmentYearResponseModel>(await this.GetAsync("/api/TeamDashboard/assessmentYear/" + companyId, "1.0", key));
        }
        /// <summary>
        /// yearId is a string placed verbatim after companyId.
        /// </summary>
        public async Task<TeamListResponseModel> GetTeamListApiCall(string key, int companyId, string yearId)
        {
            return JsonConvert.DeserializeObject<TeamListResponseModel>(await this.GetAsync("/api/TeamDashboard/" + companyId + "/" + yearId, "1.0", key));
        }

        /// <summary>
        /// Extends GetTeamListApiCall's route with a teamId segment.
        /// </summary>
        public async Task<TeamDashboardResponseModel> GetTeamDashboardApiCall(string key, int companyId, string yearId, int teamId)
        {
            return JsonConvert.DeserializeObject<TeamDashboardResponseModel>(await this.GetAsync("/api/TeamDashboard/" + companyId + "/" + yearId + "/" + teamId, "1.0", key));
        }

        /// <summary>
        /// empId, then actionId, under version 2.3.
        /// </summary>
        public async Task<ManagerListResponseModel> GetSparkManagerListApiCall(string key, int empId, int actionId)
        {
            return JsonConvert.DeserializeObject<ManagerListResponseModel>(await this.GetAsync("/api/Nonmanager/dashboard/managerlist/" + empId + "/" + actionId, "2.3", key));
        }

        /// <summary>
        /// POST of the request model with no path arguments.
        /// </summary>
        public async Task<ModelCommonResponse> SendActionRequestApiCall(string key, SendActionRequestModel model)
        {
            return JsonConvert.DeserializeObject<ModelCommonResponse>(await this.PostAsync("/api/Nonmanager/dashboard/sendactionrequest", "1.0", model, key));
        }

        /// <summary>
        /// Four ids in a fixed order: requestId, managerId, empId, actionId. Swapping arguments
        /// silently changes the route.
        /// </summary>
        public async Task<ActionRequestDetailReponseModel> GetActionRequestDetailApiCall(string key, int requestId, int managerId, int empId, int actionId)
        {
            return JsonConvert.DeserializeObject<ActionRequestDetailReponseModel>(await this.GetAsync("/api/ActionRequest/" + requestId + "/" + managerId + "/" + empId + "/" + actionId, "1.0", key));
        }

        /// <summary>
        /// Fixed route with only the key.
        /// </summary>
        public async Task<ModelMyDashboardResponse> GetMyDashboardDataApiCall(string key)
        {
            return JsonConvert.DeserializeObject<ModelMyDashboardResponse>(await this.GetAsync("/api/mydashboard", "1.0", key));
        }

        /// <summary>
        /// fromDate and toDate are strings inserted verbatim, so any '/' inside them adds path
        /// segments and shifts empId and userId.
        /// </summary>
        public async Task<ModelAnnualReportDataResponse> GetAnnualReportDataApiCall(string key, string fromDate, string toDate, int empId, int userId)
        {
            return JsonConvert.DeserializeObject<ModelAnnualReportDataResponse>(await this.GetAsync("/api/AnnualReviewReport/" + fromDate + "/" + toDate + "/" + empId + "/" + userId, "1.0", key));
        }

        /// <summary>
        /// empId, then userId.
        /// </summary>
        public async Task<ModelAnnualReviewYearResponse> GetAnnualReportYear(string key, int empId, int userId)
        {
            return JsonConvert.DeserializeObject<ModelAnnualReviewYearResponse>(await this.GetAsync("/api/AnnualReviewReport/ReviewYear/" + empId + "/" + userId, "1.0", key));
        }

        /// <summary>
        /// POST of the report request, under version 1.0.
        /// </summary>
        public async Task<SendAnnualReportResponse> SendAnnualReportApiCall(string key, SendAnnualReportRequest annualReportRequest)
        {
            return JsonConvert.DeserializeObject<SendAnnualReportResponse>(await this.PostAsync("/api/AnnualReviewReport/Email", "1.0", annualReportRequest, key));
        }

        /// <summary>
        /// Same route and request type as SendEvaluationEmail. Only the version differs: 2.0 here,
        /// 1.0 there.
        /// </summary>
        public async Task<ModelCommonResponse> SendActionWiseEmail(string key, SendActionWiseEmailRequest sendActionWiseEmail)
        {
            return JsonConvert.DeserializeObject<ModelCommonResponse>(await this.PutAsync("/api/SendActionWiseEmail", "2.0", sendActionWiseEmail, key));
        }

        /// <summary>
        /// companyId, then empId.
        /// </summary>
        public async Task<ColumnConfigResponseModel> GetColumnConfigEmployeeWise(string key, int companyId, int empId)
        {
            return JsonConvert.DeserializeObject<ColumnConfigResponseModel>(await this.GetAsync("/api/CustomColumnConfig/" + companyId + "/" + empId, "1.0", key));
        }

        /// <summary>
        /// The two string pieces join into /api/DimensionElements/permissionwise/, which keeps a
        /// trailing slash.
        /// </summary>
        public async Task<DimensionElementReponseModel> GetDimensionElementApiCall(string key)
        {
            return JsonConvert.DeserializeObject<DimensionElementReponseModel>(await this.GetAsync("/api/DimensionElements" + "/permissionwise/", "1.0", key));
        }

        /// <summary>
        /// Fixed route with only the key.
        /// </summary>
        public async Task<MyRequestResponseModel> GetMyActionRequestApiCall(string key)
        {
            return JsonConvert.DeserializeObject<MyRequestResponseModel>(await this.GetAsync("/api/MyDashboard/MyRequestList", "1.0", key));
        }

        /// <summary>
        /// Fixed route with only the key.
        /// </summary>
        public async Task<CreatedRequestResponseModel> GetCreatedActionRequestApiCall(string key)
        {
            return JsonConvert.DeserializeObject<CreatedRequestResponseModel>(await this.GetAsync("/api/mydashboard/CreatedRequestList", "1.0", key));
        }

        /// <summary>
        /// GET on /api/Survey. SubmitSurveyForm POSTs to the same route.
        /// </summary>
        public async Task<SurveyResponseModel> GetCurrentActiveSurvey(string key)
        {
            return JsonConvert.DeserializeObject<SurveyResponseModel>(await this.GetAsync("/api/Survey", "1.0", key));
        }

        /// <summary>
        /// POST of the survey answers to the route the survey was read from.
        /// </summary>
        public async Task<ModelCommonResponse> SubmitSurveyForm(string key, SurveyFormRequest surveyFormRequest)
        {
            return JsonConvert.DeserializeObject<ModelCommonResponse>(await this.PostAsync("/api/Survey", "1.0", surveyFormRequest, key));
        }

        /// <summary>
        /// Same request model as AddNewSparkApiCall, sent to the offline-sync route under version
        /// 2.0 and parsed into a different response type.
        /// </summary>
        public async Task<OfflineSparkResponseModel> OfflineSparkApiCall(string key, AddNewSparkRequestModel model)
        {
            return JsonConvert.DeserializeObject<OfflineSparkResponseModel>(await this.PostAsync("/api/OfflineSync/Spark", "2.0", model, key));
        }

        /// <summary>
        /// Same request model as AssessmentApiCall, sent to the offline-sync route under version
        /// 2.0.
        /// </summary>
        public async Task<OfflineAssessmentResponse> OfflineAssessmentApiCall(string key, ModelAssessmentRequest model)
        {
            return JsonConvert.DeserializeObject<OfflineAssessmentResponse>(await this.PostAsync("/api/OfflineSync/Assessment", "2.0", model, key));
        }

        /// <summary>
        /// empId goes into the path, and the theme model is the PUT body.
        /// </summary>
        public async Task<ModelCommonResponse> UpdateThemeApiCall(string key, int empId, UpdateThemeModel updateTheme)
        {
            return JsonConvert.DeserializeObject<ModelCommonResponse>(await this.PutAsync("/api/employee/editProfile/Theme/" + empId, "1.0", updateTheme, key));
        }

        /// <summary>
        /// The literal 20 follows the page number. Example: pageNumber 3 gives /api/MyWall/3/20,
        /// under version 2.0.
        /// </summary>
        public async Task<MyWallSparkResponseModel> GetMyWallSparkListApiCall(string key, int pageNumber)
        {
            return JsonConvert.DeserializeObject<MyWallSparkResponseModel>(await this.GetAsync("/api/MyWall/" + pageNumber + "/" + 20, "2.0", key));
        }

        /// <summary>
        /// The two string pieces join into /api/MyWall/ReactType/, with a trailing slash.
        /// </summary>
        public async Task<ReactTypeResponseModel> GetMyWallReactApiCall(string key)
        {
            return JsonConvert.DeserializeObject<ReactTypeResponseModel>(await this.GetAsync("/api/MyWall/ReactType" + "/", "1.0", key));
        }

        /// <summary>
        /// POST of the reaction model to the React route.
        /// </summary>
        public async Task<ModelCommonResponse> AddReactApiCall(string key, AddReactRequestModel addReactRequest)
        {
            return JsonConvert.DeserializeObject<ModelCommonResponse>(await this.PostAsync("/api/MyWall/React", "1.0", addReactRequest, key));
        }

        /// <summary>
        /// DELETE with no body. sparkId, commentId and empId go into the path in that order.
        /// </summary>
        public async Task<ModelCommonResponse> DeleteReactApiCall(string key, int sparkId, int commentId, int empId)
        {
            return JsonConvert.DeserializeObject<ModelCommonResponse>(await this.DeleteAsync("/api/MyWall/React/" + sparkId + "/" + commentId + "/" + empId, "1.0", key));
        }

        /// <summary>
        /// GET on the React route, keyed by sparkId, then commentId.
        /// </summary>
        public async Task<AllReactResponseModel> GetAllReactBySparkIdApiCall(string key, int sparkId, int commentId)
        {
            return JsonConvert.DeserializeObject<AllReactResponseModel>(await this.GetAsync("/api/MyWall/React/" + sparkId + "/" + commentId, "1.0", key));
        }

        /// <summary>
        /// Here the literal after the page number is 3, not the 20 used by the other paged routes.
        /// Example: sparkId 8, pageNumber 1 gives /api/MyWall/Comment/8/1/3.
        /// </summary>
        public async Task<MyWallCommentResponseModel> GetMyWallCommentBySparkIdApiCall(string key, int sparkId, int pageNumber)
        {
            return JsonConvert.DeserializeObject<MyWallCommentResponseModel>(await this.GetAsync("/api/MyWall/Comment/" + sparkId + "/" + pageNumber + "/" + 3, "1.0", key));
        }

        /// <summary>
        /// POST of the comment model; the response type differs from the generic one.
        /// </summary>
        public async Task<MyWallAddCommentResponse> AddMyWallCommentApiCall(string key, AddMyWallCommentRequestModel addReactRequest)
        {
            return JsonConvert.DeserializeObject<MyWallAddCommentResponse>(await this.PostAsync("/api/MyWall/Comment", "1.0", addReactRequest, key));
        }

        /// <summary>
        /// GET on the Reply route with a query. AddSparkReplyApiCall POSTs to the same route
        /// without one.
        /// </summary>
        public async Task<SparkListResponseModel> GetSparkListApiCall(string key, Dictionary<string, string> parameters)
        {
            string query = QueryStringUtils.GetQueryString(parameters);
            return JsonConvert.DeserializeObject<SparkListResponseModel>(await this.GetAsync("/api/EmployeeSpark/Reply?" + query, "1.0", key));
        }

        /// <summary>
        /// POST of the reply model.
        /// </summary>
        public async Task<AddSparkReplyResponseModel> AddSparkReplyApiCall(string key, AddSparkReplyRequestModel addSparkReplyRequest)
        {
            return JsonConvert.DeserializeObject<AddSparkReplyResponseModel>(await this.PostAsync("/api/EmployeeSpark/Reply", "1.0", addSparkReplyRequest, key));
        }

        /// <summary>
        /// surveyId, then empId.
        /// </summary>
        public async Task<SurveyResponseModel> GetGlobalAssessmentSurvey(string key, int surveyId, int empId)
        {
            return JsonConvert.DeserializeObject<SurveyResponseModel>(await this.GetAsync("/api/Survey/GlobalAssessment/" + surveyId + "/" + empId, "1.0", key));
        }

        /// <summary>
        /// companyId is the only path argument.
        /// </summary>
        public async Task<GetWorkLocationResponse> GetWorkLocationApi(string key, int companyId)
        {
            return JsonConvert.DeserializeObject<GetWorkLocationResponse>(await this.GetAsync("/api/WorkLocation/" + companyId, "1.0", key));
        }

        /// <summary>
        /// POST of the work location model.
        /// </summary>
        public async Task<ModelCommonResponse> SubmitWorkLocationApi(string key, SubmitWorkLocation workLocation)
        {
            return JsonConvert.DeserializeObject<ModelCommonResponse>(await this.PostAsync("/api/WorkLocation/TeamMemberWorkLocation", "1.0", workLocation, key));
        }

        /// <summary>
        /// date is a string inserted verbatim after empId, so its format decides the last segment.
        /// </summary>
        public async Task<GetTodaysDirectReporteeResponseModel> GetTodaysDirectReporteeTeamMember(string key, int empId, string date)
        {
            return JsonConvert.DeserializeObject<GetTodaysDirectReporteeResponseModel>(await this.GetAsync("/api/WorkLocation/TeamMemberWorkLocation/Today/" + empId + "/" + date, "1.0", key));
        }

        /// <summary>
        /// Same pattern as the Today route, under History.
        /// </summary>
        public async Task<GetTeamMemberHistoryResponseModel> GetTeamMemberWorkLocationHistory(string key, int empId, string date)
        {
            return JsonConvert.DeserializeObject<GetTeamMemberHistoryResponseModel>(await this.GetAsync("/api/WorkLocation/TeamMemberWorkLocation/History/" + empId + "/" + date, "1.0", key));
        }

        /// <summary>
        /// surveyId, then submissionSurveyId.
        /// </summary>
        public async Task<SurveyResponseModel> GetSubmitedSurveyDetail(string key, int surveyId, int submissionSurveyId)
        {
            return JsonConvert.DeserializeObject<SurveyResponseModel>(await this.GetAsync("/api/Survey/SubmittedSurveyAnswerDetails/" + surveyId + "/" + submissionSurveyId, "1.0", key));
        }

        /// <summary>
        /// date is a string inserted verbatim after empId.
        /// </summary>
        public async Task<SurveyResponseModel> GetWorkStatusSurvey(string key, int empId, string date)
        {
            return JsonConvert.DeserializeObject<SurveyResponseModel>(await this.GetAsync("/api/Survey/WorkStatus/" + empId + "/" + date, "1.0", key));
        }

        /// <summary>
        /// The query string is appended after a '?' that is always added.
        /// </summary>
        public async Task<MyWallNotificationResponseModel> GetMyWallNotification(string key, Dictionary<string, string> parameters)
        {
            string query = QueryStringUtils.GetQueryString(parameters);
            return JsonConvert.DeserializeObject<MyWallNotificationResponseModel>(await this.GetAsync("/api/MyWall/Notification?" + query, "1.0", key));
        }

        /// <summary>
        /// The route keeps a trailing slash before the query. Example: empId 12 and a helper result
        /// of "x=1" give /api/EmployeeDatewiseEvaluation/12/?x=1.
        /// </summary>
        public async Task<DateWiseEvaluationScoreResponseModel> GetDateWiseEvaluationScore(string key, int empId, Dictionary<string, string> parameters)
        {
            string query = QueryStringUtils.GetQueryString(parameters);
            return JsonConvert.DeserializeObject<DateWiseEvaluationScoreResponseModel>(await this.GetAsync("/api/EmployeeDatewiseEvaluation/" + empId + "/" + "?" + query, "1.0", key));
        }

        /// <summary>
        /// Builds the same route as GetDateWiseEvaluationScore; only the version, 2.0, differs.
        /// </summary>
        public async Task<DateWiseEvaluationScoreResponseModel> GetDateWiseEvaluationScoreV2(string key, int empId, Dictionary<string, string> parameters)
        {
            string query = QueryStringUtils.GetQueryString(parameters);
            return JsonConvert.DeserializeObject<DateWiseEvaluationScoreResponseModel>(await this.GetAsync("/api/EmployeeDatewiseEvaluation/" + empId + "/" + "?" + query, "2.0", key));
        }

        /// <summary>
        /// The query is appended after /api/AnnualReviewReport/history?.
        /// </summary>
        public async Task<AnnualReportsHistoryResponseModel> GetAnnualReportsHistory(string key, Dictionary<string, string> parameters)
        {
            string query = QueryStringUtils.GetQueryString(parameters);
            return JsonConvert.DeserializeObject<AnnualReportsHistoryResponseModel>(await this.GetAsync("/api/AnnualReviewReport/history?" + query, "1.0", key));
        }
        /// <summary>
        /// Same route as GetGroupSparkFilterTeamMember, which uses version 2.0; this one uses 1.0.
        /// </summary>
        public async Task<SparkTeamMemberResponseModel> GetAllTeamMembersGroupSpark(string key, Dictionary<string, string> parameters)
        {
            string query = QueryStringUtils.GetQueryString(parameters);
            return JsonConvert.DeserializeObject<SparkTeamMemberResponseModel>(await this.GetAsync("/api/employees/reportToUser?" + query, "1.0", key));
        }

        /// <summary>
        /// PUT under version 1.0, on the route SendActionWiseEmail uses with 2.0.
        /// </summary>
        public async Task<ModelCommonResponse> SendEvaluationEmail(string key, SendActionWiseEmailRequest sendActionWiseEmail)
        {
            return JsonConvert.DeserializeObject<ModelCommonResponse>(await this.PutAsync("/api/SendActionWiseEmail", "1.0", sendActionWiseEmail, key));
        }

        /// <summary>
        /// empId is the only path argument.
        /// </summary>
        public async Task<SurveyListResponseModel> GetSurveyList(string key, int empId)
        {
            return JsonConvert.DeserializeObject<SurveyListResponseModel>(await this.GetAsync("/api/Survey/ActiveSurvey/" + empId, "1.0", key));
        }

        /// <summary>
        /// GET of the preview, under version 2.4. PublishAssessment then PUTs to the publish route
        /// and parses the same response type.
        /// </summary>
        public async Task<ModelAssessmentResponse> GetEmailPreview(string key, int assessmentId, int empId)
        {
            return JsonConvert.DeserializeObject<ModelAssessmentResponse>(await this.GetAsync("/api/Assessment/publish/EmailPreview/" + assessmentId + "/" + empId, "2.4", key));
        }

        /// <summary>
        /// PUT of the publish model under version 2.4.
        /// </summary>
        public async Task<ModelAssessmentResponse> PublishAssessment(string key, PublishAssessmentRequestModel model)
        {
            return JsonConvert.DeserializeObject<ModelAssessmentResponse>(await this.PutAsync("/api/Assessment/publish", "2.4", model, key));
        }

        /// <summary>
        /// userId is the only path argument.
        /// </summary>
        public async Task<GetDraftedEvaluationResponseModel> GetDraftedEvaluation(string key, int userId)
        {
            return JsonConvert.DeserializeObject<GetDraftedEvaluationResponseModel>(await this.GetAsync("/api/EvaluationDraftMode/" + userId, "2.4", key));
        }

        /// <summary>
        /// Fixed route with only the key.
        /// </summary>
        public async Task<TeamMemberFilterResponseModel> GetTeamMemberFilter(string key)
        {
            return JsonConvert.DeserializeObject<TeamMemberFilterResponseModel>(await this.GetAsync("/api/TeamMemberFilter", "1.0", key));
        }

        /// <summary>
        /// PUT of the comment model, under version 1.0.
        /// </summary>
        public async Task<ModelCommonResponse> SendEvaluationComment(string key, SendEvaluationCommentRequestModel model)
        {
            return JsonConvert.DeserializeObject<ModelCommonResponse>(await this.PutAsync("/api/SendRemarkMail", "1.0", model, key));
        }

        /// <summary>
        /// Starts like GetMyWallSparkListApiCall, with the page number and literal 20, then appends
        /// groupId, and uses version 1.0 instead of 2.0.
        /// </summary>
        public async Task<SparkReceiverResponseModel> GetSparkReceiverListApiCall(string key, int groupId, int pageNumber)
        {
            return JsonConvert.DeserializeObject<SparkReceiverResponseModel>(await this.GetAsync("/api/MyWall/" + pageNumber + "/" + 20 + "/" + groupId, "1.0", key));
        }

        /// <summary>
        /// companyId is the only path argument.
        /// </summary>
        public async Task<GroupSparkFilterDataResponseModel> GetGroupSparkFilterData(string key, int companyId)
        {
            return JsonConvert.DeserializeObject<GroupSparkFilterDataResponseModel>(await this.GetAsync("/api/EmployeeSpark/SparkFilters/" + companyId, "1.0", key));
        }

        /// <summary>
        /// Version 2.0 counterpart of GetAllTeamMembersGroupSpark on the same route.
        /// </summary>
        public async Task<SparkTeamMemberResponseModel> GetGroupSparkFilterTeamMember(string key, Dictionary<string, string> parameters)
        {
            string query = QueryStringUtils.GetQueryString(parameters);
            return JsonConvert.DeserializeObject<SparkTeamMemberResponseModel>(await this.GetAsync("/api/employees/reportToUser?" + query, "2.0", key));
        }

        /// <summary>
        /// Takes no key and sends string.Empty. The route starts with /External rather than /api,
        /// and the query is appended after '?'.
        /// </summary>
        public async Task<GetAzureADProviderResponseModel> GetAzureADProviderApiCall(Dictionary<string, string> parameters)
        {
            string query = QueryStringUtils.GetQueryString(parameters);
            return JsonConvert.DeserializeObject<GetAzureADProviderResponseModel>(await this.GetAsync("/External/GetProvider?" + query, "1.0", string.Empty));
        }
    }
}
