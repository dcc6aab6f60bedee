/*
 * Describes the JSON shape of an older encrypted web credential: a key identifier, the encrypted
 * payload, the URL and the credential ID.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Obsavio.Data.Credentials.Legacy
{
    internal class EncryptedWebCredential
    {
        [JsonProperty("keyId")] internal KeySerialNumber KeySn { get; set; }

        [JsonProperty("encryptedCredential")]
        internal Obsavio.Cryptography.EncryptedData EncryptedCredential { get; set; }

        /// <summary>
        /// Held as a raw JToken, so any JSON value shape is accepted.
        /// </summary>
        [JsonProperty("url")] internal JToken URL { get; set; }

        [JsonProperty("credId")] internal CredID CredentialId { get; set; }

        [JsonConstructor]
        internal EncryptedWebCredential() { }
    }
}
