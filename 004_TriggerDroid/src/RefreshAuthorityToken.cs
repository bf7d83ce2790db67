using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Android.Content;
using Newtonsoft.Json;

namespace Trigger.Droid
{
    /// <summary>
    /// Trades the stored refresh token for a new authorization key at the OneAuthority token
    /// endpoint, after a call answered 401.
    /// </summary>
    public class RefreshAuthorityToken
    {
        private static readonly HttpClient _httpClient = new HttpClient();

        /// <summary>
        /// On success both tokens are stored and true is returned, so the caller repeats its
        /// call. A refused token means the session is over: the user is sent back to sign in.
        /// </summary>
        public async Task<bool> RefreshToken(Context context)
        {
            var form = new FormUrlEncodedContent(new Dictionary<string, string>
            {
                { "grant_type", "refresh_token" },
                { "refresh_token", SharedPreference.GetString(context, "refreshToken") },
                { "client_id", OneAuthorityConstant.ClientId },
                { "client_secret", OneAuthorityConstant.ClientSecret }
            });
            using (var response = await _httpClient.PostAsync(EnvConfig.GetInstance().OneAuthorityConnectUrl, form))
            {
                if (!response.IsSuccessStatusCode)
                {
                    new SignOut(context).ShowAlert("Your session has expired. Please sign in again.");
                    return false;
                }
                var token = JsonConvert.DeserializeObject<GoogleOAuthToken>(await response.Content.ReadAsStringAsync());
                SharedPreference.SetString(context, "authorizationKey", token.AccessToken);
                SharedPreference.SetString(context, "refreshToken", token.RefreshToken);
                return true;
            }
        }
    }
}
