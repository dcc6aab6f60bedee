
/*
 * Reports whether a permissions-override value shares any set bit with a mask; a zero mask always
 * yields false.
 */
namespace Obsavio.Data.Credentials.Vault
{
    internal static class WindowsAppVaultPermissionsExtensions
    {
        public static bool IsSet(this WindowsAppVaultPermissionsOverride userPermissionsOverride, WindowsAppVaultPermissionsOverride mask)
        {
            return ((int)userPermissionsOverride & (int)mask) > 0;
        }
    }
}
