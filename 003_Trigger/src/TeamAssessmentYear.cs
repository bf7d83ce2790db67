/*
 * Caches assessment years in SQLite, keyed by the AssessedYear string, so there is one row per
 * distinct year text. IsSelectedYear is stored but has no JsonProperty.
 */
using Newtonsoft.Json;
using SQLite;

namespace Trigger
{
	[Table("TeamAssessmentYearDetail")]
	public class TeamAssessmentYear
	{
        [PrimaryKey,Column("AssessedYear")]
        [JsonProperty("AssessedYear")]
        public string AssessedYear { get; set; }

        [Column("CompanyId")]
        [JsonProperty("companyId")]
        public int CompanyId { get; set; }

        [Column("ManagerId")]
        [JsonProperty("managerId")]
        public int ManagerId { get; set; }

        [Column("IsSelectedYear")]
        public bool IsSelectedYear { get; set; }
    }
}
