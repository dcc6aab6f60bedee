/*
 * Cumulative vault roles: each role ORs one more mask bit onto the role before it. JSON values
 * pass through TolerantEnumConverter.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace Obsavio.Data.Credentials.Vault
{
    [JsonConverter(typeof(TolerantEnumConverter))]
    [DataContract(Namespace = "http://obsavioUiService", Name = "VaultUserPermissions")]
    internal enum VaultUserPermissions
    {
        // ReSharper disable RedundantDefaultMemberInitializer
        // ReSharper disable InconsistentNaming
        [EnumMember] Unknown = -1, 
        /// <summary>
        /// Dunked carries no mask bits. Unknown above is -1, so in two's complement every bit is
        /// set, and a bitwise mask test on it passes.
        /// </summary>
        [EnumMember] Dunked  = 0x00,
        [EnumMember] User    = (int)VaultUserPermissionMask.Use,
        [EnumMember] Viewer  = (int)VaultUserPermissionMask.View | User,
        [EnumMember] Editor  = (int)VaultUserPermissionMask.Edit | Viewer, 
        /// <summary>
        /// Works out to 0x0F: Use 0x01, View 0x02, Edit 0x04 and Share 0x08.
        /// </summary>
        [EnumMember] Admin   = (int)VaultUserPermissionMask.Share | Editor,
        /// <summary>
        /// Every bit below the sign bit is set, so Owner contains all six mask flags, GlobalDelete
        /// and TransferOwnership included.
        /// </summary>
        [EnumMember] Owner = int.MaxValue  //base 16: 0x7fff_ffff
        // ReSharper restore RedundantDefaultMemberInitializer
        // ReSharper restore InconsistentNaming
    }
}
