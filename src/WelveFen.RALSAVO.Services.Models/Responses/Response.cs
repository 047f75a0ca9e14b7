using Newtonsoft.Json;

namespace WelveFen.RALSAVO.Services.Models.Responses
{
    /// <summary>
    /// The API's envelope: the same keys as CurrentUserResponse and WebSettingsResponse, with the
    /// payload typed.
    /// </summary>
    public class Response<T>
    {
        [JsonProperty("succeeded")]
        public bool Succeeded { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("errors")]
        public object Errors { get; set; }

        [JsonProperty("fieldErrors")]
        public object FieldErrors { get; set; }

        [JsonProperty("data")]
        public T Data { get; set; }
    }

    /// <summary>
    /// Login and one-time-code answers: the envelope, of which only Message is read.
    /// </summary>
    public class LoginResponse : Response<object>
    {
    }
}
