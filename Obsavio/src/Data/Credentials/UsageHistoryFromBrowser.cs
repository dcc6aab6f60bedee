/*
 * Records one use of a credential reported by the browser: which credential and user, when, from
 * which application and where. The fields are readonly. JSON reading goes through the
 * parameterless constructor, while other code uses the full constructor.
 */
using Obsavio.Data.Credentials.Vault;
using Obsavio.Utilities;
using Newtonsoft.Json;
using System.Runtime.Serialization;

namespace Obsavio.Data.Credentials
{
    internal class UsageHistoryFromBrowser
    {
        [JsonProperty("credId")]
        internal readonly CredID CredID;

        [JsonProperty("userId")]
        internal readonly UserID UserID;

        /// <summary>
        /// Read and written through MillisecondUnixTimeConverter rather than Json.NET's default
        /// date handling.
        /// </summary>
        [JsonProperty("timestamp")]
        [DataMember(Name = "Timestamp")]
        [JsonConverter(typeof(MillisecondUnixTimeConverter))]
        internal readonly System.DateTime Timestamp;

        [JsonProperty("application")]
        internal readonly BrowserUsageHistoryApplication Application;

        [JsonProperty("location")]
        internal readonly Location Location;

        [JsonConstructor]
        internal UsageHistoryFromBrowser() { }

        public UsageHistoryFromBrowser(CredID credID, UserID userID, System.DateTime timestamp, BrowserUsageHistoryApplication application, Location location)
        {
            CredID = credID;
            UserID = userID;
            Timestamp = timestamp;
            Application = application;
            Location = location;
        }
    }
}
