/*
 * Carries the fields sent when a spark is edited, as a JSON-only object with no SQLite mapping.
 * Unlike the add model, it has no list of recipients and writes the editor under the key
 * UpdatedBy.
 */
using Newtonsoft.Json;

namespace Trigger
{
    public class EditSparkRequestModel
    {
        [JsonProperty("EmpId")]
        public int EmpId { get; set; }

        [JsonProperty("SparkId")]
        public int SparkId { get; set; }

        [JsonProperty("SparkDate")]
        public string SparkDate { get; set; }

        [JsonProperty("CategoryId")]
        public int CategoryId { get; set; }

        [JsonProperty("ClassificationId")]
        public int ClassificationId { get; set; }

        [JsonProperty("SparkBy")]
        public int SparkBy { get; set; }

        /// <summary>
        /// This key is capitalized UpdatedBy, while the add model writes updatedBy. Newtonsoft
        /// matches keys case-insensitively when reading but writes them exactly as given.
        /// </summary>
        [JsonProperty("UpdatedBy")]
        public int UpdatedBy { get; set; }

        [JsonProperty("Remarks")]
        public string Remarks { get; set; }

        [JsonProperty("DocumentName")]
        public string DocumentName { get; set; }

        [JsonProperty("DocumentContents")]
        public string DocumentContents { get; set; }

        [JsonProperty("CloudFilePath")]
        public string CloudFilePath { get; set; }
    }
}
