/*
 * COM callback interface that the host of a credential tile implements, so the tile can change
 * what its fields show while they are on screen. The tile can show or hide fields, set their text,
 * checkbox, bitmap and combo box items, place the submit button, or get an owner window. Each call
 * names the credential in pcpc and a field by its dwFieldID. Every method returns its HRESULT as
 * an int instead of throwing, so callers must check the value themselves.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CredentialProvider.Interop
{
    /// <summary>
    /// The Guid must match the native interface ID. Because the interface derives from IUnknown,
    /// the vtable follows declaration order, so methods must not be reordered or removed.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("FA6FA76B-66B7-4B11-95F1-86171118E816")]
    public interface ICredentialProviderCredentialEvents
    {
        /// <summary>
        /// Moves a field between hidden, selected tile, deselected tile or both.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Error)]
        int SetFieldState([In, MarshalAs(UnmanagedType.Interface)] ICredentialProviderCredential pcpc, [In] uint dwFieldID, [In] _CREDENTIAL_PROVIDER_FIELD_STATE cpfs);
        /// <summary>
        /// Sets a field to none, read-only, disabled or focused.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Error)]
        int SetFieldInteractiveState([In, MarshalAs(UnmanagedType.Interface)] ICredentialProviderCredential pcpc, [In] uint dwFieldID, [In] _CREDENTIAL_PROVIDER_FIELD_INTERACTIVE_STATE cpfis);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Error)]
        int SetFieldString([In, MarshalAs(UnmanagedType.Interface)] ICredentialProviderCredential pcpc, [In] uint dwFieldID, [In, MarshalAs(UnmanagedType.LPWStr)] string psz);
        /// <summary>
        /// bChecked is a native BOOL: zero clears the box and any other value checks it. pszLabel
        /// replaces the box's label.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Error)]
        int SetFieldCheckbox([In, MarshalAs(UnmanagedType.Interface)] ICredentialProviderCredential pcpc, [In] uint dwFieldID, [In] int bChecked, [In, MarshalAs(UnmanagedType.LPWStr)] string pszLabel);
        /// <summary>
        /// hbmp is a native bitmap handle passed through as a raw pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Error)]
        int SetFieldBitmap([In, MarshalAs(UnmanagedType.Interface)] ICredentialProviderCredential pcpc, [In] uint dwFieldID, [In] IntPtr hbmp);
        /// <summary>
        /// dwSelectedItem is a zero-based index into the combo box's items.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Error)]
        int SetFieldComboBoxSelectedItem([In, MarshalAs(UnmanagedType.Interface)] ICredentialProviderCredential pcpc, [In] uint dwFieldID, [In] uint dwSelectedItem);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Error)]
        int DeleteFieldComboBoxItem([In, MarshalAs(UnmanagedType.Interface)] ICredentialProviderCredential pcpc, [In] uint dwFieldID, [In] uint dwItem);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Error)]
        int AppendFieldComboBoxItem([In, MarshalAs(UnmanagedType.Interface)] ICredentialProviderCredential pcpc, [In] uint dwFieldID, [In, MarshalAs(UnmanagedType.LPWStr)] string pszItem);
        /// <summary>
        /// dwAdjacentTo is the ID of the field the submit button is drawn beside.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Error)]
        int SetFieldSubmitButton([In, MarshalAs(UnmanagedType.Interface)] ICredentialProviderCredential pcpc, [In] uint dwFieldID, [In] uint dwAdjacentTo);
        /// <summary>
        /// Writes the host's window handle to phwndOwner, so a tile can parent its own dialogs on
        /// it.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)][return: MarshalAs(UnmanagedType.Error)]
        int OnCreatingWindow(out IntPtr phwndOwner);
    }
}
