/*
 * Declares the COM contract through which the Windows logon UI works with one credential tile, so
 * that a managed class can implement it and be called from native code. The logon UI advises an
 * events sink, selects and deselects the tile, and reads each field's state and value by field ID.
 * It writes back what the user enters, then asks for the serialized credential and reports the
 * logon result. Every method keeps PreserveSig, so the HRESULT comes back as the int return value
 * instead of becoming an exception. The declaration order has to match the native vtable slot for
 * slot.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CredentialProvider.Interop
{
    /// <summary>
    /// One credential tile: the logon UI reads its fields through it, hands it what the user types
    /// and asks it for the packed credentials. Methods are in the SDK's vtable order
    /// (credentialprovider.h).
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("63913A93-40C1-481A-818D-4072FF8C70CC")]
    public interface ICredentialProviderCredential
    {
        /// <summary>
        /// The sink received here is what an implementation calls later to push field changes to
        /// the logon UI.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Error)]
        int Advise([In, MarshalAs(UnmanagedType.Interface)] ICredentialProviderCredentialEvents pcpce);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Error)]
        int UnAdvise();
        /// <summary>
        /// pbAutoLogon is a Win32 BOOL carried as an int: nonzero asks the logon UI to submit this
        /// tile at once, and 0 waits for the user.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Error)]
        int SetSelected(out int pbAutoLogon);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Error)]
        int SetDeselected();
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Error)]
        int GetFieldState([In] uint dwFieldID, out _CREDENTIAL_PROVIDER_FIELD_STATE pcpfs, out _CREDENTIAL_PROVIDER_FIELD_INTERACTIVE_STATE pcpfis);
        /// <summary>
        /// The out string is marshalled as a wide string in CoTaskMem, which the native caller
        /// frees; a null value goes back as a null pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Error)]
        int GetStringValue([In] uint dwFieldID, [MarshalAs(UnmanagedType.LPWStr)] out string ppsz);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Error)]
        int GetBitmapValue([In] uint dwFieldID, out IntPtr phbmp);
        /// <summary>
        /// pbChecked follows the same BOOL-as-int rule, so any nonzero value means the box is
        /// ticked.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Error)]
        int GetCheckboxValue([In] uint dwFieldID, out int pbChecked, [MarshalAs(UnmanagedType.LPWStr)] out string ppszLabel);
        /// <summary>
        /// pdwAdjacentTo is the field ID of the field that the submit button is drawn beside.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Error)]
        int GetSubmitButtonValue([In] uint dwFieldID, out uint pdwAdjacentTo);
        /// <summary>
        /// pdwSelectedItem is a zero-based index into the pcItems entries that GetComboBoxValueAt
        /// serves; for example, a count of 1 allows only item 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Error)]
        int GetComboBoxValueCount([In] uint dwFieldID, out uint pcItems, out uint pdwSelectedItem);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Error)]
        int GetComboBoxValueAt([In] uint dwFieldID, [In] uint dwItem, [MarshalAs(UnmanagedType.LPWStr)] out string ppszItem);
        /// <summary>
        /// psz arrives as a managed string built from the native wide string, so the implementation
        /// can keep it after the call returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Error)]
        int SetStringValue([In] uint dwFieldID, [In, MarshalAs(UnmanagedType.LPWStr)] string psz);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Error)]
        int SetCheckboxValue([In] uint dwFieldID, [In] int bChecked);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Error)]
        int SetComboBoxSelectedValue([In] uint dwFieldID, [In] uint dwSelectedItem);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Error)]
        int CommandLinkClicked([In] uint dwFieldID);
        /// <summary>
        /// pcpcs.rgbSerialization points to CoTaskMem that the logon UI frees.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Error)]
        int GetSerialization(out _CREDENTIAL_PROVIDER_GET_SERIALIZATION_RESPONSE pcpgsr, out _CREDENTIAL_PROVIDER_CREDENTIAL_SERIALIZATION pcpcs,
            [MarshalAs(UnmanagedType.LPWStr)] out string ppszOptionalStatusText, out _CREDENTIAL_PROVIDER_STATUS_ICON pcpsiOptionalStatusIcon);
        /// <summary>
        /// ntsStatus is the NTSTATUS of the logon attempt; 0 is success.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Error)]
        int ReportResult([In] int ntsStatus, [In] int ntsSubstatus, [MarshalAs(UnmanagedType.LPWStr)] out string ppszOptionalStatusText,
            out _CREDENTIAL_PROVIDER_STATUS_ICON pcpsiOptionalStatusIcon);
    }
}
