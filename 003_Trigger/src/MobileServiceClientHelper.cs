using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

using Newtonsoft.Json;

namespace Trigger
{
    /// <summary>
    /// HTTP transport under ApiCallHelper. Routes are joined to EnvConfig's EndPointUrl, the
    /// authorization key goes as a Bearer token and the version in the "api-version" header, and
    /// bodies are sent as JSON. Every call returns the reply body whatever the HTTP status, since
    /// callers read the status inside the JSON.
    /// </summary>
    public class MobileServiceClientHelper
    {
        /// <summary>
        /// One client for the whole app, so connections are reused.
        /// </summary>
        static readonly HttpClient _httpClient = new HttpClient();

        public async Task<string> PostAsync(string apiName, string apiVersion, object body, string authorizationKey)
        {
            return await SendAsync(HttpMethod.Post, apiName, apiVersion, body, authorizationKey);
        }

        /// <summary>
        /// Takes a full URL and sends no version or key. When TRIGGER_ENDPOINT_URL is set, the
        /// scheme, host and port are replaced by it and the path and query kept.
        /// </summary>
        public async Task<string> GetAsync(string url)
        {
            using (var response = await _httpClient.GetAsync(EnvConfig.EndPointAddress(url)))
            {
                return await response.Content.ReadAsStringAsync();
            }
        }

        public async Task<string> GetAsync(string apiName, string apiVersion, string authorizationKey)
        {
            return await SendAsync(HttpMethod.Get, apiName, apiVersion, null, authorizationKey);
        }

        /// <summary>
        /// A null body sends the request with no content.
        /// </summary>
        public async Task<string> PutAsync(string apiName, string apiVersion, object body, string authorizationKey)
        {
            return await SendAsync(HttpMethod.Put, apiName, apiVersion, body, authorizationKey);
        }

        public async Task<string> DeleteAsync(string apiName, string apiVersion, string authorizationKey)
        {
            return await SendAsync(HttpMethod.Delete, apiName, apiVersion, null, authorizationKey);
        }

        public async Task<string> DeleteAsync(string apiName, string apiVersion, object body, string authorizationKey)
        {
            return await SendAsync(HttpMethod.Delete, apiName, apiVersion, body, authorizationKey);
        }

        /// <summary>
        /// apiName is the route with its query, starting with "/". EnvConfig is configured here
        /// if nothing has done it yet.
        /// </summary>
        async Task<string> SendAsync(HttpMethod method, string apiName, string apiVersion, object body, string authorizationKey)
        {
            if (EnvConfig.GetInstance().EndPointUrl == null)
            {
                EnvConfig.Configure();
            }
            using (var request = new HttpRequestMessage(method, EnvConfig.GetInstance().EndPointUrl.TrimEnd('/') + apiName))
            {
                if (!string.IsNullOrEmpty(authorizationKey))
                {
                    request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", authorizationKey);
                }
                request.Headers.TryAddWithoutValidation("api-version", apiVersion);
                if (body != null)
                {
                    request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");
                }
                using (var response = await _httpClient.SendAsync(request))
                {
                    return await response.Content.ReadAsStringAsync();
                }
            }
        }
    }
}
