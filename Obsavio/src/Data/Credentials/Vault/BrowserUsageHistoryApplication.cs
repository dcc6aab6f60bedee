/*
 * Describes a browser as the application behind a usage-history record, carrying its name and URL
 * under both Json.NET keys and data contract names, while the inherited Type stays fixed by the
 * getter.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Obsavio.Data.Credentials.Vault
{
    [DataContract(Namespace = "http://obsavioUiService", Name = "BrowserUsageHistoryApplication")]
    internal class BrowserUsageHistoryApplication : UsageHistoryApplication
    {
        /// <summary>
        /// Always "browser"; the setter ignores assignment so deserialising cannot change it.
        /// </summary>
        public override string Type { get => "browser"; protected set { } }

        [JsonProperty("name")]
        [DataMember(Name = "Name")]
        public string Name { get; set; }

        [JsonProperty("url")]
        [DataMember(Name = "Url")]
        public string URL { get; set; }

        [JsonConstructor]
        public BrowserUsageHistoryApplication() { }

        /// <summary>
        /// Builds an entry from known values; Type needs no assignment because its getter does not
        /// read stored state.
        /// </summary>
        public BrowserUsageHistoryApplication(string name, string url)
        {
            Name = name;
            URL = url;
        }
    }
}
