/*
 * Maps dimensions and their elements both to JSON and to two sqlite-net tables, DimensionDetail
 * and ElementDetails. A dimension arrives with its elements nested in DimensionElementList.
 * [Ignore] keeps that list out of the DimensionDetail table, so elements are stored as separate
 * rows that refer back through DimensionId.
 */
using Newtonsoft.Json;
using SQLite;
using System.Collections.Generic;

namespace Trigger
{
    [Table("DimensionDetail")]
    public class DimensionData
    {
        [PrimaryKey]
        [Column("DimensionId")]
        [JsonProperty("dimensionId")]
        public int DimensionId { get; set; }

        [Column("DimensionName")]
        [JsonProperty("dimensionName")]
        public string DimensionName { get; set; }

        [Column("SelectedDimensionId")]
        public int SelectedDimensionId { get; set; }

        [Column("SelectedElementId")]
        public int SelectedElementId { get; set; }

        [JsonProperty("dimensionElements")]
        [Ignore]
        public List<DimensionElement> DimensionElementList { get; set; }

        [Column("FilterTitle")]
        public string FilterTitle { get; set; }
    }

    [Table("ElementDetails")]
    public class DimensionElement
    {
        [Column("DimensionId")]
        public int DimensionId { get; set; }

        [Column("ElementName")]
        [JsonProperty("elementName")]
        public string ElementName { get; set; }

        [Column("ElementId")]
        [JsonProperty("elementId")]
        public int ElementId { get; set; }

        /// <summary>
        /// RecordId, not ElementId, is the key, and it has no AutoIncrement. The caller must
        /// therefore give each row a distinct value, or a plain insert with a repeated value fails
        /// on the key constraint.
        /// </summary>
        [PrimaryKey]
        [Column("RecordId")]
        public int RecordId { get; set; }

        [Column("IsSelected")]
        public bool IsSelected { get; set; }
    }
}
