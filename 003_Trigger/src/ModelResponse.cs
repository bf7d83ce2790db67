/*
 * Defines the shapes that JSON payloads take when they are read with Newtonsoft and written with
 * it, and some of those shapes double as SQLite tables through the sqlite-net attributes.
 * JsonProperty fixes the key each property binds to. Table, Column, PrimaryKey, Ignore and
 * AutoIncrement decide how a row is stored. Where a class carries both kinds of attribute, one
 * object can be deserialized from a response and then stored directly. The classes hold data only;
 * none of them has methods, and only SparkReceiver has a constructor.
 */
using SQLite;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Trigger
{
    /// <summary>
    /// Carries one comment, its reactions and its child comments in a single object, with paging
    /// fields beside them. Int fields that are absent from the JSON stay 0, and lists that are
    /// absent stay null rather than empty.
    /// </summary>
    public class MyWallcommentData
    {


        [JsonProperty("commentId")]
        public int CommentId { get; set; }
        [JsonProperty("sparkId")]
        public int SparkId { get; set; }
        [JsonProperty("empId")]
        public int EmpId { get; set; }
        [JsonProperty("parentCommentId")]
        public int ParentCommentId { get; set; }
        /// <summary>
        /// Typed as object, so Newtonsoft keeps whatever JSON value arrives here without converting
        /// it to a fixed type, and readers must check its runtime type before use.
        /// </summary>
        [JsonProperty("sparkIds")]
        public object SparkIds { get; set; }
        [JsonProperty("comment")]
        public string Comment { get; set; }
        [JsonProperty("commentBy")]
        public int CommentBy { get; set; }
        [JsonProperty("myReactId")]
        public int MyReactId { get; set; }
        /// <summary>
        /// The date stays a string, so no date parsing happens here and its format is whatever the
        /// sender wrote.
        /// </summary>
        [JsonProperty("commentDate")]
        public string CommentDate { get; set; }
        [JsonProperty("firstName")]
        public string FirstName { get; set; }
        [JsonProperty("lastName")]
        public string LastName { get; set; }
        [JsonProperty("reactCount")]
        public int ReactCount { get; set; }
        [JsonProperty("lstReactModel")]
        public List<LstReactModel> LstReactModel { get; set; }
        [JsonProperty("createdBy")]
        public int CreatedBy { get; set; }
        [JsonProperty("result")]
        public int Result { get; set; }
        [JsonProperty("lstChildComments")]
        public List<LstChildComment> LstChildComments { get; set; }
        [JsonProperty("commentByImgPath")]
        public string CommentByImgPath { get; set; }
        [JsonProperty("pageNumber")]
        public int PageNumber { get; set; }
        [JsonProperty("pageSize")]
        public int PageSize { get; set; }


        /// <summary>
        /// These two flags have no JsonProperty, so Newtonsoft binds them under their C# names; a
        /// response without those keys leaves both false.
        /// </summary>
        public bool IsChildCommentShown { get; set; }
        public bool IsCommentEditTextShown { get; set; }
    }
    /// <summary>
    /// Request body for posting a comment; the keys are capitalised, unlike those of
    /// MyWallcommentData, so the two classes cannot stand in for each other.
    /// </summary>
    public class AddMyWallCommentRequestModel
    {
        [JsonProperty("SparkId")]
        public int SparkId { get; set; }
        [JsonProperty("Comment")]
        public string? Comment { get; set; }
        [JsonProperty("ParentCommentId")]
        public int ParentCommentId { get; set; }
        [JsonProperty("CommentBy")]
        public int CommentBy { get; set; }
        [JsonProperty("CommentDate")]
        public string CommentDate { get; set; }
        /// <summary>
        /// The C# name differs from the wire name: this list is written under the key LstSparkId,
        /// and a null list is written as a JSON null unless the serializer settings drop nulls.
        /// </summary>
        [JsonProperty("LstSparkId")]
        public List<int>? SparkIds { get; set; }
    }
    /// <summary>
    /// With no parameterless constructor, Newtonsoft calls this one and matches its parameter names
    /// to the keys "firstName" and "lastName". It then sets SparkByImgPath afterwards through its
    /// setter.
    /// </summary>
    public class SparkReceiver
    {
        [JsonProperty("sparkByImgPath")]
        public string SparkByImgPath { get; set; }
        [JsonProperty("firstName")]
        public string FirstName { get; set; }
        [JsonProperty("lastName")]
        public string LastName { get; set; }
        /// <summary>
        /// Both names are stored as given; null is not rejected.
        /// </summary>
        public SparkReceiver(string firstName, string lastName)
        {
            FirstName = firstName;
            LastName = lastName;
        }
    }
    /// <summary>
    /// Envelope for a notification list; the array under the key "data" lands in notificationData.
    /// </summary>
    public class ModelNotificationResponse
    {
        [JsonProperty("message")]
        public string message { get; set; }
        [JsonProperty("status")]
        public int status { get; set; }
        [JsonProperty("data")]
        public List<Notification> notificationData { get; set; }
    }
    /// <summary>
    /// Keys here mix casing ("ID", "EmpId", "type"). Newtonsoft tries an exact key match first and
    /// falls back to a case-insensitive one when reading, but it writes back exactly these names.
    /// </summary>
    public class Notification
    {
        [JsonProperty("ID")]
        public int ID { get; set; }
        [JsonProperty("EmpId")]
        public int EmpId { get; set; }
        [JsonProperty("Message")]
        public string Message { get; set; }
        [JsonProperty("ManagerId")]
        public int ManagerId { get; set; }
        [JsonProperty("Action")]
        public string Action { get; set; }
        [JsonProperty("IsSent")]
        public bool IsSent { get; set; }
        [JsonProperty("MarkAs")]
        public bool MarkAs { get; set; }
        [JsonProperty("CreatedBy")]
        public int CreatedBy { get; set; }
        /// <summary>
        /// Parsed into a DateTime by Newtonsoft; a missing key leaves DateTime.MinValue.
        /// </summary>
        [JsonProperty("CreatedDtStamp")]
        public DateTime CreatedDtStamp { get; set; }
        [JsonProperty("type")]
        public int Type { get; set; }
        [JsonProperty("actionId")]
        public int ActionId { get; set; }
        [JsonProperty("requestId")]
        public int RequestId { get; set; }
        [JsonProperty("transactionId")]
        public int TransactionId { get; set; }
        /// <summary>
        /// Sent on every notification row rather than on the envelope, so the total has to be read
        /// from a row, and it is absent when the list is empty.
        /// </summary>
        [JsonProperty("totalRows")]
        public int TotalRows { get; set; }
    }
    /// <summary>
    /// Writes the employee id as "empid", while ModelChangeProfilePictureData writes "empId". A
    /// receiver that matches keys exactly sees them as different fields.
    /// </summary>
    public class ModelChangeProfilePicture
    {
        [JsonProperty("empid")]
        public int Empid { get; set; }
        [JsonProperty("companyId")]
        public int CompanyId { get; set; }
        [JsonProperty("empImgPath")]
        public string? EmpImgPath { get; set; }
        [JsonProperty("empImage")]
        public string EmpImage { get; set; }        
        [JsonProperty("updatedBy")]
        public int UpdatedBy { get; set; }
    }
    /// <summary>
    /// Same fields as ModelChangeProfilePicture plus EmpFolderPath, with the id key cased as
    /// "empId".
    /// </summary>
    public class ModelChangeProfilePictureData
    {
        [JsonProperty("empId")]
        public int EmpId { get; set; }
        [JsonProperty("companyId")]
        public int CompanyId { get; set; }
        [JsonProperty("empImgPath")]
        public string? EmpImgPath { get; set; }
        [JsonProperty("empFolderPath")]
        public string? EmpFolderPath { get; set; }
        [JsonProperty("empImage")]
        public string EmpImage { get; set; }        
        [JsonProperty("updatedBy")]
        public int UpdatedBy { get; set; }
    }
    /// <summary>
    /// Filled from a JSON country record and stored in CountryCodeDetail. The nested name, idd and
    /// flags objects are marked Ignore so sqlite-net does not try to map them to columns. Only the
    /// flat Name, Flag and Code strings become columns.
    /// </summary>
    [Table("CountryCodeDetail")]
    public class ModelCountryCodeResponse
    {

        [JsonProperty("name")]
        [Ignore]
        public CountryName CountryName { get; set; }
        [JsonProperty("idd")]
        [Ignore]
        public CountryCode CountryCode { get; set; }
        [JsonProperty("flags")]
        [Ignore]
        public CountryFlag CountryFlag { get; set; }
        /// <summary>
        /// JSON "name" already matches CountryName exactly, so Newtonsoft fills that object and
        /// leaves Name null. Name, Flag and Code must be copied out of the nested objects before
        /// the row is stored. Because Name is the primary key, two rows with the same name collide
        /// on a plain insert.
        /// </summary>
        [PrimaryKey]
        [Column("name")]
        public string Name { get; set; }
        [Column("flag")]
        public string Flag { get; set; }
        [Column("code")]
        public string Code { get; set; }
    }
    public class CountryName
    {
        [JsonProperty("common")]
        public string Name { get; set; }
    }
    /// <summary>
    /// One root with a list of suffixes, so one country can carry several codes built from the same
    /// root.
    /// </summary>
    public class CountryCode
    {
        [JsonProperty("root")]
        public string Root { get; set; }
        [JsonProperty("suffixes")]
        public List<string> Suffixes { get; set; }
    }
    public class CountryFlag
    {
        [JsonProperty("svg")]
        public string Svg { get; set; }
        [JsonProperty("png")]
        public string Png { get; set; }
    }
    /// <summary>
    /// One row per employee, keyed by empId, so storing a second profile with the same empId needs
    /// a replace rather than a plain insert. Column and JSON names match, which lets a deserialized
    /// profile be stored without changes.
    /// </summary>
    [Table("ProfileDetail")]
    public class ProfileData
    {
        [PrimaryKey]
        [Column("empId")]
        [JsonProperty("empId")]
        public int empId { get; set; }

        [Column("employeeId")]
        [JsonProperty("employeeId")]
        public string employeeId { get; set; }

        [Column("workCity")]
        [JsonProperty("workCity")]
        public string workCity { get; set; }

        [Column("workState")]
        [JsonProperty("workState")]
        public string workState { get; set; }

        [Column("workZipcode")]
        [JsonProperty("workZipcode")]
        public string workZipcode { get; set; }

        [Column("empImgPath")]
        [JsonProperty("empImgPath")]
        public string empImgPath { get; set; }

        [Column("phoneNumber")]
        [JsonProperty("phoneNumber")]
        public string phoneNumber { get; set; }

        [Column("phoneConfirmed")]
        [JsonProperty("phoneConfirmed")]
        public bool phoneConfirmed { get; set; }

        [Column("optForSms")]
        [JsonProperty("optForSms")]
        public bool optForSms { get; set; }

        [Column("updatedBy")]
        [JsonProperty("updatedBy")]
        public int updatedBy { get; set; }

        [Column("result")]
        [JsonProperty("result")]
        public int result { get; set; }

        [Column("firstName")]
        [JsonProperty("firstName")]
        public string firstName { get; set; }

        [Column("middleName")]
        [JsonProperty("middleName")]
        public string middleName { get; set; }

        [Column("lastName")]
        [JsonProperty("lastName")]
        public string lastName { get; set; }

        [Column("email")]
        [JsonProperty("email")]
        public string email { get; set; }

        /// <summary>
        /// InTime and OutTime are kept as strings, so their format is whatever the JSON held.
        /// </summary>
        [Column("inTime")]
        [JsonProperty("inTime")]
        public string InTime { get; set; }
        [Column("outTime")]
        [JsonProperty("outTime")]
        public string OutTime { get; set; }
    }
    public class ModelResetPasswordRequest
    {
        [JsonProperty("email")]
        public string? Email { get; set; }
    }
    /// <summary>
    /// Request body for a reply; the three document fields use capitalised keys while the others
    /// are camelCase. Left null, they are serialized as JSON nulls unless the settings drop nulls.
    /// </summary>
    public class AddSparkReplyRequestModel
    {
        [JsonProperty("replyBy")]
        public int ReplyBy { get; set; }
        [JsonProperty("sparkId")]
        public int SparkId { get; set; }
        [JsonProperty("reply")]
        public string Reply { get; set; }
        [JsonProperty("replyDate")]
        public string ReplyDate { get; set; }
        [JsonProperty("createdBy")]
        public int CreatedBy { get; set; }
        [JsonProperty("DocumentContents")]
        public string? DocumentContents { get; set; }
        [JsonProperty("CloudFilePath")]
        public string? CloudFilePath { get; set; }
        [JsonProperty("DocumentName")]
        public string? DocumentName { get; set; }
    }
    /// <summary>
    /// The JSON "id" is stored under the column SparkReplyId. The table declares no primary key
    /// attribute.
    /// </summary>
    [Table("SparkReplyDetail")]
    public class SparkReplyData
    {
        [Column("SparkReplyId")]
        [JsonProperty("id")]
        public int Id { get; set; }
        [Column("ReplyBy")]
        [JsonProperty("replyBy")]
        public int ReplyBy { get; set; }
        [Column("SparkId")]
        [JsonProperty("sparkId")]
        public int SparkId { get; set; }
        [Column("Reply")]
        [JsonProperty("reply")]
        public string Reply { get; set; }
        [Column("ReplyDate")]
        [JsonProperty("replyDate")]
        public string ReplyDate { get; set; }
        [Column("ReplyByFirstName")]
        [JsonProperty("replyByFirstName")]
        public string ReplyByFirstName { get; set; }
        [Column("ReplyByLastName")]
        [JsonProperty("replyByLastName")]
        public string ReplyByLastName { get; set; }
        [Column("ReplyByImgPath")]
        [JsonProperty("replyByImgPath")]
        public string ReplyByImgPath { get; set; }
        [Column("DocumentContents")]
        [JsonProperty("documentContents")]
        public string? DocumentContents { get; set; }
        [Column("CloudFilePath")]
        [JsonProperty("cloudFilePath")]
        public string? CloudFilePath { get; set; }
        [Column("DocumentName")]
        [JsonProperty("documentName")]
        public string? DocumentName { get; set; }
    }

    /// <summary>
    /// Four lists of the same element type; only the containing list tells a role apart from a
    /// department, position or team.
    /// </summary>
    public class GroupSparkFilterDataResponse
    {
        [JsonProperty("roles")]
        public List<GroupSparkFilterData> Roles { get; set; }
        [JsonProperty("departments")]
        public List<GroupSparkFilterData> Departments { get; set; }
        [JsonProperty("positions")]
        public List<GroupSparkFilterData> Positions { get; set; }
        [JsonProperty("teams")]
        public List<GroupSparkFilterData> Teams { get; set; }
    }
    /// <summary>
    /// AutoId is generated by SQLite and is the key, so the server Id may repeat across rows, for
    /// example a role and a team that both have id 3. FilterType and IsSelected have no
    /// JsonProperty and are not expected in the JSON, so they hold local state that must be set
    /// after deserialization. FilterType is what keeps the four lists apart once they share this
    /// table.
    /// </summary>
    [Table("GroupSparkFilterDetail")]
    public class GroupSparkFilterData
    {
        [PrimaryKey]
        [AutoIncrement]
        [Column("AutoId")]
        public int AutoId { get; set; }
        [Column("Id")]
        [JsonProperty("id")]
        public int Id { get; set; }
        [Column("Name")]
        [JsonProperty("name")]
        public string Name { get; set; }
        [Column("IsSelected")]
        public bool IsSelected { get; set; }
        [Column("FilterType")]
        public int FilterType { get; set; }
    }
    /// <summary>
    /// A single status entry for one employee; the three optional help texts are nullable, and the
    /// other strings stay null when their keys are absent.
    /// </summary>
    public class EvaluationStatusWidgetModel
    {
        [JsonProperty("empId")]
        public int EmpId { get; set; }
        [JsonProperty("xAxis")]
        public int XAxis { get; set; }

        [JsonProperty("qualDesc")]
        public string QualDesc { get; set; }
        [JsonProperty("status")]
        public string Status { get; set; }
        [JsonProperty("exceptionMsg")]
        public string ExceptionMsg { get; set; }
        [JsonProperty("statusDate")]
        public string StatusDate { get; set; }
        [JsonProperty("empContextualHelp")]
        public string? EmpContextualHelp { get; set; }
        [JsonProperty("botSuggestion")]
        public string BotSuggestion { get; set; }
        [JsonProperty("managerContextualHelp")]
        public string? ManagerContextualHelp { get; set; }
    }
    /// <summary>
    /// Scores grouped by period; each list element pairs a period label with a score and a rank for
    /// one employee.
    /// </summary>
    public class GraphCategory
    {
        [JsonProperty("lstWeekly")]
        public List<LstWeekly> LstWeekly { get; set; }

        [JsonProperty("lstMonthly")]
        public List<LstMonthly> LstMonthly { get; set; }

        [JsonProperty("lstYearly")]
        public List<LstYearly> LstYearly { get; set; }
    }
    /// <summary>
    /// The month label and the rank are strings while the score is an int, so labels sort as text,
    /// with "10" before "2", unless they are converted first.
    /// </summary>
    public class LstMonthly
    {
        [JsonProperty("empid")]
        public int EmpId { get; set; }

        [JsonProperty("monthNo")]
        public string MonthNo { get; set; }

        [JsonProperty("monthScore")]
        public int MonthScore { get; set; }

        [JsonProperty("monthScoreRank")]
        public string MonthScoreRank { get; set; }
    }
    /// <summary>
    /// Same layout as LstMonthly, keyed by week.
    /// </summary>
    public class LstWeekly
    {
        [JsonProperty("empid")]
        public int EmpId { get; set; }

        [JsonProperty("weekNo")]
        public string WeekNo { get; set; }

        [JsonProperty("weekScore")]
        public int WeekScore { get; set; }

        [JsonProperty("weekScoreRank")]
        public string WeekScoreRank { get; set; }
    }
    /// <summary>
    /// Same layout as LstMonthly, keyed by year.
    /// </summary>
    public class LstYearly
    {
        [JsonProperty("empid")]
        public int EmpId { get; set; }

        [JsonProperty("yearNo")]
        public string YearNo { get; set; }

        [JsonProperty("yearScore")]
        public int YearScore { get; set; }

        [JsonProperty("yearScoreRank")]
        public string YearScoreRank { get; set; }
    }
}
