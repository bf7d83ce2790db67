/*
 * Maps one row of TableCustomColumnConfig for sqlite-net and the same object to JSON: a column for
 * a company and employee, with its display text, sequence and selected state. Every property
 * carries both a [Column] name and a camelCase JSON key, so one instance moves between the API and
 * the local table without copying.
 */
using Newtonsoft.Json;
using SQLite;

namespace Trigger
{
    [Table("TableCustomColumnConfig")]
    public class ConfigColumnData
    {
        [Column("CompanyId")]
        [JsonProperty("companyId")]
        public int CompanyId { get; set; }

        [Column("EmpId")]
        [JsonProperty("empId")]
        public int EmpId { get; set; }

        [Column("ColumnId")]
        [JsonProperty("columnId")]
        public int ColumnId { get; set; }

        [Column("DisplayColumn")]
        [JsonProperty("displayColumn")]
        public string DisplayColumn { get; set; }

        [Column("ColumnSequence")]
        [JsonProperty("columnSequence")]
        public int ColumnSequence { get; set; }

        [Column("CreatedBy")]
        [JsonProperty("createdBy")]
        public int CreatedBy { get; set; }

        [Column("IsSelected")]
        [JsonProperty("isSelected")]
        public bool IsSelected { get; set; }

        [Column("Result")]
        [JsonProperty("result")]
        public int Result { get; set; }
    }
}
