/*
 * Single-bit permission flags, one bit each from Use (0x01) to TransferOwnership (0x20), which
 * VaultUserPermissions combines into roles.
 */
using System.Runtime.Serialization;

namespace Obsavio.Data.Credentials.Vault
{
    [DataContract(Namespace = "http://obsavioUiService", Name = "VaultUserPermissionMask")]
    internal enum VaultUserPermissionMask
    {
        [EnumMember] Use                  = 0x01,
        [EnumMember] View                 = 0x02,
        [EnumMember] Edit                 = 0x04,
        [EnumMember] Share                = 0x08,
        /// <summary>
        /// No role below Owner in VaultUserPermissions includes this bit or TransferOwnership.
        /// </summary>
        [EnumMember] GlobalDelete         = 0x10,
        [EnumMember] TransferOwnership    = 0x20,
    }
}
