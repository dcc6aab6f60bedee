/*
 * Callback that a credential provider calls to tell its host that the set of credentials has
 * changed, passing back the advise context the host supplied.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CredentialProvider.Interop
{
    [ComImport, Guid("34201E5A-A787-41A3-A5A4-BD6DCF2A854E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICredentialProviderEvents
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Error)]
        int CredentialsChanged([In] uint upAdviseContext);
    }
}
