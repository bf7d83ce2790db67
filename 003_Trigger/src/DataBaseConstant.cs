/*
 * Groups string constants into nested static classes, one class per kind of record, so other code
 * can name a table or field through a symbol instead of repeating a literal. Each nested class
 * opens with a constant whose name contains Table, followed by field-name constants. Values keep
 * their exact spelling and casing, which vary from class to class: some use camelCase such as
 * "empId", others PascalCase such as "EmpId". A few constants yield a value that differs from
 * their own name. Because these are const, each value is compiled into every place that uses it,
 * so changing one means rebuilding that code.
 */
using System;

namespace Trigger
{
    public static class DataBaseConstant
    {

        /// <summary>
        /// Permission keys: the action and dimension are named by ActionId, DimensionId,
        /// DimensionType and DimensionValueId. The four rights CanView, CanAdd, CanEdit and
        /// CanDelete each get their own key rather than sharing one combined value.
        /// </summary>
        public static class ActionPermissionDetail
        {
            public const string TableActionPermissionDetail = "ActionPermissionDetail";
            /// <summary>
            /// ActionId yields the same "ActionId" string as ManagerDetail.ActionId and
            /// MyRequestDetail.ActionId, so the three groups agree on this key.
            /// </summary>
            public const string ActionId = "ActionId";
            public const string Actions = "Actions";
            public const string DimensionId = "DimensionId";
            public const string DimensionType = "DimensionType";
            public const string DimensionValueId = "DimensionValueId";
            public const string DimensionValues = "DimensionValues";
            public const string CanView = "CanView";
            public const string CanAdd = "CanAdd";
            public const string CanEdit = "CanEdit";
            public const string CanDelete = "CanDelete";
        }
        /// <summary>
        /// Keys cover SparkBy with its name and image keys, the SparkTo name keys, and an
        /// attachment (DocumentName, DocumentContents, CloudFilePath). They also cover the flags
        /// IsOfflineSync, IsDeleted and IsError.
        /// </summary>
        public static class AddSparkRequestDetails
        {
            /// <summary>
            /// Unlike most groups, this value is the constant's own name with the Table prefix, not
            /// the class name alone.
            /// </summary>
            public const string TableAddSparkRequestDetails = "TableAddSparkRequestDetails";
            public const string EmpId = "EmpId";
            public const string SparkDate = "SparkDate";
            public const string CategoryId = "CategoryId";
            public const string ClassificationId = "ClassificationId";
            public const string SparkBy = "SparkBy";
            public const string SparkByFirstName = "SparkByFirstName";
            public const string SparkByLastName = "SparkByLastName";
            public const string SparkToFirstName = "SparkToFirstName";
            public const string SparkToLastName = "SparkToLastName";
            public const string SparkByImagePath = "SparkByImagePath";
            public const string CreatedBy = "CreatedBy";
            public const string Remarks = "Remarks";
            public const string SendSpark = "SendSpark";
            public const string DocumentName = "DocumentName";
            public const string DocumentContents = "DocumentContents";
            public const string CloudFilePath = "CloudFilePath";
            public const string RequestId = "RequestId";
            /// <summary>
            /// The constant's name and value differ: OfflineOperation yields "OfflineStatus", so
            /// code matching the literal text "OfflineOperation" would not find this key.
            /// </summary>
            public const string OfflineOperation = "OfflineStatus";
            public const string SparkId = "SparkId";
            public const string UpdateBy = "UpdateBy";
            public const string IsOfflineSync = "IsOfflineSync";
            public const string Category = "Category";
            public const string Classification = "Classification";
            public const string Id = "Id";
            public const string DeviceType = "DeviceType";
            public const string IsDeleted = "IsDeleted";
            public const string IsDisplayEmailConfirmation = "IsDisplayEmailConfirmation";
            public const string IsError = "IsError";
            public const string Error = "Error";
            public const string SparkPrivacy = "SparkPrivacy";
            /// <summary>
            /// EmpIds and EmpId differ only by a trailing s; mixing them up still compiles and
            /// silently selects the other key.
            /// </summary>
            public const string EmpIds = "EmpIds";
            public const string SparkReceiverNames = "SparkReceiverNames";
        }

        /// <summary>
        /// Keys here are lowercase or camelCase, e.g. Id yields "id" and CreatedBy yields
        /// "createdby". They therefore don't equal the PascalCase values of like-named constants in
        /// Assessment and other groups.
        /// </summary>
        public static class AnswerDetail
        {
            public const string TableAnswerDetail = "AnswerDetail";
            public const string Id = "id";
            /// <summary>
            /// QuestionId yields "questionId" here but "QuestionId" in AssessmentDetail; the two
            /// groups spell this key differently.
            /// </summary>
            public const string QuestionId = "questionId";
            public const string Answers = "answers";
            public const string Weightage = "weightage";
            public const string IsActive = "isActive";
            public const string CreatedBy = "createdby";
            public const string UpdatedBy = "updatedby";
            public const string AnswerNo = "answerNo";
            public const string IsSelected = "isSelected";
        }
        /// <summary>
        /// Assessment keys include both Id and AssessmentId as separate strings. They also include
        /// attachment keys (DocumentName, DocumentContents, CloudFilePath) and the flags
        /// SendTrigger, IsOfflineSync, IsError and IsGeneralRemarkSend.
        /// </summary>
        public static class Assessment
        {
            public const string TableAssessment = "Assessment";
            public const string Id = "Id";
            public const string AssessmentId = "AssessmentId";
            public const string EmpId = "EmpId";
            /// <summary>
            /// The Emp prefix lives only in the constant name: EmpFirstName yields "FirstName", the
            /// same string as CommentDetail.FirstName.
            /// </summary>
            public const string EmpFirstName = "FirstName";
            /// <summary>
            /// The value is "Lastname" with a lowercase n, unlike "LastName" in CommentDetail,
            /// ManagerDetail and other groups. A case-sensitive match treats them as different
            /// keys.
            /// </summary>
            public const string EmpLastName = "Lastname";
            public const string AssessmentDate = "AssessmentDate";
            public const string AssessmentBy = "AssessmentBy";
            public const string AssessmentPeriod = "AssessmentPeriod";
            public const string Remarks = "Remarks";
            public const string DocumentName = "DocumentName";
            public const string DocumentContents = "DocumentContents";
            public const string CreatedBy = "CreatedBy";
            public const string CloudFilePath = "CloudFilePath";
            public const string SendTrigger = "SendTrigger";
            public const string RequestId = "RequestId";
            public const string IsOfflineSync = "IsOfflineSync";
            public const string DeviceType = "DeviceType";
            public const string IsError = "IsError";
            /// <summary>
            /// Error text is keyed "ErrorMessage" here, "Error" in AddSparkRequestDetails and
            /// "ErrorMsg" in SparkDetail.
            /// </summary>
            public const string ErrorMessage = "ErrorMessage";
            public const string IsGeneralRemarkSend = "IsGeneralRemarkSend";

        }

        /// <summary>
        /// Per-question assessment keys. QuestionId and AnswerId are PascalCase here, while
        /// QuestionDetail and AnswerDetail use lowercase forms such as "id" and "questionId".
        /// </summary>
        public static class AssessmentDetail
        {
            public const string TableAssessmentDetail = "AssessmentDetail";
            /// <summary>
            /// Id yields "AssessmentId", not "Id": it equals Assessment.AssessmentId, while
            /// Assessment.Id is the separate value "Id".
            /// </summary>
            public const string Id = "AssessmentId";
            public const string QuestionId = "QuestionId";
            public const string AnswerId = "AnswerId";
            public const string Remarks = "Remarks";
            public const string DocumentName = "DocumentName";
            public const string DocumentContents = "DocumentContents";
            public const string CreatedBy = "CreatedBy";
            public const string CloudFilePath = "CloudFilePath";
            /// <summary>
            /// Yields the same string as QuestionDetail.IsCommentSend.
            /// </summary>
            public const string IsCommentSend = "IsCommentSend";
        }

        /// <summary>
        /// Shares the AssessedYear and IsSelectedYear values with TeamAssessmentYearDetail; beyond
        /// those, the team group adds CompanyId and ManagerId.
        /// </summary>
        public static class AssessmentYearDetail
        {
            public const string TableAssessmentYearDetail = "AssessmentYearDetail";
            public const string AssessedYear = "AssessedYear";
            public const string IsSelectedYear = "IsSelectedYear";
        }

        /// <summary>
        /// Comment keys mix general fields (EmpId, Category, RemarkDetail, Status, AssessmentDate)
        /// with per-area remark fields and with employee attributes shared with ScoreCardDetail.
        /// </summary>
        public static class CommentDetail
        {
            public const string TableCommentDetail = "CommentDetail";
            public const string Id = "Id";
            public const string EmpId = "EmpId";
            public const string Category = "Category";
            public const string RemarkDetail = "RemarkDetail";
            public const string Status = "Status";
            public const string AssessmentDate = "AssessmentDate";
            public const string FirstName = "FirstName";
            public const string LastName = "LastName";
            public const string AssessmentByImgPath = "AssessmentByImgPath";
            public const string DocumentName = "DocumentName";
            public const string AssessmentId = "AssessmentId";
            public const string AssessmentById = "AssessmentById";
            public const string RemarkId = "RemarkId";
            public const string CloudFilePath = "CloudFilePath";
            /// <summary>
            /// IsTriggerSent and ScoreSummary yield values that start in lowercase
            /// ("isTriggerSent", "scoreSummary"). This differs from the rest of this class and from
            /// the PascalCase values of the same constants in ScoreCardDetail.
            /// </summary>
            public const string IsTriggerSent = "isTriggerSent";
            public const string ScoreSummary = "scoreSummary";
            /// <summary>
            /// Four parallel sets follow, one per area: Performance, Attitude, Maintenance and
            /// General. Each has a RemarkId, a text key named after the area, a DocumentName, a
            /// Category and a CloudFilePath key, so every area has the same five-key shape. For
            /// example, Attitude has AttitudeRemarkId, Attitude, AttitudeDocumentName,
            /// AttitudeCategory and AttitudeCloudFilePath.
            /// </summary>
            public const string PerformanceRemarkId = "PerformanceRemarkId";
            public const string Performance = "Performance";
            public const string AttitudeRemarkId = "AttitudeRemarkId";
            public const string Attitude = "Attitude";
            public const string MaintenanceRemarkId = "MaintenanceRemarkId";
            public const string Maintenance = "Maintenance";
            public const string GeneralRemarkId = "GeneralRemarkId";
            public const string General = "General";
            public const string PerformanceDocumentName = "PerformanceDocumentName";
            public const string AttitudeDocumentName = "AttitudeDocumentName";
            public const string MaintenanceDocumentName = "MaintenanceDocumentName";
            public const string GeneralDocumentName = "GeneralDocumentName";
            public const string PerformanceCategory = "PerformanceCategory";
            public const string AttitudeCategory = "AttitudeCategory";
            public const string GeneralCategory = "GeneralCategory";
            public const string MaintenanceCategory = "MaintenanceCategory";
            public const string PerformanceCloudFilePath = "PerformanceCloudFilePath";
            public const string AttitudeCloudFilePath = "AttitudeCloudFilePath";
            public const string MaintenanceCloudFilePath = "MaintenanceCloudFilePath";
            public const string GeneralCloudFilePath = "GeneralCloudFilePath";
            /// <summary>
            /// These employee keys carry an Emp prefix in their values ("EmpFirstName"), so they
            /// differ from the plain FirstName and LastName keys earlier in this class.
            /// </summary>
            public const string EmpFirstName = "EmpFirstName";
            public const string EmpLastName = "EmpLastName";
            public const string EmpImgPath = "EmpImgPath";
            public const string EmpRelation = "EmpRelation";
            public const string DepartmentId = "DepartmentId";
            public const string TeamType = "TeamType";
            public const string SendSpark = "SendSpark";
            public const string ProtectionLevel = "ProtectionLevel";
            public const string JoiningDate = "JoiningDate";
            /// <summary>
            /// Per-area sent flags: three end in CommentSend, while General uses
            /// "IsGeneralRemarkSend", the same value as Assessment.IsGeneralRemarkSend.
            /// </summary>
            public const string IsMaintenanceCommentSend = "IsMaintenanceCommentSend";
            public const string IsAttitudeCommentSend = "IsAttitudeCommentSend";
            public const string IsPerformanceCommentSend = "IsPerformanceCommentSend";
            public const string IsGeneralRemarkSend = "IsGeneralRemarkSend";
        }

        /// <summary>
        /// Country code keys are all lowercase: "name", "flag" and "code".
        /// </summary>
        public static class CountryCodeDetail
        {
            public const string TableCountryCodeDetail = "CountryCodeDetail";
            public const string Name = "name";
            public const string Flag = "flag";
            public const string Code = "code";
        }

        /// <summary>
        /// Holds CompanyId, EmpId and ColumnId keys alongside DisplayColumn, ColumnSequence,
        /// IsSelected and a separate Result key. ProfileDetail and SparkDetail also have a Result
        /// key, with the values "result" and "Result".
        /// </summary>
        public static class CustomColunmConfig
        {
            /// <summary>
            /// The value is the constant's own name, "TableCustomColumnConfig", which is not the
            /// class name, so refer to it through this constant rather than deriving it from the
            /// class name.
            /// </summary>
            public const string TableCustomColumnConfig = "TableCustomColumnConfig";
            public const string CompanyId = "CompanyId";
            public const string EmpId = "EmpId";
            public const string ColumnId = "ColumnId";
            public const string DisplayColumn = "DisplayColumn";
            public const string ColumnSequence = "ColumnSequence";
            public const string CreatedBy = "CreatedBy";
            public const string IsSelected = "IsSelected";
            public const string Result = "Result";
        }

        /// <summary>
        /// Department keys are camelCase. MstDepartmentId yields "mstDepartmentId", a different
        /// string from EmployeeDetail.DepartmentId ("departmentId"), and isSelected and isChecked
        /// are two distinct keys.
        /// </summary>
        public static class DepartmentDetail
        {
            public const string TableDepartmentDetail = "DepartmentDetail";
            public const string MstDepartmentId = "mstDepartmentId";
            public const string IsSelected = "isSelected";
            public const string Department = "department";
            public const string IsChecked = "isChecked";
        }

        /// <summary>
        /// DimensionId yields the same string here as in ElementDetails and ActionPermissionDetail.
        /// SelectedDimensionId and SelectedElementId are separate keys that prefix Selected to
        /// those names.
        /// </summary>
        public static class DimensionDetail
        {
            public const string TableDimensionDetail = "DimensionDetail";
            public const string DimensionId = "DimensionId";
            public const string DimensionName = "DimensionName";
            public const string SelectedDimensionId = "SelectedDimensionId";
            public const string SelectedElementId = "SelectedElementId";
            public const string FilterTitle = "FilterTitle";

        }

        /// <summary>
        /// Holds only lowercase "count" and "rank"; OrganizationDetail has these same two values,
        /// so the groups differ only in their table constant.
        /// </summary>
        public static class DirectReportsDetail
        {
            public const string TableDirectReportsDetail = "DirectReportsDetail";
            public const string Count = "count";
            public const string Rank = "rank";
        }

        /// <summary>
        /// IsSelected yields "IsSelected" here but "isSelected" in DepartmentDetail and
        /// AnswerDetail, so the same constant name maps to two spellings.
        /// </summary>
        public static class ElementDetails
        {
            public const string TableElementDetails = "ElementDetails";
            public const string RecordId = "RecordId";
            public const string DimensionId = "DimensionId";
            public const string ElementId = "ElementId";
            public const string ElementName = "ElementName";
            public const string IsSelected = "IsSelected";
        }

        /// <summary>
        /// Employee keys in camelCase, e.g. EmpId yields "empId", matching the first keys of
        /// EmployeeListDetail and ProfileDetail.
        /// </summary>
        public static class EmployeeDetail
        {
            public const string TableEmployeeDetail = "EmployeeDetail";
            public const string EmpId = "empId";
            public const string FirstName = "firstName";
            public const string MiddleName = "middleName";
            public const string LastName = "lastName";
            public const string Email = "email";
            public const string JobTitle = "jobTitle";
            public const string Department = "department";
            public const string DepartmentId = "departmentId";
            public const string JobCode = "jobCode";
            public const string EmpImgPath = "empImgPath";
            /// <summary>
            /// The value is "companylogoPath" with a lowercase l in logo, so it is not the
            /// camelCase form of the constant's name.
            /// </summary>
            public const string CompanyLogoPath = "companylogoPath";
        }

        /// <summary>
        /// Casing changes midway: EmpId through EmpRelation yield camelCase values such as "empId",
        /// while TeamType through Trending yield PascalCase values such as "SendSpark". A new key's
        /// casing has to be copied from its constant, not assumed from its neighbours.
        /// </summary>
        public static class EmployeeListDetail
        {
            public const string TableEmployeeListDetail = "EmployeeListDetail";
            public const string EmpId = "empId";
            public const string FirstName = "firstName";
            public const string MiddleName = "middleName";
            public const string LastName = "lastName";
            public const string JobTitle = "jobTitle";
            /// <summary>
            /// Named EmpImaPath, this constant yields "empImgPath", the same value as
            /// EmployeeDetail.EmpImgPath.
            /// </summary>
            public const string EmpImaPath = "empImgPath";
            public const string RatingCompleted = "ratingCompleted";
            public const string LastAssessedDate = "lastAssessedDate";
            public const string AvgTriggerScore = "avgTriggerScore";
            public const string AvgScoreRank = "avgScoreRank";
            public const string LastScoreRank = "lastScoreRank";
            public const string DepartmentId = "departmentId";
            public const string TotalRowCount = "totalRowCount";
            public const string CurrentSalary = "currentSalary";
            public const string CompanyId = "companyId";
            public const string EmpStatus = "empStatus";
            public const string RoleId = "roleId";
            public const string EmpRelation = "empRelation";
            public const string TeamType = "TeamType";
            public const string SendSpark = "SendSpark";
            public const string SendTrigger = "SendTrigger";
            public const string ManagerLastAssessedDate = "ManagerLastAssessedDate";
            public const string NoOfSpark = "NoOfSpark";
            public const string LastSparkDate = "LastSparkDate";
            public const string ProtectionLevel = "ProtectionLevel";
            public const string PageNumber = "PageNumber";
            public const string JoiningDate = "JoiningDate";
            public const string IsTriggerSent = "IsTriggerSent";
            public const string Email = "Email";
            public const string Trending = "Trending";

        }

        /// <summary>
        /// Mirrors most EmployeeListDetail keys but in PascalCase throughout. It uses ImagePath and
        /// EmployeeRelation where that class has "empImgPath" and "empRelation", and has no Email
        /// or Trending key, so keys from one list class cannot read the other.
        /// </summary>
        public static class EvaluationEmployeeList
        {
            /// <summary>
            /// The value adds a Detail suffix that the class name lacks:
            /// "EvaluationEmployeeListDetail".
            /// </summary>
            public const string TableEvaluationEmployeeList = "EvaluationEmployeeListDetail";
            public const string EmpId = "EmpId";
            public const string FirstName = "FirstName";
            public const string MiddleName = "MiddleName";
            public const string LastName = "LastName";
            public const string JobTitle = "JobTitle";
            public const string ImagePath = "ImagePath";
            public const string RatingCompleted = "RatingCompleted";
            public const string LastAssessedDate = "LastAssessedDate";
            public const string AvgTriggerScore = "AvgTriggerScore";
            public const string AvgScoreRank = "AvgScoreRank";
            public const string LastScoreRank = "LastScoreRank";
            public const string DepartmentId = "DepartmentId";
            public const string TotalRowCount = "TotalRowCount";
            public const string CurrentSalary = "CurrentSalary";
            public const string CompanyId = "CompanyId";
            public const string EmpStatus = "EmpStatus";
            public const string RoleId = "RoleId";
            public const string EmployeeRelation = "EmployeeRelation";
            public const string TeamType = "TeamType";
            public const string SendSpark = "SendSpark";
            public const string SendTrigger = "SendTrigger";
            public const string ManagerLastAssessedDate = "ManagerLastAssessedDate";
            public const string NoOfSpark = "NoOfSpark";
            public const string LastSparkDate = "LastSparkDate";
            public const string ProtectionLevel = "ProtectionLevel";
            public const string PageNumber = "PageNumber";
            public const string IsTriggerSent = "IsTriggerSent";
            public const string JoiningDate = "JoiningDate";



        }

        /// <summary>
        /// Here the constant's name ends in Table instead of starting with it, as in
        /// GroupSparkTeamMemberDetail; AutoId and Id are two distinct keys.
        /// </summary>
        public static class GroupSparkFilterDetail
        {
            public const string GroupSparkFilterDetailTable = "GroupSparkFilterDetail";
            public const string AutoId = "AutoId";
            public const string Id = "Id";
            public const string Name = "Name";
            public const string IsSelected = "IsSelected";
            public const string FilterType = "FilterType";
        }

        /// <summary>
        /// Only EmpId, FirstName and LastName. SparkTeamMemberDetail uses the same three values and
        /// adds EmployeeId, CompanyId, Email and IsChecked.
        /// </summary>
        public static class GroupSparkTeamMemberDetail
        {
            public const string GroupSparkTeamMemberDetailTable = "GroupSparkTeamMemberDetail";
            public const string EmpId = "EmpId";
            public const string FirstName = "FirstName";
            public const string LastName = "LastName";
        }

        /// <summary>
        /// An Id plus one name key, the same shape as ScoreSummaryDetail, TeamMemberStatusDetail
        /// and TrendingFilterDetail, each of which uses "Id" for its first field.
        /// </summary>
        public static class ManagerActionDetail
        {
            public const string TableManagerActionDetail = "ManagerActionDetail";
            public const string Id = "Id";
            public const string ManagerActionName = "ManagerActionName";
        }

        /// <summary>
        /// EmpId and ManagerId are separate keys here, and ActionId shares its value with
        /// ActionPermissionDetail. IsChecked yields "IsChecked", while DepartmentDetail uses
        /// "isChecked".
        /// </summary>
        public static class ManagerDetail
        {
            public const string TableManagerDetail = "ManagerDetail";
            public const string EmpId = "EmpId";
            public const string CompanyId = "CompanyId";
            public const string FirstName = "FirstName";
            public const string LastName = "LastName";
            public const string DepartmentId = "DepartmentId";
            public const string ManagerId = "ManagerId";
            public const string EmpStatus = "EmpStatus";
            public const string RoleId = "RoleId";
            public const string ActionId = "ActionId";
            public const string IsChecked = "IsChecked";
        }

        /// <summary>
        /// Holds both ActionId and Action, and both RequestStatus and RequestStatusName, as
        /// distinct keys. Remark is singular here, unlike the Remarks keys of other groups.
        /// </summary>
        public static class MyRequestDetail
        {
            public const string TableMyRequestDetail = "MyRequestDetail";
            public const string Id = "Id";
            public const string EmpId = "EmpId";
            public const string ActionId = "ActionId";
            public const string Action = "Action";
            public const string RequestStatus = "RequestStatus";
            public const string RequestStatusName = "RequestStatusName";
            public const string FirstName = "FirstName";
            public const string LastName = "LastName";
            public const string CreatedDate = "CreatedDate";
            public const string Remark = "Remark";

        }

        /// <summary>
        /// Same "count" and "rank" values as DirectReportsDetail.
        /// </summary>
        public static class OrganizationDetail
        {
            public const string TableOrganizationDetail = "OrganizationDetail";
            public const string Count = "count";
            public const string Rank = "rank";
        }

        /// <summary>
        /// Profile keys are camelCase. EmpId ("empId") and EmployeeId ("employeeId") are two
        /// distinct keys, as are PhoneConfirmed and OptForSms beside PhoneNumber.
        /// </summary>
        public static class ProfileDetail
        {
            public const string TableProfileDetail = "ProfileDetail";
            public const string EmpId = "empId";
            public const string EmployeeId = "employeeId";
            public const string WorkCity = "workCity";
            public const string WorkState = "workState";
            public const string WorkZipcode = "workZipcode";
            public const string EmpImgPath = "empImgPath";
            public const string PhoneNumber = "phoneNumber";
            public const string PhoneConfirmed = "phoneConfirmed";
            public const string OptForSms = "optForSms";
            public const string UpdatedBy = "updatedBy";
            public const string Result = "result";
            public const string FirstName = "firstName";
            public const string MiddleName = "middleName";
            public const string LastName = "lastName";
            public const string Email = "email";
            public const string InTime = "inTime";
            public const string OutTime = "outTime";
        }

        /// <summary>
        /// Casing changes partway: Id through TotalQuestion yield lowercase or camelCase values
        /// ("id", "categoryid"), while DocumentName onward yield PascalCase. IsCommentSend and
        /// IsCommentShared are two different keys.
        /// </summary>
        public static class QuestionDetail
        {
            public const string TableQuestionDetail = "QuestionDetail";
            public const string Id = "id";
            /// <summary>
            /// The value is all lowercase, "categoryid", unlike "CategoryId" in the spark groups.
            /// </summary>
            public const string CategoryId = "categoryid";
            public const string Category = "category";
            public const string Questions = "questions";
            public const string IsActive = "isActive";
            public const string CreatedBy = "createdby";
            public const string UpdatedBy = "updatedby";
            public const string QuestionNo = "questionNo";
            public const string TotalQuestion = "totalQuestion";
            public const string DocumentName = "DocumentName";
            public const string DocumentContents = "DocumentContents";
            public const string Remarks = "Remarks";
            public const string IsCategory = "IsCategory";
            public const string IsCommentSend = "IsCommentSend";
            public const string CloudFilePath = "CloudFilePath";
            public const string IsCommentShared = "IsCommentShared";


        }

        /// <summary>
        /// Names for the wall's reaction types.
        /// </summary>
        public static class ReactTypeDetail
        {
            /// <summary>
            /// The react keys are PascalCase and use the ImgPath form, as
            /// SparkDetail.SparkByImgPath and SparkReplyDetail.ReplyByImgPath do.
            /// </summary>
            public const string TableReactTypeDetail = "ReactTypeDetail";
            public const string ReactTypeId = "ReactTypeId";
            public const string ReactName = "ReactName";
            public const string ReactTypeImgPath = "ReactTypeImgPath";

        }

        /// <summary>
        /// Shares EmpRelation, DepartmentId, TeamType, SendSpark, ProtectionLevel and JoiningDate
        /// values with CommentDetail. It adds score ranks, email keys and the survey flags
        /// IsSurveyActive and IsSurveyMandatory.
        /// </summary>
        public static class ScoreCardDetail
        {
            public const string TableScoreCardDetail = "ScoreCardDetail";
            public const string AssessmentId = "AssessmentId";
            public const string EmpId = "EmpId";
            public const string FirstName = "FirstName";
            public const string LastName = "LastName";
            public const string AssessmentDate = "AssessmentDate";
            public const string ScoreRemarks = "ScoreRemarks";
            public const string EmpScoreRank = "EmpScoreRank";
            public const string GeneralScoreRank = "GeneralScoreRank";
            public const string ManagerAction = "ManagerAction";
            public const string ScoreSummary = "ScoreSummary";
            public const string EmailContent = "EmailContent";
            public const string EmpRelation = "EmpRelation";
            public const string DepartmentId = "DepartmentId";
            public const string TeamType = "TeamType";
            public const string SendSpark = "SendSpark";
            /// <summary>
            /// EmployeeEmail and EmailContent have the same values in SparkDetail.
            /// </summary>
            public const string EmployeeEmail = "EmployeeEmail";
            public const string ProtectionLevel = "ProtectionLevel";
            public const string IsSurveyActive = "IsSurveyActive";
            public const string IsSurveyMandatory = "IsSurveyMandatory";
            public const string IsTriggerSent = "IsTriggerSent";
            public const string JoiningDate = "JoiningDate";
        }

        /// <summary>
        /// ScoreSummaryName is the name key; the ScoreSummary keys in ScoreCardDetail and
        /// CommentDetail are different strings.
        /// </summary>
        public static class ScoreSummaryDetail
        {
            public const string TableScoreSummaryDetail = "ScoreSummaryDetail";
            public const string Id = "Id";
            public const string ScoreSummaryName = "ScoreSummaryName";

        }

        /// <summary>
        /// CategoryId and Category yield the same strings in SparkDetail and
        /// AddSparkRequestDetails.
        /// </summary>
        public static class SparkCategoryDetail
        {
            public const string TableSparkCategoryDetail = "SparkCategoryDetail";
            public const string CategoryId = "CategoryId";
            public const string Category = "Category";

        }

        /// <summary>
        /// Shares the "CategoryId" value with SparkCategoryDetail and adds a Sequence key.
        /// ClassificationId and Classification match SparkDetail and AddSparkRequestDetails.
        /// </summary>
        public static class SparkClassificationDetail
        {
            public const string TableSparkClassificationDetail = "SparkClassificationDetail";
            public const string ClassificationId = "ClassificationId";
            public const string Classification = "Classification";
            public const string CategoryId = "CategoryId";
            public const string Sequence = "Sequence";
        }

        /// <summary>
        /// Spark keys add approval fields (ApprovalStatus, ApprovalBy, ApprovalDate,
        /// RejectionRemark), a ViaSms flag and IsSparkSent beyond the request keys.
        /// </summary>
        public static class SparkDetail
        {
            public const string TableSparkDetail = "SparkDetail";
            public const string EmpId = "EmpId";
            public const string SparkId = "SparkId";
            public const string CategoryId = "CategoryId";
            public const string Category = "Category";
            public const string SparkDate = "SparkDate";
            public const string SparkBy = "SparkBy";
            public const string SparkByFirstName = "SparkByFirstName";
            public const string SparkByLastName = "SparkByLastName";
            public const string Remarks = "Remarks";
            public const string ViaSms = "ViaSms";
            public const string Active = "Active";
            public const string CreatedBy = "CreatedBy";
            /// <summary>
            /// UpdatedBy yields "UpdatedBy" here, while AddSparkRequestDetails.UpdateBy yields
            /// "UpdateBy" without the d, and AnswerDetail.UpdatedBy yields "updatedby".
            /// </summary>
            public const string UpdatedBy = "UpdatedBy";
            public const string Result = "Result";
            /// <summary>
            /// The value is "SparkByImgPath", while AddSparkRequestDetails.SparkByImagePath yields
            /// "SparkByImagePath"; the two image keys are different strings.
            /// </summary>
            public const string SparkByImgPath = "SparkByImgPath";
            public const string ClassificationId = "ClassificationId";
            public const string Classification = "Classification";
            public const string DocumentName = "DocumentName";
            public const string DocumentContents = "DocumentContents";
            public const string CloudFilePath = "CloudFilePath";
            public const string CompanyId = "CompanyId";
            public const string EmployeeEmail = "EmployeeEmail";
            public const string EmailContent = "EmailContent";
            /// <summary>
            /// ApprovalStatus, ApprovalBy and RejectionRemark yield the same values in
            /// UnapprovedSparksDetail; ApprovalDate appears only in this class.
            /// </summary>
            public const string ApprovalStatus = "ApprovalStatus";
            public const string ApprovalBy = "ApprovalBy";
            public const string ApprovalDate = "ApprovalDate";
            public const string RejectionRemark = "RejectionRemark";
            public const string IsSparkSent = "IsSparkSent";
            public const string DeviceType = "DeviceType";
            public const string IsOfflineSync = "IsOfflineSync";
            public const string IsError = "IsError";
            public const string ErrorMsg = "ErrorMsg";
            public const string IsDeleted = "IsDeleted";
            public const string SparkPrivacy = "SparkPrivacy";
        }

        /// <summary>
        /// The attachment keys DocumentContents, DocumentName and CloudFilePath repeat the values
        /// used by SparkDetail and Assessment.
        /// </summary>
        public static class SparkReplyDetail
        {
            public const string TableSparkReplyDetail = "SparkReplyDetail";
            public const string SparkReplyId = "SparkReplyId";
            public const string ReplyBy = "ReplyBy";
            public const string SparkId = "SparkId";
            public const string Reply = "Reply";
            public const string ReplyDate = "ReplyDate";
            public const string ReplyByFirstName = "ReplyByFirstName";
            public const string ReplyByLastName = "ReplyByLastName";
            public const string ReplyByImgPath = "ReplyByImgPath";
            public const string DocumentContents = "DocumentContents";
            public const string DocumentName = "DocumentName";
            public const string CloudFilePath = "CloudFilePath";
        }

        /// <summary>
        /// PascalCase team member keys. EmpId and EmployeeId are distinct, matching the split in
        /// ProfileDetail but with capitalised values.
        /// </summary>
        public static class SparkTeamMemberDetail
        {
            public const string TableSparkTeamMemberDetail = "SparkTeamMemberDetail";
            public const string EmpId = "EmpId";
            public const string EmployeeId = "EmployeeId";
            public const string CompanyId = "CompanyId";
            public const string FirstName = "FirstName";
            public const string LastName = "LastName";
            public const string Email = "Email";
            public const string IsChecked = "IsChecked";
        }

        public static class TeamAssessmentYearDetail
        {
            public const string TableTeamAssessmentYearDetail = "TeamAssessmentYearDetail";
            public const string AssessedYear = "AssessedYear";
            public const string CompanyId = "CompanyId";
            public const string ManagerId = "ManagerId";
            public const string IsSelectedYear = "IsSelectedYear";
        }

        /// <summary>
        /// Team keys: YearId and ManagerId sit with TeamId, Team and TeamType. TeamType yields the
        /// same "TeamType" value as the employee list and score card groups.
        /// </summary>
        public static class TeamDetail
        {
            public const string TableTeamDetail = "TeamDetail";
            public const string YearId = "YearId";
            public const string ManagerId = "ManagerId";
            public const string TeamId = "TeamId";
            public const string Team = "Team";
            public const string TeamType = "TeamType";
            public const string IsSelected = "IsSelected";
        }

        public static class TeamMemberStatusDetail
        {
            public const string TableTeamMemberStatusDetail = "TeamMemberStatusDetail";
            public const string Id = "Id";
            public const string MemberStatus = "MemberStatus";
        }

        public static class TrendingFilterDetail
        {
            public const string TableTrendingFilterDetail = "TrendingFilterDetail";
            public const string Id = "Id";
            public const string Status = "Status";
        }

        /// <summary>
        /// Holds two sets of name keys, FirstName/LastName and SparkByFirstName/SparkByLastName,
        /// alongside EmpId and SparkBy as separate keys.
        /// </summary>
        public static class UnapprovedSparksDetail
        {
            public const string TableUnapprovedSparksDetail = "UnapprovedSparksDetail";
            public const string EmpId = "EmpId";
            public const string FirstName = "FirstName";
            public const string LastName = "LastName";
            public const string SparkId = "SparkId";
            public const string SparkBy = "SparkBy";
            public const string SparkByFirstName = "SparkByFirstName";
            public const string SparkByLastName = "SparkByLastName";
            public const string Remarks = "Remarks";
            public const string ApprovalStatus = "ApprovalStatus";
            public const string ApprovalBy = "ApprovalBy";
            public const string RejectionRemark = "RejectionRemark";
            public const string CreatedBy = "CreatedBy";
            public const string UpdatedBy = "UpdatedBy";
        }
    }
}
