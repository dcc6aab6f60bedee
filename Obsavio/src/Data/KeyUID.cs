/*
 * Holds a key's 16-bit identifier. It can be built from a number, a byte array or a JSON token,
 * and it is written as four uppercase hex digits that the converter parses back. == compares the
 * numeric values, while Equals compares the hex text of the other object.
 */
using Obsavio.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Obsavio.Data
{
    [JsonConverter(typeof(KeyUidConverter))]
    [DataContract(Namespace = "http://obsavioUiService", Name = "KeyUID")]
    class KeyUID
    {
        [JsonIgnore]
        [DataMember(Name = "uid")]
        private readonly ushort uid;
        internal KeyUID(ushort uid)
        {
            this.uid = uid;
        }

        internal KeyUID(Byte[] uid)
        {
            this.uid = uid.ByteArrayToUShort();
        }

        internal KeyUID(JToken uid)
        {
            var hex = uid.ToString();
            // Parses bare hex with no 0x prefix, so "00A3" gives 163. Text above FFFF throws an
            // OverflowException.
            this.uid = UInt16.Parse(hex, NumberStyles.HexNumber);
        }

        internal ushort ToUShort() => uid;
        /// <summary>
        /// X4 pads to four digits, so 163 becomes "00A3", the form the converter reads back.
        /// </summary>
        public override string ToString() => uid.ToString("X4");

        /// <summary>
        /// Two nulls compare equal; a null and a non-null do not.
        /// </summary>
        public static bool operator ==(KeyUID a, KeyUID b)
        {
            return ReferenceEquals(a, b) || ((object)a != null && (object)b != null && a.uid == b.uid);
        }

        public static bool operator !=(KeyUID a, KeyUID b) => !(a == b);
        /// <summary>
        /// Compares text, so any object whose ToString gives the same four hex digits counts as
        /// equal, even the string "00A3".
        /// </summary>
        public override bool Equals(object obj) => obj != null && ToString() == obj.ToString();
        public override int GetHashCode() => uid.GetHashCode();
    }

    class KeyUidConverter : StoreValueAsStringConverter<KeyUID>
    {
        /// <summary>
        /// The cast wraps the stored string in a JToken so the hex-parsing constructor reads it.
        /// </summary>
        protected override Func<string, KeyUID> Deserialize => (s) => new KeyUID((JToken)s);
    }
}
