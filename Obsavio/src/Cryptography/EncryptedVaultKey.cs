/*
 * JSON shape of a stored vault key: the public key and content key as strings, the private key and
 * key-encryption key as GCM ciphertexts, and any unknown JSON members kept in ExtraJsonData.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Obsavio.Cryptography
{
    public class EncryptedVaultKey
    {
        [JsonProperty(PropertyName="publicKey")]
        public string PublicKey { get; set; }

        [JsonProperty(PropertyName="privateKey")]
        public GcmEncryptedData PrivateKey { get; set; }

        [JsonProperty(PropertyName="CEK")]
        public string ContentEncryptionKey { get; set; }
        
        [JsonProperty(PropertyName="KEK")]
        public GcmEncryptedData KeyEncryptionKey { get; set; }

        [JsonExtensionData]
        public IDictionary<string, JToken> ExtraJsonData { get; set; }

        /// <summary>
        /// Parameterless, so Newtonsoft fills every property through its setter.
        /// </summary>
        [JsonConstructor]
        public EncryptedVaultKey()
        {
        }
    }
}
