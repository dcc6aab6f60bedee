/*
 * Pairing abort record that adds the key-posting state reached when pairing stopped.
 */
using System.Runtime.Serialization;

namespace Obsavio.WCF.IPC
{
    [DataContract(Namespace = "http://obsavioUiService", Name = "CouldntPostRsaKeyInfo")]
    internal class CouldntPostRsaKeyInfo : PairingAbortInfo
    {
        [DataMember(Name = "StateWhenAborted")]
        public PostRsaKeyState StateWhenAborted { get; set; }

        public override string ToString()
        {
            // Same format as the sibling records, with the posting state in the state slot.
            return $"Reason: <{this.AbortReason}>, State: <{this.StateWhenAborted}>";
        }
    }
}
