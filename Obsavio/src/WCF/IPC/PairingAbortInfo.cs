/*
 * Base abort record holding only the reason. The KnownType list lets the serializer carry any of
 * its three subclasses wherever this base type is declared.
 */
using System.Runtime.Serialization;

namespace Obsavio.WCF.IPC
{
    [KnownType(typeof(PrematureDisconnectInfo))]
    [KnownType(typeof(CouldntPostRsaKeyInfo))]
    [KnownType(typeof(CouldntFetchUserDataInfo))]
    [DataContract(Namespace = "http://obsavioUiService", Name = "PairingAbortInfo")]
    internal class PairingAbortInfo
    {
        [DataMember(Name = "AbortReason")]
        public PairingAbortReason AbortReason { get; set; }

        public override string ToString()
        {
            return $"Reason: <{this.AbortReason}>";
        }
    }
}
