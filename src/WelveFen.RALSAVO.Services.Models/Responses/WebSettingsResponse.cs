/*
 * Deserializes a settings reply made of a success flag, a message, error strings and a data array
 * of setting entries mapped to Datas. Errors and field errors arrive as single strings, not
 * collections.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace WelveFen.RALSAVO.Services.Models.Responses
{
    public class WebSettingsResponse
    {
        [JsonProperty("succeeded")]
        public bool Succeeded { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("errors")]
        public string Errors { get; set; }

        [JsonProperty("fieldErrors")]
        public string FieldErrors { get; set; }

        /// <summary>
        /// Null when the JSON omits "data", so check it before enumerating.
        /// </summary>
        [JsonProperty("data")]
        public IEnumerable<Data> Datas { get; set; }


        public class Data
        {
            /// <summary>
            /// This is a non-nullable int, so a null or non-numeric JSON id makes deserialization
            /// fail.
            /// </summary>
            [JsonProperty("id")]
            public int ID { get; set; }

            [JsonProperty("key")]
            public string Key { get; set; }

            [JsonProperty("environment")]
            public string Environment { get; set; }

            [JsonProperty("type")]
            public string Type { get; set; }

            /// <summary>
            /// Kept as a string whatever Type says, and nothing here converts it.
            /// </summary>
            [JsonProperty("value")]
            public string Value { get; set; }

            [JsonProperty("description")]
            public string Description { get; set; }

            [JsonProperty("group")]
            public string Group { get; set; }

            [JsonProperty("category")]
            public string Category { get; set; }

            [JsonProperty("isMultiple")]
            public bool IsMultiple { get; set; }
        }
    }
}
