using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CredentialProvider.Interop
{
    /// <summary>
    /// The provider interface the logon UI drives: it sets the scenario, advises its events sink,
    /// reads the field descriptors and enumerates the credential tiles. Methods are in the SDK's
    /// vtable order (credentialprovider.h).
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("D27C3481-5A1C-45B2-8AAA-C20EBBE8229E")]
    public interface ICredentialProvider
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Error)]
        int SetUsageScenario([In] _CREDENTIAL_PROVIDER_USAGE_SCENARIO cpus, [In] uint dwFlags);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Error)]
        int SetSerialization([In] ref _CREDENTIAL_PROVIDER_CREDENTIAL_SERIALIZATION pcpcs);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Error)]
        int Advise([In, MarshalAs(UnmanagedType.Interface)] ICredentialProviderEvents pcpe, [In] uint upAdviseContext);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Error)]
        int UnAdvise();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Error)]
        int GetFieldDescriptorCount(out uint pdwCount);
        /// <summary>
        /// ppcpfd receives a pointer to a CoTaskMem copy of the descriptor, which the caller frees.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Error)]
        int GetFieldDescriptorAt([In] uint dwIndex, [Out] IntPtr ppcpfd);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Error)]
        int GetCredentialCount(out uint pdwCount, out uint pdwDefault, out int pbAutoLogonWithDefault);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Error)]
        int GetCredentialAt([In] uint dwIndex, [MarshalAs(UnmanagedType.Interface)] out ICredentialProviderCredential ppcpc);
    }
}
