/*
 * JSON body of feedback on an assessment, holding a boolean flag, an expected score id and a
 * free-text remark.
 */
using Newtonsoft.Json;

namespace Trigger
{
    public class ScoreFeedbackModel
    {
        [JsonProperty("AssessmentId")]
        public int AssessmentId { get; set; }

        [JsonProperty("ScoreFeedback")]
        public bool ScoreFeedback { get; set; }

        [JsonProperty("ExpectedScoreId")]
        public int ExpectedScoreId { get; set; }

        [JsonProperty("FeedbackRemark")]
        public string FeedbackRemark { get; set; }
    }
}
