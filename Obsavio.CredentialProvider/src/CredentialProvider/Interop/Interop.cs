/*
 * Managed mirrors of the native credential provider structures and enums. Layouts and numeric
 * values must match the native definitions exactly. Each enum counts up from zero in declaration
 * order, so adding or moving a member changes every later value.
 */
using System;
using System.Runtime.InteropServices;

namespace CredentialProvider.Interop
{
    /// <summary>
    /// Packages a serialized credential: the authentication package number, the provider's class
    /// ID, and a buffer of cbSerialization bytes at rgbSerialization.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct _CREDENTIAL_PROVIDER_CREDENTIAL_SERIALIZATION
    {
        public uint ulAuthenticationPackage;
        public Guid clsidCredentialProvider;
        public uint cbSerialization;
        public IntPtr rgbSerialization;
    }

    /// <summary>
    /// Describes one tile field to the host. pszLabel is marshaled as a null-terminated UTF-16
    /// string.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct _CREDENTIAL_PROVIDER_FIELD_DESCRIPTOR
    {
        public uint dwFieldID;
        public _CREDENTIAL_PROVIDER_FIELD_TYPE cpft;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pszLabel;
        public Guid guidFieldType;
    }

    public enum _CREDENTIAL_PROVIDER_FIELD_INTERACTIVE_STATE
    {
        CPFIS_NONE,
        CPFIS_READONLY,
        CPFIS_DISABLED,
        CPFIS_FOCUSED
    }

    public enum _CREDENTIAL_PROVIDER_FIELD_STATE
    {
        CPFS_HIDDEN,
        CPFS_DISPLAY_IN_SELECTED_TILE,
        CPFS_DISPLAY_IN_DESELECTED_TILE,
        CPFS_DISPLAY_IN_BOTH
    }

    public enum _CREDENTIAL_PROVIDER_FIELD_TYPE
    {
        CPFT_INVALID,
        CPFT_LARGE_TEXT,
        CPFT_SMALL_TEXT,
        CPFT_COMMAND_LINK,
        CPFT_EDIT_TEXT,
        CPFT_PASSWORD_TEXT,
        CPFT_TILE_IMAGE,
        CPFT_CHECKBOX,
        CPFT_COMBOBOX,
        CPFT_SUBMIT_BUTTON
    }

    /// <summary>
    /// Tells the host whether serialization produced a credential and whether the tile is finished.
    /// </summary>
    public enum _CREDENTIAL_PROVIDER_GET_SERIALIZATION_RESPONSE
    {
        CPGSR_NO_CREDENTIAL_NOT_FINISHED,
        CPGSR_NO_CREDENTIAL_FINISHED,
        CPGSR_RETURN_CREDENTIAL_FINISHED,
        CPGSR_RETURN_NO_CREDENTIAL_FINISHED
    }

    public enum _CREDENTIAL_PROVIDER_STATUS_ICON
    {
        CPSI_NONE,
        CPSI_ERROR,
        CPSI_WARNING,
        CPSI_SUCCESS
    }

    /// <summary>
    /// The context the provider is running in, such as logon, unlock, password change or a
    /// credential dialog.
    /// </summary>
    public enum _CREDENTIAL_PROVIDER_USAGE_SCENARIO
    {
        CPUS_INVALID,
        CPUS_LOGON,
        CPUS_UNLOCK_WORKSTATION,
        CPUS_CHANGE_PASSWORD,
        CPUS_CREDUI,
        CPUS_PLAP
    }
}
