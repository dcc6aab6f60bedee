using System.Runtime.Serialization;

namespace Obsavio.WCF.IPC
{
    /// <summary>
    /// Immutable value joining a key name and its status for transfer across the service boundary.
    /// </summary>
    [DataContract(Namespace = "http://obsavioUiService", Name = "PairingKeyName")]
    internal struct PairingKeyName
    {
        [DataMember(Name = "Status")]
        internal readonly PairingKeyNameStatus Status;

        [DataMember(Name = "KeyName")]
        internal readonly string KeyName;

        /// <summary>
        /// Takes the name first and the status second, the reverse of the order the fields are
        /// declared in.
        /// </summary>
        public PairingKeyName(string name, PairingKeyNameStatus status)
        {
            this.KeyName = name;
            this.Status = status;
        }
    }
}
