/*
 * Deserializes a current-user envelope with Newtonsoft.Json. The envelope holds a success flag, a
 * message, errors and field errors as strings, and a nested Data object with the user's profile.
 * Data repeats the AccountInfo fields under camelCase keys and adds a numeric Id and a nullable
 * Guid Uid. The outer property is named Datas but binds to the "data" key, so callers read the
 * profile through Datas.
 */
namespace WelveFen.RALSAVO.Services.Models.Responses
{
    using Newtonsoft.Json;
    using System;

    public class CurrentUserResponse
    {
        /// <summary>
        /// A response without the succeeded key leaves this at false, the bool default.
        /// </summary>
        [JsonProperty("succeeded")]
        public bool Succeeded { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        /// <summary>
        /// Errors and FieldErrors are typed as plain strings, so the payload must carry text or
        /// null under these keys.
        /// </summary>
        [JsonProperty("errors")]
        public string Errors { get; set; }

        [JsonProperty("fieldErrors")]
        public string FieldErrors { get; set; }

        [JsonProperty("data")]
        public Data Datas { get; set; }

        public class Data
        {
            [JsonProperty("customerNumber")]
            public string CustomerNumber { get; set; }

            [JsonProperty("customerName")]
            public string CustomerName { get; set; }

            [JsonProperty("birthDate")]
            public DateTime? BirthDate { get; set; }

            [JsonProperty("gender")]
            public string Gender { get; set; }

            [JsonProperty("civilStatus")]
            public string CivilStatus { get; set; }

            [JsonProperty("spouseName")]
            public string SpouseName { get; set; }

            [JsonProperty("tin")]
            public string TIN { get; set; }

            /// <summary>
            /// DateUploaded is non-nullable, so a JSON null here makes Newtonsoft.Json raise an
            /// error, unlike the nullable dates around it.
            /// </summary>
            [JsonProperty("dateUploaded")]
            public DateTime DateUploaded { get; set; }

            [JsonProperty("securityQuestion1")]
            public string SecurityQuestion1 { get; set; }

            [JsonProperty("answer1")]
            public string Answer1 { get; set; }

            [JsonProperty("securityQuestion2")]
            public string SecurityQuestion2 { get; set; }

            [JsonProperty("answer2")]
            public string Answer2 { get; set; }

            [JsonProperty("username")]
            public string Username { get; set; }

            [JsonProperty("isActive")]
            public bool? IsActive { get; set; }

            [JsonProperty("numOfLogs")]
            public int? NumOfLogs { get; set; }

            [JsonProperty("lastLogDate")]
            public DateTime? LastLogDate { get; set; }

            [JsonProperty("id")]
            public long Id { get; set; }

            [JsonProperty("uid")]
            public Guid? Uid { get; set; }

            [JsonProperty("userType")]
            public string UserType { get; set; }

            [JsonProperty("emailAddress")]
            public string EmailAddress { get; set; }

            [JsonProperty("contactNumber")]
            public string ContactNumber { get; set; }

            [JsonProperty("isFirstLogin")]
            public bool IsFirstLogin { get; set; }
        }
    }
}
