/*
 * Identifies a group by a UUID string, mirroring CredID: the text form is lowercased and equality
 * ignores case. GroupIdConverter reads the ID back from a JSON string through the string
 * constructor.
 */
using Obsavio.Utilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Runtime.Serialization;

namespace Obsavio.Data.Credentials
{

    [JsonConverter(typeof(GroupIdConverter))]
    [DataContract(Namespace = "http://obsavioUiService", Name = "GroupID")]
    internal class GroupID
    {
        /// <summary>
        /// Serialized under "uuid" for DataContract even though it is private. Nothing here changes
        /// it after construction.
        /// </summary>
        [DataMember(Name = "uuid")]
        private readonly string uuid;

        internal GroupID(string uuid)
        {
            this.uuid = uuid;
        }

        /// <summary>
        /// For a JSON string token, ToString yields the bare text, which becomes the UUID.
        /// </summary>
        internal GroupID(JToken jtoken) : this(jtoken.ToString())
        {
        }

        public override string ToString()
        {
            return uuid.ToLower();
        }

        public override int GetHashCode()
        {
            return uuid.ToLower().GetHashCode();
        }

        /// <summary>
        /// The reference check comes first and covers the case where both are null. If only one
        /// side is null, the IDs compare unequal before any string comparison.
        /// </summary>
        public static bool operator ==(GroupID a, GroupID b)
        {
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            if (a is null || b is null)
            {
                return false;
            }

            return string.Equals(a.uuid, b.uuid, StringComparison.CurrentCultureIgnoreCase);
        }

        public static bool operator !=(GroupID a, GroupID b)
        {
            return !(a == b);
        }


        public override bool Equals(object obj)
        {
            GroupID cred = obj as GroupID;
            return cred != null && cred == this;
        }
    }

    internal class GroupIdConverter : StoreValueAsStringConverter<GroupID>
    {
        protected override Func<string, GroupID> Deserialize => s => new GroupID(s);
    }
}
