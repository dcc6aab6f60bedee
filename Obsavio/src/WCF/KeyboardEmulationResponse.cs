/*
 * Result codes for ITrayAppCallback.KeyboardType: zero is success and every failure is negative.
 * InvalidRequest uses -64, the same value as ApiStatusCode.InvalidRequest.
 */
using System.Runtime.Serialization;

namespace Obsavio.WCF
{
    [DataContract(Namespace = "http://obsavioUiService", Name = nameof(KeyboardEmulationResponse))]
    internal enum KeyboardEmulationResponse
    {
        [EnumMember]
        Success = 0,

        [EnumMember]
        Error = -1,

        [EnumMember]
        NoPid = -2,

        [EnumMember]
        UnknownKey = -3,

        [EnumMember]
        InvalidRequest = -64
    }
}
