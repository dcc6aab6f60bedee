using System.Security;
using Obsavio.WCF.IPC;
using Newtonsoft.Json.Linq;

namespace Obsavio.Data.Credentials.Vault
{
    internal static class VaultUserExtensions
    {
        /// <summary>
        /// True when any bit of the mask is set in the permissions, not when all are set; a zero
        /// mask always gives false, and so does Unknown (-1), which allows nothing.
        /// </summary>
        public static bool PermissionAllowed(this VaultUserPermissions userPermissions, VaultUserPermissionMask mask)
        {
            return userPermissions != VaultUserPermissions.Unknown && ((int)userPermissions & (int)mask) > 0;
        }
    }
}
