using Newtonsoft.Json;

namespace Trigger
{
    /// <summary>
    /// Token handed to IGoogleAuthenticationDelegate when Google sign-in completes.
    /// </summary>
    public class GoogleOAuthToken
    {
        [JsonProperty("token_type")]
        public string TokenType { get; set; }

        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("refresh_token")]
        public string RefreshToken { get; set; }
    }
}
