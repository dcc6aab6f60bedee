/*
 * Identifies the owner of a key by email, user id and name, where the id and name can arrive after
 * construction. Assigning FetchedId publishes the id through a task and stores both values.
 * NeedsFetch reports whether that has happened. Owner equality depends on whether each side has a
 * fetch task. VaultEmail and UserID wrap plain strings with case-insensitive equality and hashing.
 * UserID is stored in JSON as its bare string through UserIdConverter.
 */
using Obsavio.Utilities;
using Newtonsoft.Json;
using System;
using System.Net.Mail;
using System.Runtime.Serialization;
using System.Threading.Tasks;

namespace Obsavio.Data
{
    /// <summary>
    /// Info about key owner.
    /// </summary>
    [DataContract(Namespace = "http://obsavioUiService", Name = "KeyOwner")]
    public class KeyOwner
    {
        /// <summary>
        /// Completed when FetchedId is assigned. UserIdFetchTask exposes its task, and NeedsFetch
        /// and == inspect it.
        /// </summary>
        private readonly ResettableTaskCompletionSource<UserID> userIdTcs;
        /// <summary>
        /// Every constructor here chains to KeyOwner(VaultEmail), which creates the source, so this
        /// is non-null for constructed owners.
        /// </summary>
        [JsonIgnore]
        [IgnoreDataMember]
        public Task<UserID> UserIdFetchTask => userIdTcs?.Task;
        [JsonIgnore]
        [DataMember(Name = "UserId")]
        public UserID UserId { get; set; }
        /// <summary>
        /// Write-only: hands the id to anyone awaiting UserIdFetchTask, then stores the id and the
        /// name together.
        /// </summary>
        [JsonIgnore]
        [IgnoreDataMember]
        internal (UserID userId, string name) FetchedId { set
            {
                userIdTcs.TrySetResult(value.userId);
                UserId = value.userId;
                Name = value.name;
            }
        }

        /// <summary>
        /// Stays true until the fetch task has run to completion and both the id text and Name are
        /// non-empty. For example, an owner built from an email alone has an empty id and a null
        /// Name.
        /// </summary>
        [JsonIgnore]
        [IgnoreDataMember]
        internal bool NeedsFetch => userIdTcs?.Task?.Status != TaskStatus.RanToCompletion || 
            string.IsNullOrEmpty(UserId?.ToString()) || string.IsNullOrEmpty(Name);
        [JsonIgnore]
        [DataMember(Name = "Email")]
        internal VaultEmail Email { get; private set; }
        [JsonIgnore]
        [DataMember(Name = "Subscription")]
        internal Subscription UserSubscription { get; set; }
        [JsonIgnore]
        [DataMember(Name = "Name")]
        internal string Name { get; private set; }
        /// <summary>
        /// Base constructor for every other constructor: creates the fetch source and an empty id,
        /// leaving Name null until FetchedId is set.
        /// </summary>
        internal KeyOwner(VaultEmail email)
        {
            userIdTcs = new ResettableTaskCompletionSource<UserID>();
            UserId = new UserID("");
            Email = email;
        }

        internal KeyOwner(UserID userId, VaultEmail email, string name) : this(email)
        {
            // Only a non-empty id counts as fetched. Otherwise the owner stays pending, and the
            // name passed in is not stored.
            if (!string.IsNullOrEmpty(userId.ToString()))
                FetchedId = (userId, name);
        }

        /// <summary>
        /// Used by Json.NET with the lowercase properties written below. On a round trip the fetch
        /// completes again whenever the stored id is non-empty.
        /// </summary>
        [JsonConstructor]
        internal KeyOwner(string userId, string email, string name) : this(new UserID(userId), new VaultEmail(email), name)
        {

        }

        /// <summary>
        /// The public properties carry JsonIgnore, so Json.NET writes the owner through these
        /// private getters instead.
        /// </summary>
        [JsonProperty("userId")]
        [IgnoreDataMember]
        private string userId => UserId.ToString();
        [JsonProperty("email")]
        [IgnoreDataMember]
        private string email => Email.ToString();
        [JsonProperty("name")]
        [IgnoreDataMember]
        private string name => Name;
        [JsonProperty("subscription")]
        [IgnoreDataMember]
        private Subscription subscription => UserSubscription;

        public override string ToString()
        {
            return $"{Name} - {Email}";
        }

        /// <summary>
        /// Uses only UserId, so owners with equal ids hash alike whatever their fetch state.
        /// </summary>
        public override int GetHashCode()
        {
            return UserId.GetHashCode();
        }

        /// <summary>
        /// The as-cast turns a non-KeyOwner into null before deferring to ==.
        /// </summary>
        public override bool Equals(object o)
        {
            return o as KeyOwner == this;
        }

        /// <summary>
        /// The same owner always compares equal. Otherwise, if either side lacks a fetch task,
        /// compare plain UserId values; else both fetches must have completed with equal ids, so two
        /// different pending owners compare unequal.
        /// </summary>
        public static bool operator ==(KeyOwner a, KeyOwner b)
        {
            if (ReferenceEquals(a, b))
                return true;
            // When one side is null, this compares null with the other side's UserId, which is
            // false unless that UserId is itself null.
            if (a?.UserIdFetchTask == null || b?.UserIdFetchTask == null)
                return a?.UserId == b?.UserId;
            // IsCompleted is checked first, so reading Result does not wait.
            return a.UserIdFetchTask.IsCompleted && b.UserIdFetchTask.IsCompleted &&
                a.UserIdFetchTask.Result == b.UserIdFetchTask.Result;
        }

        public static bool operator !=(KeyOwner a, KeyOwner b)
        {
            return !(a == b);
        }
    }

    /// <summary>
    /// Wraps an account email string. Comparisons with another VaultEmail or a plain string ignore
    /// case under the current culture.
    /// </summary>
    [DataContract(Namespace = "http://obsavioUiService", Name = "VaultEmail")]
    public class VaultEmail
    {
        /// <summary>
        /// Compared and hashed case-insensitively, so equal emails in different case hash alike.
        /// </summary>
        [DataMember(Name = "accountEmail")]
        private readonly string accountEmail;
        internal VaultEmail(string accountEmail)
        {
            this.accountEmail = accountEmail;
        }

        public override string ToString()
        {
            return accountEmail;
        }

        public override int GetHashCode()
        {
            return StringComparer.CurrentCultureIgnoreCase.GetHashCode(accountEmail);
        }

        public override bool Equals(object o)
        {
            return o as VaultEmail == this;
        }

        public static bool operator ==(VaultEmail a, VaultEmail b)
        {
            if (ReferenceEquals(a, b))
                return true;
            // The object casts test for null without calling back into this operator.
            if ((object)a == null || (object)b == null)
                return false;
            return string.Equals(a.accountEmail, b.accountEmail, StringComparison.CurrentCultureIgnoreCase);
        }

        public static bool operator !=(VaultEmail a, VaultEmail b)
        {
            return !(a == b);
        }
        /// <summary>
        /// Compares a VaultEmail directly against a string. A null on either side gives false, even
        /// when both are null.
        /// </summary>
        public static bool operator ==(VaultEmail a, string b)
        {
            if ((object)a == null || b == null)
                return false;
            return string.Equals(a.accountEmail, b, StringComparison.CurrentCultureIgnoreCase);
        }

        public static bool operator !=(VaultEmail a, string b)
        {
            return !(a == b);
        }
        /// <summary>
        /// The string-first forms swap the arguments and call the VaultEmail-first operators, so
        /// the result is the same in either order.
        /// </summary>
        public static bool operator ==(string a, VaultEmail b)
        {
            return b == a;
        }

        public static bool operator !=(string a, VaultEmail b)
        {
            return b != a;
        }


        /// <summary>
        /// Lets string literals be passed where a VaultEmail is expected, as in
        /// ObsavioInfo.OwnerEmail.
        /// </summary>
        public static implicit operator VaultEmail(string email)
        {
            return new VaultEmail(email);
        }
    }

    /// <summary>
    /// Wraps a user id string with case-insensitive equality. In JSON it is written and read as a
    /// bare string through UserIdConverter.
    /// </summary>
    [JsonConverter(typeof(UserIdConverter))]
    [DataContract(Namespace = "http://obsavioUiService", Name = "UserID")]
    public class UserID
    {
        /// <summary>
        /// Equality and GetHashCode both ignore case under the current culture.
        /// </summary>
        [DataMember(Name = "userId")]
        private readonly string userId;
        internal UserID(string userId)
        {
            this.userId = userId;
        }

        /// <summary>
        /// Uses the token's text, so a JSON string value becomes the id.
        /// </summary>
        internal UserID(Newtonsoft.Json.Linq.JToken jtoken) : this(jtoken.ToString())
        {
        }
        public override string ToString()
        {
            return userId;
        }

        public override int GetHashCode()
        {
            return StringComparer.CurrentCultureIgnoreCase.GetHashCode(userId);
        }

        public override bool Equals(object o)
        {
            return o as UserID == this;
        }

        public static bool operator ==(UserID a, UserID b)
        {
            if (ReferenceEquals(a, b))
                return true;
            if ((object)a == null || (object)b == null)
                return false;
            return string.Equals(a.userId, b.userId, StringComparison.CurrentCultureIgnoreCase);
        }

        public static bool operator !=(UserID a, UserID b)
        {
            return !(a == b);
        }
    }

    /// <summary>
    /// Reads a stored string back into a UserID by passing it to the string constructor.
    /// </summary>
    class UserIdConverter : StoreValueAsStringConverter<UserID>
    {
        protected override Func<string, UserID> Deserialize => (s) => new UserID(s);
    }
}
