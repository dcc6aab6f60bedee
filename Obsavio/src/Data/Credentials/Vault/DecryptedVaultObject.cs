/*
 * Base for vault entries after decryption, holding the ID, object key, users, usages and metadata
 * shared by entry types. It is set up for both Json.NET and DataContract serialization. JSON keys
 * with no matching member are collected in ExtraJsonData and passed to DataContract as a JSON
 * string. Each subclass supplies its own writer converter, and the static deserializer property
 * hands out a VaultObjectDeserializationConverter for reading.
 */
using Obsavio.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obsavio.Data.Credentials.Vault
{
    [DataContract(Namespace = "http://obsavioUiService", Name = "DecryptedVaultObject")]
    [KnownType(typeof(Credential))]
    public abstract class DecryptedVaultObject
    {
        [JsonProperty("credId")][DataMember(Name = "CredId")] internal CredID CredId { get; set; }

        /// <summary>
        /// Set once through the constructor by the subclass; "credBase" is the value Credential
        /// passes.
        /// </summary>
        [JsonProperty("type")]
        [DataMember(Name = "Type")]
        internal string Type { get; private set; }

        [JsonProperty("objKey")]
        [DataMember(Name = "ObjectKey")]
        internal SharePackage ObjectKey { get; set; }

        [JsonProperty("users")]
        [DataMember(Name = "Users")]
        internal List<VaultUser> Users { get; set; }

        [JsonIgnore]
        [IgnoreDataMember]
        public bool GotUsers { get; set; }

        [JsonProperty("usages")]
        [DataMember(Name = "Usages")]
        internal List<UsageObject> Usages { get; set; }

        [JsonIgnore]
        [DataMember(Name = "WinPermissionsOverride")]
        internal WindowsAppVaultPermissionsOverride WinPermissionsOverride { get; set; }

        [JsonProperty("meta")]
        [DataMember(Name = "Meta")]
        public IEnumerable<MetaPropertyBase> Meta { get; set; }

        [JsonIgnore]
        [IgnoreDataMember]
        internal abstract JsonConverter DecryptedVaultObjectSerializer { get; }

        [JsonExtensionData]
        [IgnoreDataMember]
        public IDictionary<string, JToken> ExtraJsonData { get; set; }

        [JsonIgnore]
        [DataMember(Name = "RawExtraJsonData")]
        public string RawExtraJsonData
        {
            // A null ExtraJsonData serializes as the text null.
            get => JsonConvert.SerializeObject(ExtraJsonData, new Newtonsoft.Json.Converters.KeyValuePairConverter());
            set => ExtraJsonData =
                JsonConvert.DeserializeObject<IDictionary<string, JToken>>(value);
        }

        [JsonIgnore]
        [IgnoreDataMember]
        internal static JsonConverter DecryptedVaultObjectDeserializer => new VaultObjectDeserializationConverter();

        internal DecryptedVaultObject(string type = null)
        {
            Type = type;
        }
    }
}
