/*
 * Models the personal dashboard response as nested JSON-only objects, none of them mapped to
 * SQLite. MyDashboardDataList wraps the employee id, a permission set, spark entries, the score
 * summary in MyDashBoardData and a list of evaluation status widgets. Scores appear as int values
 * paired with string rank fields. Keys missing from the response leave their properties at default
 * values, so absent lists and nested objects are null and absent flags are false.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Trigger
{
    public class MyDashboardDataList
    {
        [JsonProperty("empId")]
        public int EmpId { get; set; }

        [JsonProperty("defaultUserPermission")]
        public DefaultUserPermission DefaultUserPermission { get; set; }

        [JsonProperty("employeeSparkModels")]
        public List<SparkData> EmployeeSparkModels { get; set; }

        [JsonProperty("employeeDashboardModel")]
        public MyDashBoardData EmployeeDashboardModel { get; set; }

        /// <summary>
        /// The property name is singular, but its JSON key is plural and it holds a list.
        /// </summary>
        [JsonProperty("evaluationStatusWidgetModels")]
        public List<EvaluationStatusWidgetModel> EvaluationStatusWidgetModel { get; set; }
    }

    /// <summary>
    /// Property names here are lower camelCase to match their JSON keys, rather than the PascalCase
    /// used by the other classes.
    /// </summary>
    public class MyDashBoardData
    {
        [JsonProperty("empId")]
        public int empId { get; set; }

        [JsonProperty("empName")]
        public string empName { get; set; }

        [JsonProperty("noOfRatings")]
        public int noOfRatings { get; set; }

        [JsonProperty("lyrNoOfRatings")]
        public int lyrNoOfRatings { get; set; }

        [JsonProperty("lastScoreRank")]
        public string lastScoreRank { get; set; }

        /// <summary>
        /// Each numeric score here has a sibling string rank field, such as lastScoreRank above.
        /// The two are read separately, and nothing ties them together.
        /// </summary>
        [JsonProperty("lastScore")]
        public int lastScore { get; set; }

        [JsonProperty("currentYrAvgScoreRank")]
        public string currentYrAvgScoreRank { get; set; }

        [JsonProperty("currentYrAvgScore")]
        public int currentYrAvgScore { get; set; }

        [JsonProperty("lyrAvgScoreRank")]
        public string lyrAvgScoreRank { get; set; }

        [JsonProperty("lyrAvgScore")]
        public int lyrAvgScore { get; set; }

        [JsonProperty("lastScoreRemarks")]
        public string lastScoreRemarks { get; set; }

        [JsonProperty("lastManagerAction")]
        public string lastManagerAction { get; set; }

        [JsonProperty("lastScoreSummary")]
        public string lastScoreSummary { get; set; }

        [JsonProperty("lastGeneralScoreRank")]
        public string lastGeneralScoreRank { get; set; }

        [JsonProperty("lastEmployeeRemarks")]
        public string lastEmployeeRemarks { get; set; }

        [JsonProperty("graphCategories")]
        public GraphCategory graphCategories { get; set; }

        [JsonProperty("remarks")]
        public List<Remark> remarks { get; set; }

        /// <summary>
        /// Kept as a string, so its format is whatever the server sends, and any parsing is left to
        /// the caller.
        /// </summary>
        [JsonProperty("lastAssessedDate")]
        public string lastAssessedDate { get; set; }

        [JsonProperty("managerBOTSuggestion")]
        public string managerBOTSuggestion { get; set; }

        [JsonProperty("empBOTSuggestion")]
        public string empBOTSuggestion { get; set; }
    }

    /// <summary>
    /// Each flag defaults to false when its key is absent, so a partial response leaves the omitted
    /// permissions off.
    /// </summary>
    public class DefaultUserPermission
    {
        [JsonProperty("canViewSummary")]
        public bool CanViewSummary { get; set; }

        [JsonProperty("canViewDetail")]
        public bool CanViewDetail { get; set; }

        [JsonProperty("canViewContextual")]
        public bool CanViewContextual { get; set; }

        [JsonProperty("requestForSpark")]
        public bool RequestForSpark { get; set; }

        [JsonProperty("requestForTrigger")]
        public bool RequestForTrigger { get; set; }

        [JsonProperty("canViewScore")]
        public bool CanViewScore { get; set; }
    }

    /// <summary>
    /// A JSON-only record whose date is a string and whose evaluator is a name string rather than
    /// an id.
    /// </summary>
    public class EvaluationDetail
    {
        [JsonProperty("evaluationDate")]
        public string EvaluationDate { get; set; }

        [JsonProperty("evaluator")]
        public string Evaluator { get; set; }

        [JsonProperty("scoreRank")]
        public string ScoreRank { get; set; }

        [JsonProperty("scoreSummary")]
        public string ScoreSummary { get; set; }
    }
}
