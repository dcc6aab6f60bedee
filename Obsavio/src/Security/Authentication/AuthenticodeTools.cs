using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;
using System.Reflection;
using Obsavio.Logging;

namespace Obsavio.Security.Authentication
{
    /// <summary>
    /// Checks a file's Authenticode signature through WinVerifyTrust and reports the signer
    /// certificate's subject.
    /// </summary>
    internal static class AuthenticodeTools
    {
        private static readonly Logger log = Log.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Bit flags mirroring the Win32 process access rights, to be combined with bitwise OR.
        /// </summary>
        [Flags]
        public enum ProcessAccessFlags : uint
        {
            All = 0x001F0FFF,
            Terminate = 0x00000001,
            CreateThread = 0x00000002,
            VirtualMemoryOperation = 0x00000008,
            VirtualMemoryRead = 0x00000010,
            VirtualMemoryWrite = 0x00000020,
            DuplicateHandle = 0x00000040,
            CreateProcess = 0x000000080,
            SetQuota = 0x00000100,
            SetInformation = 0x00000200,
            QueryInformation = 0x00000400,
            QueryLimitedInformation = 0x00001000,
            Synchronize = 0x00100000
        }

        /// <summary>
        /// Verify a file signature as trusted (in terms of being unaltered but does not check trust chain). This method only supports paths, not streams.
        /// </summary>
        [DllImport("Wintrust.dll", PreserveSig = true, SetLastError = false)]
        private static extern uint WinVerifyTrust(IntPtr hWnd, IntPtr pgActionID, IntPtr pWinTrustData);

        /// <summary>
        /// The WinVerifyTrust function.
        /// </summary>
        private static uint WinVerifyTrust(string fileName)
        {
            // This action ID selects the generic Authenticode verification policy.
            Guid wintrust_action_generic_verify_v2 = new Guid("{00AAC56B-CD44-11d0-8CC2-00C04FC295EE}");
            uint result = UInt32.MaxValue;
            // The using blocks free the native GUID, trust data and file info copies after
            // WinVerifyTrust returns, so no pointer may be kept past this block.
            using (WINTRUST_FILE_INFO fileInfo = new WINTRUST_FILE_INFO(fileName, Guid.Empty))
            using (UnmanagedPointer guidPtr = new UnmanagedPointer(Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Guid))), AllocMethod.HGlobal))
            using (UnmanagedPointer wvtDataPtr = new UnmanagedPointer(Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WINTRUST_DATA))), AllocMethod.HGlobal))
            {
                using WINTRUST_DATA wvtData = new WINTRUST_DATA(fileInfo);
                IntPtr pGuid = guidPtr;
                IntPtr pWvtData = wvtDataPtr;
                // WinVerifyTrust takes the action ID and the trust data by pointer, so both are
                // copied into native memory first.
                Marshal.StructureToPtr(wintrust_action_generic_verify_v2, pGuid, true);
                Marshal.StructureToPtr(wvtData, pWvtData, true);
                // Only 0 means the signature verified. Any other value is an error code, and
                // IsTrusted treats it as untrusted.
                result = WinVerifyTrust(IntPtr.Zero, pGuid, pWvtData);
            }
            return result;
        }

        /// <summary>
        /// Indicates whether the given file has a valid Authenticode signature and is considered "trusted" for code access.  The method checks
        /// that the hash values have not been altered but does not check trust chain.
        /// </summary>
        /// <param name="fileName">Full path to the file</param>
        /// <returns>true if signed file is trusted, otherwise false</returns>
        public static (bool, string) IsTrusted(string fileName)
        {
            // Loading the file as a certificate yields the embedded signer certificate. It fails
            // for files without one, and those return (false, empty) without calling
            // WinVerifyTrust.
            X509Certificate2 certificate;
            try
            {
                certificate = new X509Certificate2(fileName);
            }
            catch (System.Security.Cryptography.CryptographicException)
            {
                // Retries with machine key storage, then with an empty password. Only when all
                // three loads fail is the file reported untrusted.
                try
                {
                    certificate = new X509Certificate2(fileName, string.Empty, X509KeyStorageFlags.MachineKeySet);
                }
                catch (System.Security.Cryptography.CryptographicException)
                {
                    try
                    {
                        certificate = new X509Certificate2(fileName, string.Empty);
                    }
                    catch (System.Security.Cryptography.CryptographicException)
                    {
                        return (false, string.Empty);
                    }
                }
            }

            // The subject is returned even when verification fails, so callers must check the flag
            // before relying on it.
            return (WinVerifyTrust(fileName) == 0, certificate.Subject);
        }
    }

    /// <summary>
    /// WINTRUST_FILE_INFO structure for verifying files: https://learn.microsoft.com/en-us/previous-versions/windows/desktop/seccrypto/wintrust-file-info.
    /// The value of this strcuture is added to WINTRUST_DATA before assertion if intending to check a file.
    /// </summary>
    internal struct WINTRUST_FILE_INFO : IDisposable
    {
        // PInvoke trust verification terminology:
        // PCWSTR: A pointer to a constant, null-terminated string of 16-bit Unicode characters.
        // WSTR: A pointer to a null-terminated string of 16-bit Unicode characters. For some PWSTR parameters, the called function can modify the characters.

        public uint cbStruct;           // sizeof(WINTRUST_FILE_INFO)
        [MarshalAs(UnmanagedType.LPTStr)]
        public string pcwszFilePath;    // LPCWSTR: Full path and file name of the file to be verified.
        public IntPtr hFile;            // HANDLE: An open handle to the file to be verified.
        public IntPtr pgKnownSubject;   // GUID*: A pointer to the unique identifier of the file type.

        /// <summary>
        /// cbStruct must hold the marshaled size, because WinVerifyTrust uses it to recognise the
        /// structure.
        /// </summary>
        public WINTRUST_FILE_INFO(string fileName, Guid subject)
        {
            cbStruct = (uint)Marshal.SizeOf(typeof(WINTRUST_FILE_INFO));
            pcwszFilePath = fileName;
            // A known-subject GUID is copied to native memory only when one is given; otherwise
            // the pointer stays null. Dispose frees that copy.
            if (subject != Guid.Empty)
            {
                pgKnownSubject = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(Guid)));
                Marshal.StructureToPtr(subject, pgKnownSubject, true);
            }
            else { pgKnownSubject = IntPtr.Zero; }

            // No open handle is passed, so the file is opened by its path.
            hFile = IntPtr.Zero;
        }

        public void Dispose() { this.Dispose(true); }

        private void Dispose(bool disposing)
        {
            // Dispose exactly one copy of this struct, because copies share the same native
            // pointer.
            if (this.pgKnownSubject != IntPtr.Zero)
            {
                Marshal.DestroyStructure(this.pgKnownSubject, typeof(Guid));
                Marshal.FreeHGlobal(this.pgKnownSubject);
            }
        }
    }

    /// <summary>
    /// WINTRUST_DATA structure passed to WinVerifyTrust, in its Win32 layout:
    /// https://learn.microsoft.com/en-us/windows/win32/api/wintrust/ns-wintrust-wintrust_data.
    /// Built from a WINTRUST_FILE_INFO, which is copied to unmanaged memory for pFile; Dispose
    /// frees that copy.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct WINTRUST_DATA : IDisposable
    {
        public uint cbStruct;                   // sizeof(WINTRUST_DATA)
        public IntPtr pPolicyCallbackData;      // LPVOID
        public IntPtr pSIPClientData;           // LPVOID
        public UiChoice dwUIChoice;
        public RevocationCheckFlags fdwRevocationChecks;
        public UnionChoice dwUnionChoice;
        public IntPtr pFile;                    // WINTRUST_FILE_INFO*: the union, for UnionChoice.File
        public StateAction dwStateAction;
        public IntPtr hWVTStateData;            // HANDLE
        public IntPtr pwszURLReference;         // WCHAR*
        public TrustProviderFlags dwProvFlags;
        public UIContext dwUIContext;
        public IntPtr pSignatureSettings;       // WINTRUST_SIGNATURE_SETTINGS*

        /// <summary>
        /// Revocation checks are off and no UI is shown. StateAction.Ignore keeps no state handle,
        /// so no closing call is needed.
        /// </summary>
        public WINTRUST_DATA(WINTRUST_FILE_INFO fileInfo)
        {
            cbStruct = (uint)Marshal.SizeOf(typeof(WINTRUST_DATA));
            pPolicyCallbackData = IntPtr.Zero;
            pSIPClientData = IntPtr.Zero;
            dwUIChoice = UiChoice.NoUI;
            fdwRevocationChecks = RevocationCheckFlags.None;
            dwUnionChoice = UnionChoice.File;
            pFile = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WINTRUST_FILE_INFO)));
            // fDeleteOld is false because pFile was just allocated and holds no earlier structure.
            // The copy marshals the path string into native memory that Dispose releases.
            Marshal.StructureToPtr(fileInfo, pFile, false);
            dwStateAction = StateAction.Ignore;
            hWVTStateData = IntPtr.Zero;
            pwszURLReference = IntPtr.Zero;
            dwProvFlags = TrustProviderFlags.Safer;
            dwUIContext = UIContext.Execute;
            pSignatureSettings = IntPtr.Zero;
        }

        public void Dispose()
        {
            // DestroyStructure frees the marshaled path string inside the copy, so it must run
            // before the block itself is freed, or the string leaks.
            Marshal.DestroyStructure<WINTRUST_FILE_INFO>(pFile);
            Marshal.FreeHGlobal(pFile);
        }
    }

    /// <summary>
    /// Owns one native block and frees it with the matching allocator, from Dispose or the
    /// finalizer. The implicit IntPtr conversion does not transfer ownership.
    /// </summary>
    internal sealed class UnmanagedPointer : IDisposable
    {
        private IntPtr m_ptr;
        private AllocMethod m_meth;
        internal UnmanagedPointer(IntPtr ptr, AllocMethod method) { m_meth = method; m_ptr = ptr; }
        ~UnmanagedPointer() { this.Dispose(false); }

        private void Dispose(bool disposing)
        {
            if (m_ptr != IntPtr.Zero)
            {
                if (m_meth == AllocMethod.HGlobal) { Marshal.FreeHGlobal(m_ptr); }
                else if (m_meth == AllocMethod.CoTaskMem) { Marshal.FreeCoTaskMem(m_ptr); }
                // Zeroed so that a second Dispose or the finalizer does not free the block again.
                m_ptr = IntPtr.Zero;
            }
            // After explicit disposal the finalizer has nothing left to do.
            if (disposing) { GC.SuppressFinalize(this); }
        }

        public void Dispose() { this.Dispose(true); }
        public static implicit operator IntPtr(UnmanagedPointer ptr) => ptr.m_ptr;
    }
}
