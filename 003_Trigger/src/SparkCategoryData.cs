/*
 * Stores spark categories and their classifications in two SQLite tables that are also filled from
 * JSON. Each classification points to its category through CategoryId and carries an int Sequence.
 */
using Newtonsoft.Json;
using SQLite;

namespace Trigger
{
    [Table("SparkCategoryDetail")]
    public class SparkCategoryData
    {
        /// <summary>
        /// This primary key has no AutoIncrement, so the id comes from the JSON data, and a
        /// repeated id conflicts with the existing row.
        /// </summary>
        [PrimaryKey, Column("CategoryId")]
        [JsonProperty("categoryId")]
        public int CategoryId { get; set; }

        [Column("Category")]
        [JsonProperty("category")]
        public string Category { get; set; }
    }

    [Table("SparkClassificationDetail")]
    public class SparkClassificationData
    {
        [PrimaryKey, Column("ClassificationId")]
        [JsonProperty("classificationId")]
        public int ClassificationId { get; set; }

        [Column("Classification")]
        [JsonProperty("classification")]
        public string Classification { get; set; }

        [Column("CategoryId")]
        [JsonProperty("categoryId")]
        public int CategoryId { get; set; }

        [Column("Sequence")]
        [JsonProperty("sequence")]
        public int Sequence { get; set; }
    }
}
