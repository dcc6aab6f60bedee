/*
 * Finds the numeric ID of an LSA authentication package by name. It opens an untrusted connection
 * to the local security authority and passes the name as a counted ANSI string. Once the
 * connection is open, the finally block deregisters it. A failure to connect or to look up the
 * package gives false.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Obsavio.CredentialProvider
{
    /// <summary>
    /// Looks up an authentication package's ID through the local security authority (secur32).
    /// </summary>
    internal static class Lsa
    {
        /// <summary>
        /// Mirrors the native counted string: Length counts bytes with no terminator, so Buffer
        /// needs no trailing zero.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct LSA_STRING
        {
            public ushort Length;
            public ushort MaximumLength;
            public IntPtr Buffer;
        }

        [DllImport("secur32.dll")]
        private static extern int LsaConnectUntrusted(out IntPtr lsaHandle);

        [DllImport("secur32.dll")]
        private static extern int LsaLookupAuthenticationPackage(IntPtr lsaHandle, ref LSA_STRING packageName, out uint authenticationPackage);

        [DllImport("secur32.dll")]
        private static extern int LsaDeregisterLogonProcess(IntPtr lsaHandle);

        public static bool LookupAuthenticationPackage(string name, out uint package)
        {
            package = 0;
            // A nonzero result is an NTSTATUS failure; nothing has been allocated yet, so
            // returning here leaves nothing to free.
            if (LsaConnectUntrusted(out var handle) != 0) { return false; }

            var bytes = Encoding.ASCII.GetBytes(name);
            var buffer = Marshal.AllocHGlobal(bytes.Length);
            try
            {
                Marshal.Copy(bytes, 0, buffer, bytes.Length);
                var lsaName = new LSA_STRING { Length = (ushort)bytes.Length, MaximumLength = (ushort)bytes.Length, Buffer = buffer };
                return LsaLookupAuthenticationPackage(handle, ref lsaName, out package) == 0;
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
                LsaDeregisterLogonProcess(handle);
            }
        }
    }
}
