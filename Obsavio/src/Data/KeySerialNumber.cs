/*
 * Wraps a key serial number as colon-separated hex text, compared and hashed case-insensitively
 * and stored as a bare JSON string through KeySnConverter. It is built either from raw bytes or
 * from stored text, and ToUID derives the key's two-byte UID from the serial's last four hex
 * digits.
 */
using Obsavio.Utilities;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Obsavio.Data
{
    [JsonConverter(typeof(KeySnConverter))]
    [DataContract(Namespace = "http://obsavioUiService", Name = "KeySerialNumber")]
    class KeySerialNumber
    {
        [JsonIgnore]
        [DataMember(Name = "serialNumber")]
        private readonly string serialNumber;
        /// <summary>
        /// Bytes become colon-separated hex, e.g. bytes 0A 1B become "0A:1B".
        /// </summary>
        internal KeySerialNumber(IEnumerable<byte> serialNumber)
        {
            this.serialNumber = serialNumber.ByteArrayToHexString(":");
        }

        /// <summary>
        /// Text is kept exactly as given with no reformatting; the converter uses this constructor
        /// when reading JSON.
        /// </summary>
        internal KeySerialNumber(string serialNumber)
        {

            this.serialNumber = serialNumber;
        }

        public override string ToString() => serialNumber;

        // The key serial number is 6 bytes/12 chars.
        internal KeyUID ToUID()
        {
            // For example, "01:02:03:04:0A:1B" loses its colons, its first 8 characters are
            // skipped, and "0A1B" goes to the KeyUID constructor, which parses it as hex.
            return new KeyUID(string.Join("", serialNumber.Replace(":", "").Skip(8)));
        }

        /// <summary>
        /// Comparison ignores case; two nulls compare equal.
        /// </summary>
        public static bool operator ==(KeySerialNumber a, KeySerialNumber b)
        {
            if (ReferenceEquals(a, b))
                return true;
            if ((object)a == null || (object)b == null)
                return false;
            return a.ToString().ToUpper() == b.ToString().ToUpper();
        }

        public static bool operator !=(KeySerialNumber a, KeySerialNumber b) => !(a == b);

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            // Any object whose ToString matches ignoring case counts as equal, not only another
            // KeySerialNumber.
            return ToString().ToUpper() == obj.ToString().ToUpper();
        }

        /// <summary>
        /// The hash ignores case, as equality does.
        /// </summary>
        public override int GetHashCode() => ToString().ToUpper().GetHashCode();
    }

    class KeySnConverter : StoreValueAsStringConverter<KeySerialNumber>
    {
        protected override Func<string, KeySerialNumber> Deserialize => (s) => new KeySerialNumber(s);
    }
}
