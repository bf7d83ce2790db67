/*
 * Pairs a numeric score id with its rank string from JSON.
 */
using Newtonsoft.Json;

namespace Trigger
{
    public class ScoreData
    {
        [JsonProperty("scoreId")]
        public int ScoreId { get; set; }

        [JsonProperty("scoreRank")]
        public string ScoreRank { get; set; }
    }
}
