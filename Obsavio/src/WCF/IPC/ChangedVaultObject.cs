using System.Runtime.Serialization;
using Obsavio.Data;
using Obsavio.Data.Credentials;
using Obsavio.Data.Credentials.Vault;

namespace Obsavio.WCF.IPC
{
    /// <summary>
    /// DataContract for sending a changed vault object via WCF.
    /// </summary>
    [DataContract(Namespace = "http://obsavioUiService", Name = "ChangedVaultObject")]
    public class ChangedVaultObject
    {
        /// <summary>
        /// Gets the change type.
        /// </summary>
        [DataMember(Name = "ChangeType")]
        public VaultObjectChangeType ChangeType { get; set; }

        /// <summary>
        /// Gets the vault object.
        /// </summary>
        [DataMember(Name = "VaultObject")]
        public DecryptedVaultObject VaultObject { get; set; }

        /// <summary>
        /// Gets the credential ID.
        /// </summary>
        [DataMember(Name = "CredId")]
        public CredID CredId { get; set; }

        /// <summary>
        /// Gets the user ID.
        /// </summary>
        [DataMember(Name = "UserId")]
        public UserID UserId { get; set; }

        /// <summary>
        /// A null UserId is replaced after deserializing, so readers never see null.
        /// </summary>
        [OnDeserialized]
        private void OnDeserialized(StreamingContext context)
        {
            if (this.UserId == null)
            {
                // A sender that omits UserId arrives with an ID built from an empty string, not
                // null.
                this.UserId = new UserID("");
            }
        }
    }
}
