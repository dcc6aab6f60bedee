/*
 * Three transmit power levels, serialized under the contract name TxPower rather than the enum's
 * own name.
 */
using System.Runtime.Serialization;

namespace Obsavio.Data
{
    [DataContract(Namespace = "http://obsavioUiService", Name = "TxPower")]
    internal enum TxPowerSetting
    {
        [EnumMember] Close = 5,
        [EnumMember] Medium = 10,
        [EnumMember] Far = 15,
    }
}
