// Stand-in for the local security authority's authentication-package lookup (secur32's
// LsaLookupAuthenticationPackage, part of Windows' sign-in service), compiled into the credential
// provider only where the OS is not Windows. It answers from its own table of the packages that
// Windows registers, in their usual order.
namespace Obsavio.CredentialProvider
{
    internal static class Lsa
    {
        private static readonly string[] Packages = { "Negotiate", "Kerberos", "NTLM" };

        public static bool LookupAuthenticationPackage(string name, out uint package)
        {
            var index = Array.FindIndex(Packages, p => string.Equals(p, name, StringComparison.OrdinalIgnoreCase));
            package = index < 0 ? 0 : (uint)index;
            return index >= 0;
        }
    }
}
