/*
 * Carries an AES ciphertext together with its IV, serialised by Newtonsoft under the names
 * encrypted-data and iv, and compared by byte content rather than by reference.
 */
using System.Collections.Generic;
using System.Linq;
using Obsavio.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Obsavio.Cryptography
{
    class EncryptedData
    {
        [JsonProperty(PropertyName = "encrypted-data")]
        internal byte[] Data { get; set; }
        [JsonProperty(PropertyName = "iv")]
        internal byte[] IV { get; set; }
    
        /// <summary>
        /// On reading, collects JSON properties that match no other member and writes them back
        /// when serialising, so unknown fields survive a round trip; equality ignores them.
        /// </summary>
        [JsonExtensionData]
        public IDictionary<string, JToken> ExtraJsonData { get; set; }

        [JsonConstructor]
        internal EncryptedData(byte[] data, byte[] iv)
        {
            Data = data;
            IV = iv;
        }

        public override bool Equals(object obj)
        {
            // Both Data and IV must be non-null here, since SequenceEqual throws on a null
            // sequence.
            if (obj is EncryptedData other)
            {
                return other.Data.SequenceEqual(this.Data) && other.IV.SequenceEqual(this.IV);
            }

            return false;
        }

        public static bool operator ==(EncryptedData a, EncryptedData b)
        {
            if (ReferenceEquals(a, b))
                return true;

            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
                return false;
        
            return a.Data.SequenceEqual(b.Data) && a.IV.SequenceEqual(b.IV);
        }

        public static bool operator !=(EncryptedData a, EncryptedData b)
        {
            return !(a == b);
        }

        public override int GetHashCode()
        {
            return Data.DeepHashCode() ^ IV.DeepHashCode();
        }
    }
}
