/*
 * Maps a JSON environment record onto properties through Newtonsoft.Json attributes. It supplies
 * the host, web and upload URLs and a GeoIpApi value. Each JSON key is set explicitly, and
 * "myIPLink" fills GeoIpApi. A property can therefore be renamed without changing the wire format,
 * but changing a key string changes what gets read.
 */
namespace WelveFen.RALSAVO.Services.Models
{
    using Newtonsoft.Json;

    public class EnvironmentDto
    {
        [JsonProperty("id")]
        public int Id { get; set; }

        [JsonProperty("version")]
        public string Version { get; set; }

        [JsonProperty("type")]
        public string Type { get; set; }

        [JsonProperty("sub_type")]
        public string SubType { get; set; }

        [JsonProperty("app_host_url")]
        public string AppHostUrl { get; set; }

        [JsonProperty("ralsavo_web_url")]
        public string RalsavoWebUrl { get; set; }

        [JsonProperty("app_upload_url")]
        public string AppUploadUrl { get; set; }

        [JsonProperty("myIPLink")]
        public string GeoIpApi { get; set; }
    }
}
