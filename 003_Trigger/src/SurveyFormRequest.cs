/*
 * Builds the body for submitting a filled survey. SurveyFormRequest names the employee, survey and
 * submission date and carries a list of SurveyQuestionAnswer entries. Each entry holds plain
 * question and answer ids, remarks, and a file given both as a path and as content. Nothing here
 * checks that the ids belong to the survey.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Trigger
{
    public class SurveyQuestionAnswer
    {
        [JsonProperty("questionId")]
        public int QuestionId { get; set; }
        
        [JsonProperty("answerId")]
        public int AnswerId { get; set; }
        
        [JsonProperty("remarks")]
        public string Remarks { get; set; }
        
        [JsonProperty("filePath")]
        public string FilePath { get; set; }
        
        [JsonProperty("fileContent")]
        public string FileContent { get; set; }
        
        [JsonProperty("createdBy")]
        public int CreatedBy { get; set; }
    }
    
    public class SurveyFormRequest
    {
        /// <summary>
        /// Written as "EmpId" with an uppercase first letter, unlike the other keys in this
        /// request.
        /// </summary>
        [JsonProperty("EmpId")]
        public int EmpId { get; set; }
        
        [JsonProperty("submissionDate")]
        public string SubmissionDate { get; set; }
        
        [JsonProperty("surveyId")]
        public int SurveyId { get; set; }
        
        [JsonProperty("createdBy")]
        public int CreatedBy { get; set; }
        
        [JsonProperty("surveyQuestionAnswers")]
        public List<SurveyQuestionAnswer> SurveyQuestionAnswers { get; set; }
    }
}
