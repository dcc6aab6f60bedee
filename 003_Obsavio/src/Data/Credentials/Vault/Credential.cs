using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Obsavio.Data.Credentials.Vault
{
    [DataContract(Namespace = "http://obsavioUiService", Name = "Credential")]
    public class Credential : DecryptedVaultObject
    {
        [JsonProperty("username")][DataMember(Name = "Username")] internal string Username { get; set; }
        [JsonProperty("password")] [DataMember(Name = "Password")] internal string Password { get; set; }

        /// <summary>
        /// Username matches regardless of case, the password must match exactly, and each of our
        /// usages must be in the other's list.
        /// </summary>
        public override bool Equals(object o)
        {
            var credential = o as Credential;
            if (credential == null)
            {
                return false;
            }

            if (!string.Equals(credential.Username, Username, System.StringComparison.CurrentCultureIgnoreCase) ||
                credential.Password != Password)
            {
                return false;
            }

            // Only this side's usages are checked, so a.Equals(b) can be true while b.Equals(a) is
            // false.
            foreach (var usage in Usages)
            {
                if (!credential.Usages.Contains(usage))
                {
                    return false;
                }
            }

            return true;
        }

        public override int GetHashCode()
        {
            // Usages and Users add their list reference hashes, which do not follow the contents
            // used by Equals.
            return Username.GetHashCode() + Password.GetHashCode() + Usages.GetHashCode() + Users.GetHashCode();
        }

        [JsonConstructor]
        internal Credential(CredID CredId,
                                    string Password,
                                    SharePackage ObjectKey,
                                    IEnumerable<VaultUser> Users,
                                    IEnumerable<UsageObject> Usages,
                                    string Username = null)
            : base("credBase")
        {
            this.CredId = CredId;
            this.Username = Username;
            this.Password = Password;
            this.ObjectKey = ObjectKey;
            // Null lists become empty lists so later loops need no null check.
            this.Users = Users?.ToList() ?? new List<VaultUser>();
            this.Usages = Usages?.ToList() ?? new List<UsageObject>();
        }

        public Credential() : base("credBase") { }

        [JsonIgnore]
        [IgnoreDataMember]
        internal override JsonConverter DecryptedVaultObjectSerializer =>
            new DefaultDecryptedVaultObjectSerializer<Credential>(this);
    }
}
