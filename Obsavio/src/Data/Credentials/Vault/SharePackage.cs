using Obsavio.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obsavio.Data.Credentials.Vault
{
    /// <summary>
    /// The data format of the share package that the Obsavio Web connect servers sent.
    /// </summary>
    [DataContract(Name = "SharePackage", Namespace = "http://obsavioUiService")]
    class SharePackage
    {
        /// <summary>
        /// The encrypted object key bytes encrypted with AES
        /// </summary>
        [JsonProperty(PropertyName = "aes"), DataMember(Name = "AesEncryptedObjectKey")]
        public GcmEncryptedData AesEncryptedObjectKey { get; set; }

        /// <summary>
        /// Another form of the same object key, encrypted with RSA and kept as Base64 text.
        /// </summary>
        [JsonProperty(PropertyName = "rsa"), DataMember(Name = "Base64EncodedRsaEncryptedObjectKey")]
        public string Base64EncodedRsaEncryptedObjectKey { get; set; }


        // JsonExtensionData is not currently supported in DataContract Serialization
        [JsonExtensionData, IgnoreDataMember]
        public IDictionary<string, JToken> ExtraJsonData { get; set; }
        // Only for Serialization
        [JsonIgnore, DataMember(Name = "RawExtraJsonData")]
        public string RawExtraJsonData
        {
            get
            {
                // A null dictionary is written as "null" and read back as null.
                return JsonConvert.SerializeObject(ExtraJsonData, new KeyValuePairConverter());
            }
            set
            {
                ExtraJsonData = JsonConvert.DeserializeObject<IDictionary<string, JToken>>(value);
            }
        }


        public SharePackage() { }
    }
}
