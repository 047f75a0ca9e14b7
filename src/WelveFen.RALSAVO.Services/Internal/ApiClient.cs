using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using WelveFen.RALSAVO.Services.Exceptions;
using WelveFen.RALSAVO.Services.Models;
using WelveFen.RALSAVO.Services.Models.Requests;
using WelveFen.RALSAVO.Services.Models.Responses;
using WelveFen.RALSAVO.Services.Settings;

namespace WelveFen.RALSAVO.Services.Internal
{
    /// <summary>
    /// JSON over HTTP with the token it holds. A 401 throws ApiClientException unless turned off;
    /// other statuses come back in the response for the caller to judge.
    /// </summary>
    public class ApiClient
    {
        private static readonly HttpClient Http = new HttpClient();
        private bool _throwWhenUnauthorized = true;

        public string AuthToken { get; set; }

        public string AuthTokenType { get; set; }

        public void DisableThrowErrorWhenUnauthorized()
        {
            _throwWhenUnauthorized = false;
        }

        /// <summary>
        /// Signs the app itself in with the client credentials from the settings and returns the
        /// access token. Blocks until the server answers.
        /// </summary>
        public string GetRALSAVOAccessToken()
        {
            var request = new AuthenticationRequest
            {
                Username = AppSettingsManager.Settings["Authorization:Username"],
                Password = AppSettingsManager.Settings["Authorization:Password"]
            };
            var response = Task.Run(() => SendAsync(HttpMethod.Post, AppSettingsManager.Settings["Authorization:TokenUrl"], request)).Result;
            var token = response.GetValue<OAuthToken>();
            if (!response.IsSuccessStatusCode || token?.AccessToken == null)
                throw new ApiClientException(response.StatusCode, token?.ErrorDescription ?? token?.Error ?? response.StatusCode.ToString());
            return token.AccessToken;
        }

        public Task<ApiResponse> GetAsync(string url) => SendAsync(HttpMethod.Get, url, null);

        public Task<ApiResponse> PostAsync<TBody>(string url, TBody body) => SendAsync(HttpMethod.Post, url, body);

        /// <summary>
        /// Nothing is read back, so a failed update throws with the server's message.
        /// </summary>
        public async Task PutAsync<TBody>(string url, TBody body)
        {
            var response = await SendAsync(HttpMethod.Put, url, body).ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
                throw new ApiClientException(response.StatusCode, response.GetValue<Response<object>>()?.Message ?? response.StatusCode.ToString());
        }

        private async Task<ApiResponse> SendAsync(HttpMethod method, string url, object body)
        {
            using (var request = new HttpRequestMessage(method, url))
            {
                if (AuthToken != null)
                    request.Headers.Authorization = new AuthenticationHeaderValue(AuthTokenType ?? "Bearer", AuthToken);
                if (body != null)
                    request.Content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json");

                using (var response = await Http.SendAsync(request).ConfigureAwait(false))
                {
                    var content = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    if (response.StatusCode == HttpStatusCode.Unauthorized && _throwWhenUnauthorized)
                        throw new ApiClientException(response.StatusCode, content);
                    return new ApiResponse(response.StatusCode, response.IsSuccessStatusCode, content);
                }
            }
        }
    }

    /// <summary>
    /// A read answer: its status and body.
    /// </summary>
    public class ApiResponse
    {
        public ApiResponse(HttpStatusCode statusCode, bool isSuccessStatusCode, string content)
        {
            StatusCode = statusCode;
            IsSuccessStatusCode = isSuccessStatusCode;
            Content = content;
        }

        public HttpStatusCode StatusCode { get; }

        public bool IsSuccessStatusCode { get; }

        public string Content { get; }

        /// <summary>
        /// The body as T. A body that is plain text, not JSON, comes back as it is when T is string.
        /// </summary>
        public T GetValue<T>()
        {
            try
            {
                return JsonConvert.DeserializeObject<T>(Content);
            }
            catch (JsonException) when (typeof(T) == typeof(string))
            {
                return (T)(object)Content;
            }
        }

        public T GetValueOnlyOnSuccess<T>() => IsSuccessStatusCode ? GetValue<T>() : default(T);
    }
}
