/*
 * A decrypted vault entry that adds a username and password to the shared vault-object fields. Its
 * type string is "credBase", the key VaultObjectDeserializationConverter uses to route JSON back
 * to a Credential. Its serializer property hands out a DefaultDecryptedVaultObjectSerializer bound
 * to this instance.
 */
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
        /// Username matches regardless of case, the password must match exactly, and each side's
        /// usages must be in the other's list (a missing list counts as empty).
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

            // Usages are compared as sets by mutual containment, so order and repeats do not
            // matter: [a, a] equals [a]. [a, b] against [a] fails in the loop below on b.
            var usages = Usages ?? new List<UsageObject>();
            var otherUsages = credential.Usages ?? new List<UsageObject>();
            foreach (var usage in usages)
            {
                if (!otherUsages.Contains(usage))
                {
                    return false;
                }
            }

            // This reverse check catches usages that exist only on the other credential.
            return otherUsages.All(usages.Contains);
        }

        public override int GetHashCode()
        {
            // Only what Equals compares exactly enough to hash: the username without case and the
            // password.
            return System.StringComparer.CurrentCultureIgnoreCase.GetHashCode(Username ?? "") + (Password?.GetHashCode() ?? 0);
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
            // Null user or usage lists become empty lists. Non-null ones are copied with ToList,
            // so later changes to the caller's sequence do not reach this object.
            this.CredId = CredId;
            this.Username = Username;
            this.Password = Password;
            this.ObjectKey = ObjectKey;
            this.Users = Users?.ToList() ?? new List<VaultUser>();
            this.Usages = Usages?.ToList() ?? new List<UsageObject>();
        }

        /// <summary>
        /// The parameterless form leaves Users and Usages null; Equals treats those as empty.
        /// </summary>
        public Credential() : base("credBase") { }

        [JsonIgnore]
        [IgnoreDataMember]
        internal override JsonConverter DecryptedVaultObjectSerializer =>
            new DefaultDecryptedVaultObjectSerializer<Credential>(this);
    }
}
