/*
 * Wraps a credential's UUID string as an identity value whose text form and equality ignore case.
 * Generate makes a fresh GUID-based ID, and CredIdConverter at the bottom reads one back from a
 * JSON string through the internal string constructor.
 */
using Obsavio.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Runtime.Serialization;

namespace Obsavio.Data.Credentials
{
    [JsonConverter(typeof(CredIdConverter))]
    [DataContract(Namespace = "http://obsavioUiService", Name = "CredID")]
    public class CredID
    {
        /// <summary>
        /// This is the only state. DataContract serialization writes it as "uuid" even though it is
        /// private.
        /// </summary>
        [DataMember(Name = "uuid")]
        private readonly string uuid;

        internal CredID(string uuid)
        {
            this.uuid = uuid;
        }

        public static CredID Generate()
        {
            return new CredID(Guid.NewGuid().ToString());
        }

        internal CredID(JToken jtoken) : this(jtoken.ToString())
        {
        }

        public override string ToString()
        {
            // Lowercased on every call, so IDs "AB-1" and "ab-1" both print as "ab-1".
            return uuid.ToLower();
        }

        public override int GetHashCode()
        {
            return uuid.ToLower().GetHashCode();
        }

        public static bool operator ==(CredID a, CredID b)
        {
            // Two nulls are equal here. One null against a non-null ID is not.
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            if (a is null || b is null)
            {
                return false;
            }

            return string.Equals(a.uuid, b.uuid, System.StringComparison.CurrentCultureIgnoreCase);
        }

        public static bool operator !=(CredID a, CredID b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            CredID cred = obj as CredID;
            return cred != null && cred == this;
        }
    }

    internal class CredIdConverter : StoreValueAsStringConverter<CredID>
    {
        protected override Func<string, CredID> Deserialize => s => new CredID(s);
    }
}
