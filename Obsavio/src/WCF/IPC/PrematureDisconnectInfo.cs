/*
 * Pairing abort record that adds the PairingState reached when pairing stopped.
 */
using System.Runtime.Serialization;

namespace Obsavio.WCF.IPC
{
    [DataContract(Namespace = "http://obsavioUiService", Name = "PrematureDisconnectInfo")]
    internal class PrematureDisconnectInfo : PairingAbortInfo
    {
        [DataMember(Name = "StateWhenAborted")]
        public PairingState StateWhenAborted { get; set; }

        /// <summary>
        /// Same format as the sibling records, with the pairing state in the state slot.
        /// </summary>
        public override string ToString()
        {
            return $"Reason: <{this.AbortReason}>, State: <{this.StateWhenAborted}>";
        }
    }
}
