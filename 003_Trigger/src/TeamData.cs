/*
 * TeamData rows live in the TeamDetail table, keyed by TeamId, and tie a team to a year and a
 * manager. TeamDashboardData is JSON-only and holds two lists of average scores for a given year
 * and team. Each entry in those lists pairs an int score with a string rank.
 */
using Newtonsoft.Json;
using SQLite;
using System.Collections.Generic;

namespace Trigger
{
	[Table("TeamDetail")]
	public class TeamData
	{
        [Column("YearId")]
        [JsonProperty("yearId")]
        public int YearId { get; set; }

        [Column("ManagerId")]
        [JsonProperty("managerId")]
        public int ManagerId { get; set; }

        [PrimaryKey,Column("TeamId")]
        [JsonProperty("teamId")]
        public int TeamId { get; set; }

        [Column("Team")]
        [JsonProperty("team")]
        public string Team { get; set; }

        [Column("TeamType")]
        [JsonProperty("teamType")]
        public int TeamType { get; set; }

        /// <summary>
        /// A column-only flag with no JsonProperty, so it stays false after reading JSON that lacks
        /// it.
        /// </summary>
        [Column("IsSelected")]
        public bool IsSelected { get; set; }
    }

    public class TeamDashboardData
    {
        [JsonProperty("teamAvgScore")]
        public List<TeamAvgScore> TeamAvgScore { get; set; }
        /// <summary>
        /// The JSON key keeps the spelling teamAvgeScoreByDay, and correcting it here would stop
        /// this list from binding.
        /// </summary>
        [JsonProperty("teamAvgeScoreByDay")]
        public List<TeamAvgeScoreByDay> TeamAvgeScoreByDay { get; set; }
        [JsonProperty("yearId")]
        public int YearId { get; set; }
        [JsonProperty("teamId")]
        public int TeamId { get; set; }
    }
    public class TeamAvgScore
    {
        [JsonProperty("teamAvgscore")]
        public int TeamAvgscore { get; set; }
        [JsonProperty("teamAvgscoreRank")]
        public string TeamAvgscoreRank { get; set; }
    }
    public class TeamAvgeScoreByDay
    {
        [JsonProperty("avgScoreByDay")]
        public int AvgScoreByDay { get; set; }
        [JsonProperty("avgScoreByDayRank")]
        public string AvgScoreByDayRank { get; set; }
    }
}
