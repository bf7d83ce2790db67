/*
 * Models a survey as read from JSON. SurveyData holds its dates and flags and a list of
 * SurveyWiseQuestion, and each question holds its own list of SurveyWiseQuestionAnswer choices.
 * SurveyId and QuestionId are repeated on the child objects, so a child can be matched to its
 * parent by id. IsExpand, IsSelected and Remark carry no [JsonProperty] and sit on the same
 * objects as the JSON data.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Trigger
{
    public class SurveyData
    {
        [JsonProperty("surveyId")]
        public int SurveyId { get; set; }
        
        [JsonProperty("surveyName")]
        public string SurveyName { get; set; }
        
        /// <summary>
        /// Dates stay as strings and nothing here parses them, so comparing or ordering them needs
        /// parsing by the caller in whatever format the JSON uses.
        /// </summary>
        [JsonProperty("fromDate")]
        public string FromDate { get; set; }
        
        [JsonProperty("toDate")]
        public string ToDate { get; set; }
        
        [JsonProperty("isActive")]
        public bool IsActive { get; set; }
        
        [JsonProperty("isSurveyMandatory")]
        public bool IsSurveyMandatory { get; set; }
        
        [JsonProperty("createdBy")]
        public int CreatedBy { get; set; }
        [JsonProperty("updatedBy")]
        public int UpdatedBy { get; set; }
        
        [JsonProperty("result")]
        public int Result { get; set; }
        
        [JsonProperty("byTriggerAdmin")]
        public bool ByTriggerAdmin { get; set; }
        
        [JsonProperty("isSurveySubmitted")]
        public bool IsSurveySubmitted { get; set; }
        
        /// <summary>
        /// Both lists stay null when their keys are absent, so callers see a missing key
        /// differently from an empty list.
        /// </summary>
        [JsonProperty("surveyWiseQuestions")]
        public List<SurveyWiseQuestion> SurveyWiseQuestions { get; set; }
        [JsonProperty("submittedSurveyAnswerDetails")]
        public List<SubmittedSurveyAnswerDetail> SubmittedSurveyAnswerDetails { get; set; }
        [JsonProperty("description")]
        public string Description { get; set; }
    }
    
    public class SurveyWiseQuestion
    {
        [JsonProperty("questionId")]
        public int QuestionId { get; set; }
        
        [JsonProperty("surveyId")]
        public int SurveyId { get; set; }
        
        [JsonProperty("categoryId")]
        public int CategoryId { get; set; }
        
        [JsonProperty("question")]
        public string Question { get; set; }
        
        [JsonProperty("answerSelectionTypeId")]
        public int AnswerSelectionTypeId { get; set; }
        
        /// <summary>
        /// OrderNo orders the questions, but nothing here sorts the list, so callers must sort by
        /// it themselves.
        /// </summary>
        [JsonProperty("orderNo")]
        public int OrderNo { get; set; }
        
        [JsonProperty("isMandatory")]
        public bool IsMandatory { get; set; }
        
        [JsonProperty("createdBy")]
        public int CreatedBy { get; set; }
        [JsonProperty("updatedBy")]
        public int UpdatedBy { get; set; }
        
        [JsonProperty("result")]
        public int Result { get; set; }
        
        [JsonProperty("surveyWiseQuestionAnswers")]
        public List<SurveyWiseQuestionAnswer> SurveyWiseQuestionAnswers { get; set; }
        public bool IsExpand { get; set; }
    }
    
    public class SurveyWiseQuestionAnswer
    {
        [JsonProperty("answerId")]
        public int AnswerId { get; set; }
        
        [JsonProperty("questionId")]
        public int QuestionId { get; set; }
        
        [JsonProperty("answers")]
        public string Answers { get; set; }
        
        [JsonProperty("orderNo")]
        public int OrderNo { get; set; }
        
        [JsonProperty("createdBy")]
        public int CreatedBy { get; set; }
        
        [JsonProperty("updatedBy")]
        public int UpdatedBy { get; set; }
        
        [JsonProperty("result")]
        public int Result { get; set; }
        /// <summary>
        /// IsSelected and Remark keep the user's choice on the answer object itself, so one
        /// instance carries both the offered choice and what was picked. Reloading the survey from
        /// JSON resets them to false and null unless the JSON has matching keys.
        /// </summary>
        public bool IsSelected { get; set; }
        public string Remark { get; set; }
    }
}
