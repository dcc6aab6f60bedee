/*
 * Describes one user's access to a vault for Newtonsoft JSON and for DataContract, using different
 * shapes for each. In JSON the user id travels as a string and the permission as an int, through
 * private bridge properties. DataContract carries the typed UserId and Permission instead.
 * Unrecognised JSON properties are collected and carried through DataContract as one JSON string.
 * Equality, hashing and ToString all depend only on UserId.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Obsavio.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Obsavio.Data.Credentials.Vault
{
    [DataContract(Namespace = "http://obsavioUiService", Name = "VaultUser")]
    internal class VaultUser
    {
        [JsonProperty("email")]
        [DataMember(Name = "Email")]
        internal string Email { get; set; }

        /// <summary>
        /// A private bridge between the JSON string "userId" and the typed UserId. Reading it
        /// throws if UserId is null.
        /// </summary>
        [JsonProperty("userId")]
        [IgnoreDataMember]
        string StringUserId
        {
            get { return this.UserId.ToString(); }
            set { this.UserId = new UserID(value); }
        }

        [JsonIgnore]
        [DataMember(Name = "UserId")]
        internal UserID UserId { get; set; }

        /// <summary>
        /// The permission travels in JSON as a plain int. Any number is accepted by the cast,
        /// including ones that name no defined permission.
        /// </summary>
        [JsonProperty("permission")]
        int IntPermission
        {
            get { return (int)this.Permission; }
            set { this.Permission = (VaultUserPermissions)value; }
        }

        [JsonIgnore]
        [DataMember(Name = "Permission")]
        internal VaultUserPermissions Permission { get; set; }

        [JsonProperty("name")]
        [DataMember(Name = "AccountName")]
        internal string AccountName { get; set; }


        /// <summary>
        /// Captures JSON properties that match no member, so a read-then-write cycle keeps them.
        /// </summary>
        [JsonExtensionData]
        [IgnoreDataMember]
        public IDictionary<string, JToken> ExtraJsonData { get; set; }

        /// <summary>
        /// Packs the captured extra properties into one JSON string so DataContract can carry them.
        /// The setter parses them back, and when there are no extras the string is the JSON literal
        /// null.
        /// </summary>
        [JsonIgnore]
        [DataMember(Name="RawExtraJsonData")]
        public string RawExtraJsonData
        {
            get
            {
                return JsonConvert.SerializeObject(ExtraJsonData, new[] { new Newtonsoft.Json.Converters.KeyValuePairConverter() } );
            }
            set
            {
                ExtraJsonData = JsonConvert.DeserializeObject<IDictionary<string, JToken>>(value);
            }
        }

        /// <summary>
        /// Newtonsoft matches these parameters by name to the keys userId, permission, email and
        /// name. Email and name may be absent from the JSON.
        /// </summary>
        [JsonConstructor]
        internal VaultUser(string userId, VaultUserPermissions permission, string email = null, string name = null)
        {
            this.UserId = new UserID(userId);
            this.Permission = permission;
            this.Email = email;
            AccountName = name;
        }

        internal VaultUser(UserID userId, VaultUserPermissions permission)
        {
            this.UserId = userId;
            this.Permission = permission;
        }

        /// <summary>
        /// A user built from a key owner always starts with the Dunked permission. owner.Email must
        /// be non-null because ToString is called on it.
        /// </summary>
        internal VaultUser(KeyOwner owner)
        {
            UserId = owner.UserId;
            AccountName = owner.Name;
            Permission = VaultUserPermissions.Dunked;
            Email = owner.Email.ToString();
        }

        public override string ToString()
        {
            return this.UserId.ToString();
        }

        public override int GetHashCode()
        {
            return this.UserId.GetHashCode();
        }

        /// <summary>
        /// Delegates to the == operator, so two users with the same UserId are equal even if their
        /// permissions differ. Matching GetHashCode keeps them together in hash sets.
        /// </summary>
        public override bool Equals(object o)
        {
            return (o as VaultUser) == this;
        }

        public static bool operator ==(VaultUser a, VaultUser b)
        {
            // The same reference, or two nulls, compare equal. Exactly one null compares unequal.
            if (ReferenceEquals(a, b))
            {
                return true;
            }
            if (((object) a == null) || ((object) b == null))
            {
                return false;
            }
            return a.UserId == b.UserId;
        }

        public static bool operator !=(VaultUser a, VaultUser b)
        {
            return !(a == b);
        }
    }


}
