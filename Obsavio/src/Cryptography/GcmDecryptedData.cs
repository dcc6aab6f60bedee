/*
 * Holds decrypted GCM output, the plaintext and an optional extra byte array, with value equality
 * over both arrays.
 */
using System.Linq;
using Obsavio.Utilities;
using Newtonsoft.Json;

namespace Obsavio.Cryptography
{
    class GcmDecryptedData
    {
        internal byte[] Data { get; }
        internal byte[] ExtraData { get; }
        
        [JsonConstructor]
        internal GcmDecryptedData(byte[] data, byte[] extraData = null)
        {
            Data = data;
            ExtraData = extraData;
        }
    
        public override bool Equals(object obj)
        {
            // ExtraData rule: both null counts as equal, exactly one null as unequal, otherwise
            // the bytes are compared. For example, null against an empty array is unequal. Data
            // must be non-null on both sides.
            return obj is GcmDecryptedData other && Data.SequenceEqual(other.Data) && (other.ExtraData != null || ExtraData != null ? (other.ExtraData != null && ExtraData != null && other.ExtraData.SequenceEqual(ExtraData)) : true);
        }

        public static bool operator ==(GcmDecryptedData a, GcmDecryptedData b)
        {
            if (ReferenceEquals(a, b))
                return true;

            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
                return false;
        
            return a.Data.SequenceEqual(b.Data) && (a.ExtraData != null || b.ExtraData != null ? (a.ExtraData != null && b.ExtraData != null && a.ExtraData.SequenceEqual(b.ExtraData)) : true);
        }

        public static bool operator !=(GcmDecryptedData a, GcmDecryptedData b)
        {
            return !(a == b);
        }

        public override int GetHashCode() 
        {
            // XORs the two array hashes, taken over the same arrays that equality compares.
            return Data.DeepHashCode() ^ ExtraData.DeepHashCode();
        }
    }
}
