/*
 * Maps a JSON reply's message, status and data keys; data is a list of team member history
 * entries.
 */
namespace Trigger
{
    using Newtonsoft.Json;
    using System.Collections.Generic;

    public class GetTeamMemberHistoryResponseModel
    {
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("status")]
        public int Status { get; set; }

        [JsonProperty("data")]
        public List<GetTeamMemberHistoryData> TeamMemberHistoryData { get; set; }
    }
}
