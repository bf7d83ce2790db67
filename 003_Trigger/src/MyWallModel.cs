/*
 * Models the wall feed of sparks with their reactions and comments, the catalogue of reaction
 * types, and the add-reaction request. The feed response nests three levels: data is a list of
 * MyWallGroupData, each group holds SparkIds and a list of MyWallData, and each MyWallData carries
 * its own LstReactModel and LstCommentModel lists. Child comments use LstChildComment, whose own
 * children arrive untyped. Only ReactTypeData is also mapped to a local table.
 */
using Newtonsoft.Json;
using SQLite;
using System;
using System.Collections.Generic;

namespace Trigger
{
    public class LstReactModel
    {
        #region // properties.

        [JsonProperty("sparkId")]
        public int SparkId { get; set; }

        [JsonProperty("commentId")]
        public int CommentId { get; set; }

        [JsonProperty("reactType")]
        public Int32 ReactType { get; set; }

        [JsonProperty("reactedBy")]
        public int ReactedBy { get; set; }

        /// <summary>
        /// ReactDate is a plain string, so any date format passes through without being parsed.
        /// </summary>
        [JsonProperty("reactDate")]
        public string ReactDate { get; set; }

        /// <summary>
        /// Because this is typed as object, Json.NET keeps whatever the server sends: a JObject or
        /// JArray for structured values, a plain primitive for scalars, or null.
        /// </summary>
        [JsonProperty("reactImg")]
        public object ReactImg { get; set; }

        [JsonProperty("firstName")]
        public string FirstName { get; set; }

        [JsonProperty("lastName")]
        public string LastName { get; set; }

        [JsonProperty("reactByImgPath")]
        public string ReactByImgPath { get; set; }

        /// <summary>
        /// Here sparkIds and commentIds are untyped, whereas MyWallGroupData.SparkIds is a
        /// List&lt;Int32&gt;, so reading these needs a check of the runtime type, such as JArray
        /// versus null.
        /// </summary>
        [JsonProperty("sparkIds")]
        public object SparkIds { get; set; }

        [JsonProperty("commentIds")]
        public object CommentIds { get; set; }

        #endregion

        #region // constructors.
        public LstReactModel() { }
        #endregion
    }

    public class LstCommentModel
    {
        #region // properties.

        [JsonProperty("commentId")]
        public int CommentId { get; set; }

        [JsonProperty("sparkId")]
        public int SparkId { get; set; }

        /// <summary>
        /// Unlike the string dates elsewhere in this file, this is a DateTime, so Json.NET must
        /// parse the value; a JSON null or an unreadable string fails deserialization of the whole
        /// response.
        /// </summary>
        [JsonProperty("commentDate")]
        public DateTime CommentDate { get; set; }

        [JsonProperty("commentByFirstName")]
        public string CommentByFirstName { get; set; }

        [JsonProperty("commentByLastName")]
        public string CommentByLastName { get; set; }

        #endregion

        #region // constructors.
        public LstCommentModel() { }
        #endregion
    }

    public class MyWallData
    {
        #region // properties.

        [JsonProperty("sparkId")]
        public int SparkId { get; set; }

        [JsonProperty("empId")]
        public int EmpId { get; set; }

        /// <summary>
        /// ReactCount and CommentCount are taken as sent and are not recomputed from the lists
        /// below, so they can differ from the number of items in LstReactModel and LstCommentModel.
        /// </summary>
        [JsonProperty("reactCount")]
        public int ReactCount { get; set; }

        [JsonProperty("commentCount")]
        public int CommentCount { get; set; }

        [JsonProperty("parentCommentCount")]
        public int ParentCommentCount { get; set; }

        /// <summary>
        /// This is untyped like the reaction fields above, so its shape is whatever JSON the server
        /// sends.
        /// </summary>
        [JsonProperty("lastComment")]
        public object LastComment { get; set; }

        [JsonProperty("lastCommentId")]
        public int LastCommentId { get; set; }

        [JsonProperty("myReactId")]
        public int MyReactId { get; set; }

        [JsonProperty("sparkDate")]
        public string SparkDate { get; set; }

        [JsonProperty("remarks")]
        public string Remarks { get; set; }

        [JsonProperty("sparkByImgPath")]
        public string SparkByImgPath { get; set; }

        [JsonProperty("sparkByFirstName")]
        public string SparkByFirstName { get; set; }

        [JsonProperty("sparkByLastName")]
        public string SparkByLastName { get; set; }

        [JsonProperty("firstName")]
        public string FirstName { get; set; }

        [JsonProperty("lastName")]
        public string LastName { get; set; }

        [JsonProperty("lstReactModel")]
        public List<LstReactModel> LstReactModel { get; set; }

        [JsonProperty("lstCommentModel")]
        public List<LstCommentModel> LstCommentModel { get; set; }

        /// <summary>
        /// PageNumber and PageSize have no defaults set here, so they stay 0 unless they are
        /// assigned or present in the JSON.
        /// </summary>
        [JsonProperty("pageNumber")]
        public Int32 PageNumber { get; set; }

        [JsonProperty("pageSize")]
        public Int32 PageSize { get; set; }

        [JsonProperty("groupSpark")]
        public Boolean GroupSpark { get; set; }

        [JsonProperty("groupSparkRandomNumber")]
        public Int32 GroupSparkRandomNumber { get; set; }

        [JsonProperty("count")]
        public Int32 Count { get; set; }

        #endregion

        #region // constructors.
        public MyWallData() { }
        #endregion
    }

    public class MyWallSparkResponseModel
    {
        #region // properties.

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        /// <summary>
        /// Data is a list of groups, not of sparks, so flattening the feed means walking each
        /// group's MyWallDatas list.
        /// </summary>
        [JsonProperty("data")]
        public List<MyWallGroupData> MyWallGroupDatas { get; set; }

        #endregion

        #region // constructors.
        public MyWallSparkResponseModel() { }
        #endregion
    }

    public class MyWallGroupData
    {
        #region // properties.

        [JsonProperty("groupId")]
        public int GroupId { get; set; }

        /// <summary>
        /// SparkIds lists the ids in the group, while MyWallDatas, read from the JSON key
        /// myWallSparkModels, carries the sparks themselves.
        /// </summary>
        [JsonProperty("sparkIds")]
        public List<Int32> SparkIds { get; set; }

        [JsonProperty("myWallSparkModels")]
        public List<MyWallData> MyWallDatas { get; set; }
        #endregion

        #region // constructors.
        public MyWallGroupData() { }
        #endregion
    }

    /// <summary>
    /// A reaction type of the wall, stored locally in its own table.
    /// </summary>
    [Table("ReactTypeDetail")]
    public class ReactTypeData
    {
        #region // properties.

        /// <summary>
        /// ReactTypeDetail declares no primary key, so rows are told apart only by their values,
        /// and sqlite-net's object-based Update and Delete, which need a key, cannot be used on it.
        /// </summary>
        [Column("ReactTypeId"), JsonProperty("reactTypeId")]
        public int ReactTypeId { get; set; }

        [Column("ReactName"), JsonProperty("reactName")]
        public string ReactName { get; set; }

        [Column("ReactTypeImgPath"), JsonProperty("reactTypeImgPath")]
        public string ReactTypeImgPath { get; set; }

        #endregion

        #region // constructors.
        public ReactTypeData() { }
        #endregion
    }

    public class ReactTypeResponseModel
    {
        #region // properties.

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        [JsonProperty("data")]
        public List<ReactTypeData> ReactTypeData { get; set; }

        #endregion

        #region // constructors.
        public ReactTypeResponseModel() { }
        #endregion
    }


    public class AddReactRequestModel
    {
        [JsonProperty("sparkId")]
        public int SparkId { get; set; }

        [JsonProperty("commentId")]
        public int CommentId { get; set; }

        [JsonProperty("reactType")]
        public int ReactType { get; set; }

        [JsonProperty("reactedBy")]
        public int ReactedBy { get; set; }

        /// <summary>
        /// These two keys are PascalCase, and SparkIds is sent under LstSparkId, so renaming the
        /// property does not change the request.
        /// </summary>
        [JsonProperty("ReactDate")]
        public string ReactDate { get; set; }

        [JsonProperty("LstSparkId")]
        public List<Int32> SparkIds { get; set; }
    }

    public class LstChildComment
    {
        #region // properties.

        [JsonProperty("commentId")]
        public int CommentId { get; set; }

        [JsonProperty("sparkId")]
        public int SparkId { get; set; }

        [JsonProperty("empId")]
        public int EmpId { get; set; }

        [JsonProperty("parentCommentId")]
        public int ParentCommentId { get; set; }

        /// <summary>
        /// This is typed as object like the SparkIds in LstReactModel, so its shape is not checked
        /// when the JSON is read.
        /// </summary>
        [JsonProperty("sparkIds")]
        public object SparkIds { get; set; }

        [JsonProperty("comment")]
        public string Comment { get; set; }

        [JsonProperty("commentBy")]
        public int CommentBy { get; set; }

        [JsonProperty("myReactId")]
        public int MyReactId { get; set; }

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
        public Int32 CreatedBy { get; set; }

        [JsonProperty("result")]
        public Int32 Result { get; set; }

        /// <summary>
        /// The children are a List&lt;Object&gt;, so each nested comment arrives as a JObject
        /// rather than an LstChildComment and has to be converted, for example with
        /// ToObject&lt;LstChildComment&gt;(), before it can be used as a typed comment.
        /// </summary>
        [JsonProperty("lstChildComments")]
        public List<Object> LstChildComments { get; set; }

        [JsonProperty("commentByImgPath")]
        public string CommentByImgPath { get; set; }

        [JsonProperty("pageNumber")]
        public int PageNumber { get; set; }

        [JsonProperty("pageSize")]
        public int PageSize { get; set; }

        /// <summary>
        /// ParentTag has no JsonProperty, so Json.NET still reads and writes it under the name
        /// ParentTag; unlike every other field here, it has no camelCase key.
        /// </summary>
        public int ParentTag { get; set; }

        #endregion

        #region // constructors.
        public LstChildComment() { }
        #endregion
    }
}
