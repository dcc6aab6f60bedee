/*
 * Pairing abort record that adds the outcome of fetching user data to the inherited reason.
 */
using System.Runtime.Serialization;

namespace Obsavio.WCF.IPC
{
    [DataContract(Namespace = "http://obsavioUiService", Name = "CouldntFetchUserDataInfo")]
    internal class CouldntFetchUserDataInfo : PairingAbortInfo
    {
        [DataMember(Name = "FetchResult")]
        public UserDataFetchResult FetchResult { get; set; }

        /// <summary>
        /// Formats as Reason: &lt;reason&gt;, State: &lt;result&gt;, with the fetch result in the
        /// state slot.
        /// </summary>
        public override string ToString()
        {
            return $"Reason: <{this.AbortReason}>, State: <{this.FetchResult}>";
        }
    }
}
