/*
 * Flags that disable the delete, share and edit buttons. Values combine, so DisableDeleteButton |
 * DisableEditButton is 0x05, and None sets nothing.
 */
using System;
using System.Runtime.Serialization;

namespace Obsavio.Data.Credentials.Vault
{
    [Flags]
    [DataContract(Namespace = "http://obsavioUiService", Name = "WindowsAppVaultPermissionsOverride")]
    internal enum WindowsAppVaultPermissionsOverride
    {
        [EnumMember] None                 = 0x00,
        [EnumMember] DisableDeleteButton  = 0x01,
        [EnumMember] DisableShareButton   = 0x02,
        [EnumMember] DisableEditButton    = 0x04,
    }
}
