/*
 * Holds GCM ciphertext, nonce and optional extra authenticated data so it can travel both as
 * Newtonsoft JSON and through a WCF data contract, with different member names for each.
 * Newtonsoft's unknown-property bag cannot be a data member, so WCF carries it as a JSON string
 * through RawExtraJsonData instead. Equality compares the three byte arrays and ignores the extra
 * JSON properties.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using Obsavio.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace Obsavio.Cryptography
{
    [DataContract(Name = "GcmEncryptedData", Namespace = "http://obsavioUiService")]
    public class GcmEncryptedData
    {
        [JsonProperty(PropertyName = "encryptedData")]
        [DataMember(Name = "Data")]
        internal byte[] Data { get; set; }
    
        [JsonProperty(PropertyName = "nonce")]
        [DataMember(Name = "Nonce")]
        internal byte[] Nonce { get; set; }
    
        [JsonProperty(PropertyName = "extraAuthenticatedData")]
        [DataMember(Name = "ExtraData")]
        internal byte[] ExtraData { get; set; }
        
        [JsonExtensionData]
        [IgnoreDataMember]
        public IDictionary<string, JToken> ExtraJsonData { get; set; }

        /// <summary>
        /// Used by WCF to serialize the extra JSON data since this is the only way to deserialize Newtonsoft's object bag- as a string.
        /// </summary>
        [JsonIgnore]
        [DataMember(Name = "RawExtraJsonData")]
        public string RawExtraJsonData
        {
            // A null bag is written as the JSON text null, which the setter reads back as a null
            // dictionary.
            get => JsonConvert.SerializeObject(ExtraJsonData, new KeyValuePairConverter());
            set => ExtraJsonData = JsonConvert.DeserializeObject<IDictionary<string, JToken>>(value);
        }

        [JsonConstructor]
        internal GcmEncryptedData(byte[] data, byte[] nonce, byte[] extraData = null)
        {
            Data = data;
            Nonce = nonce;
            ExtraData = extraData;
        }
    
        public override bool Equals(object obj)
        {
            // Uses the same ExtraData rule as GcmDecryptedData: both null is equal, one null is
            // unequal, otherwise a byte comparison. Data and Nonce must be non-null.
            return obj is GcmEncryptedData other && Data.SequenceEqual(other.Data) && other.Nonce.SequenceEqual(Nonce) && (other.ExtraData != null || ExtraData != null ? (other.ExtraData != null && ExtraData != null && other.ExtraData.SequenceEqual(ExtraData)) : true);
        }

        public static bool operator ==(GcmEncryptedData a, GcmEncryptedData b)
        {
            if (ReferenceEquals(a, b))
                return true;

            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
                return false;

            return a.Data.SequenceEqual(b.Data) && a.Nonce.SequenceEqual(b.Nonce) && (a.ExtraData != null || b.ExtraData != null ? (a.ExtraData != null && b.ExtraData != null && a.ExtraData.SequenceEqual(b.ExtraData)) : true);
        }

        public static bool operator !=(GcmEncryptedData a, GcmEncryptedData b)
        {
            return !(a == b);
        }

        public override int GetHashCode() 
        {
            // XOR of all three array hashes, matching the arrays that equality compares.
            return Data.DeepHashCode() ^ Nonce.DeepHashCode() ^ ExtraData.DeepHashCode();
        }
    }
}
