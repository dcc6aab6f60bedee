/*
 * The outer JSON of a stored vault entry: the credential ID, object key and users sit in clear
 * fields beside the encrypted payload. Deserializer hands those three values to
 * VaultObjectDeserializationConverter, where they take precedence over the same fields inside the
 * decrypted JSON.
 */
using Obsavio.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace Obsavio.Data.Credentials.Vault
{
    internal class EncryptedVaultObject
    {
        [JsonProperty("credId")] internal CredID CredentialId { get; set; }

        [JsonProperty("objKey")] internal SharePackage ObjectKey { get; set; }

        [JsonProperty("encryptedData")]
        internal GcmEncryptedData EncryptedData { get; set; }

        [JsonProperty("users")]
        internal IEnumerable<VaultUser> Users { get; set; }

        /// <summary>
        /// Keys not mapped to a member are kept here rather than dropped.
        /// </summary>
        [JsonExtensionData]
        public IDictionary<string, JToken> ExtraJsonData { get; set; }

        [JsonIgnore]
        internal JsonConverter Deserializer =>
            new VaultObjectDeserializationConverter(CredentialId, ObjectKey, Users);

        [JsonConstructor]
        internal EncryptedVaultObject()
        {
        }
    }
}
