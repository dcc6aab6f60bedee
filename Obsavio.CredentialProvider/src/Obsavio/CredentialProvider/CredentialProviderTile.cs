using System.Runtime.InteropServices;
using System.Text;
using CredentialProvider.Interop;
using Obsavio.WCF;

namespace Obsavio.CredentialProvider
{
    /// <summary>
    /// One account's tile as the logon UI sees it. It answers from its UI manager's fields, keeps
    /// what the user types, and packs the logon credentials: the service's password while the key
    /// is in range, else the typed one.
    /// </summary>
    [ComVisible(true)]
    [Guid(Definitions.CredentialProviderTileUID)]
    [ClassInterface(ClassInterfaceType.None)]
    public class CredentialProviderTile : ICredentialProviderCredential
    {
        /// <summary>KERB_LOGON_SUBMIT_TYPE values (ntsecapi.h).</summary>
        internal const int KerbInteractiveLogon = 2, KerbWorkstationUnlockLogon = 7;

        private readonly CredentialProviderUiManager uiManager;
        private readonly WindowsUser user;

        internal CredentialProviderTile(CredentialProviderUiManager uiManager, WindowsUser user)
        {
            this.uiManager = uiManager;
            this.user = user;
        }

        /// <summary>The logon UI's events sink while the tile is advised.</summary>
        internal ICredentialProviderCredentialEvents Events { get; private set; }

        /// <summary>Logon or unlock: the kind of credentials GetSerialization packs.</summary>
        internal _CREDENTIAL_PROVIDER_USAGE_SCENARIO UsageScenario { get; set; } = _CREDENTIAL_PROVIDER_USAGE_SCENARIO.CPUS_LOGON;

        /// <summary>Set once the service connection is up; null before.</summary>
        internal ICredProvService CredProvService { get; set; }

        /// <summary>Raised when the logon UI reports that these credentials logged on.</summary>
        public event EventHandler OnLoggedIn;

        public int Advise(ICredentialProviderCredentialEvents pcpce)
        {
            Events = pcpce;
            return HResultValues.S_OK;
        }

        public int UnAdvise()
        {
            Events = null;
            return HResultValues.S_OK;
        }

        public int SetSelected(out int pbAutoLogon)
        {
            pbAutoLogon = 0;
            return HResultValues.S_OK;
        }

        public int SetDeselected()
        {
            uiManager.Fields[FieldId.Password].Value = string.Empty;
            return HResultValues.S_OK;
        }

        public int GetFieldState(uint dwFieldID, out _CREDENTIAL_PROVIDER_FIELD_STATE pcpfs, out _CREDENTIAL_PROVIDER_FIELD_INTERACTIVE_STATE pcpfis)
        {
            pcpfs = default;
            pcpfis = default;
            if (!uiManager.Fields.TryGetValue(dwFieldID, out var field)) { return HResultValues.E_INVALIDARG; }
            pcpfs = field.State;
            pcpfis = field.InteractiveState;
            return HResultValues.S_OK;
        }

        public int GetStringValue(uint dwFieldID, out string ppsz)
        {
            ppsz = null;
            if (!uiManager.Fields.TryGetValue(dwFieldID, out var field)) { return HResultValues.E_INVALIDARG; }
            ppsz = field.Value;
            return HResultValues.S_OK;
        }

        /// <summary>No bitmap of its own: the logon UI shows its default tile image.</summary>
        public int GetBitmapValue(uint dwFieldID, out IntPtr phbmp)
        {
            phbmp = IntPtr.Zero;
            return HResultValues.E_NOTIMPL;
        }

        public int GetCheckboxValue(uint dwFieldID, out int pbChecked, out string ppszLabel)
        {
            pbChecked = 0;
            ppszLabel = null;
            return HResultValues.E_NOTIMPL;
        }

        public int GetSubmitButtonValue(uint dwFieldID, out uint pdwAdjacentTo)
        {
            return uiManager.SubmitButtonAdjacency.TryGetValue(dwFieldID, out pdwAdjacentTo) ? HResultValues.S_OK : HResultValues.E_INVALIDARG;
        }

        /// <summary>The account combo box holds this tile's one account.</summary>
        public int GetComboBoxValueCount(uint dwFieldID, out uint pcItems, out uint pdwSelectedItem)
        {
            pcItems = 0;
            pdwSelectedItem = 0;
            if (dwFieldID != (uint)FieldId.Username) { return HResultValues.E_INVALIDARG; }
            pcItems = 1;
            return HResultValues.S_OK;
        }

        public int GetComboBoxValueAt(uint dwFieldID, uint dwItem, out string ppszItem)
        {
            ppszItem = null;
            if (dwFieldID != (uint)FieldId.Username || dwItem != 0) { return HResultValues.E_INVALIDARG; }
            ppszItem = user.FullyQualifiedName;
            return HResultValues.S_OK;
        }

        public int SetStringValue(uint dwFieldID, string psz)
        {
            if (!uiManager.Fields.TryGetValue(dwFieldID, out var field)) { return HResultValues.E_INVALIDARG; }
            field.Value = psz ?? string.Empty;
            return HResultValues.S_OK;
        }

        public int SetCheckboxValue(uint dwFieldID, int bChecked)
        {
            return HResultValues.E_NOTIMPL;
        }

        public int SetComboBoxSelectedValue(uint dwFieldID, uint dwSelectedItem)
        {
            return dwFieldID == (uint)FieldId.Username && dwSelectedItem == 0 ? HResultValues.S_OK : HResultValues.E_INVALIDARG;
        }

        public int CommandLinkClicked(uint dwFieldID)
        {
            return HResultValues.E_NOTIMPL;
        }

        /// <summary>
        /// Packs a KERB_INTERACTIVE_UNLOCK_LOGON for the Negotiate package with this provider's
        /// CLSID. Without a password (no key in range and nothing typed) there is no credential.
        /// </summary>
        public int GetSerialization(out _CREDENTIAL_PROVIDER_GET_SERIALIZATION_RESPONSE pcpgsr, out _CREDENTIAL_PROVIDER_CREDENTIAL_SERIALIZATION pcpcs,
            out string ppszOptionalStatusText, out _CREDENTIAL_PROVIDER_STATUS_ICON pcpsiOptionalStatusIcon)
        {
            pcpcs = default;
            ppszOptionalStatusText = null;
            pcpsiOptionalStatusIcon = _CREDENTIAL_PROVIDER_STATUS_ICON.CPSI_NONE;

            var password = string.IsNullOrEmpty(user.Password) ? uiManager.Fields[FieldId.Password].Value : user.Password;
            if (string.IsNullOrEmpty(password))
            {
                pcpgsr = _CREDENTIAL_PROVIDER_GET_SERIALIZATION_RESPONSE.CPGSR_NO_CREDENTIAL_NOT_FINISHED;
                return HResultValues.S_OK;
            }

            pcpgsr = _CREDENTIAL_PROVIDER_GET_SERIALIZATION_RESPONSE.CPGSR_NO_CREDENTIAL_FINISHED;
            if (!Lsa.LookupAuthenticationPackage("Negotiate", out var package)) { return HResultValues.E_FAIL; }

            var packed = PackInteractiveUnlockLogon(
                UsageScenario == _CREDENTIAL_PROVIDER_USAGE_SCENARIO.CPUS_UNLOCK_WORKSTATION ? KerbWorkstationUnlockLogon : KerbInteractiveLogon,
                user.Domain, user.UserName, password);
            pcpcs.ulAuthenticationPackage = package;
            pcpcs.clsidCredentialProvider = new Guid(Definitions.CredentialProviderUID);
            pcpcs.cbSerialization = (uint)packed.Length;
            pcpcs.rgbSerialization = Marshal.AllocCoTaskMem(packed.Length);
            Marshal.Copy(packed, 0, pcpcs.rgbSerialization, packed.Length);
            pcpgsr = _CREDENTIAL_PROVIDER_GET_SERIALIZATION_RESPONSE.CPGSR_RETURN_CREDENTIAL_FINISHED;
            return HResultValues.S_OK;
        }

        /// <summary>
        /// On success raises OnLoggedIn and tells the service of the unlock (withPassword: the typed
        /// password was used rather than the key's).
        /// </summary>
        public int ReportResult(int ntsStatus, int ntsSubstatus, out string ppszOptionalStatusText, out _CREDENTIAL_PROVIDER_STATUS_ICON pcpsiOptionalStatusIcon)
        {
            ppszOptionalStatusText = null;
            pcpsiOptionalStatusIcon = _CREDENTIAL_PROVIDER_STATUS_ICON.CPSI_NONE;

            if (ntsStatus == HResultValues.S_OK)
            {
                OnLoggedIn?.Invoke(this, EventArgs.Empty);
                CredProvService?.NotifyOfUnlock(string.IsNullOrEmpty(user.Password));
            }
            else if (ntsStatus == HResultValues.E_STATUS_LOGON_FAILURE)
            {
                ppszOptionalStatusText = "The user name or password is incorrect.";
                pcpsiOptionalStatusIcon = _CREDENTIAL_PROVIDER_STATUS_ICON.CPSI_ERROR;
            }

            uiManager.Fields[FieldId.Password].Value = string.Empty;
            return HResultValues.S_OK;
        }

        /// <summary>
        /// KERB_INTERACTIVE_UNLOCK_LOGON (ntsecapi.h) in its packed form: the structure, then the
        /// domain, user name and password as UTF-16 without terminators, each UNICODE_STRING's Buffer
        /// holding its string's offset from the start. The LogonId stays zero.
        /// </summary>
        internal static byte[] PackInteractiveUnlockLogon(int messageType, string domain, string userName, string password)
        {
            var pointer = IntPtr.Size;
            var unicodeStringSize = 2 * sizeof(ushort) + (pointer == 8 ? 4 : 0) + pointer;
            var firstString = pointer; // MessageType, padded to the pointer alignment
            var structSize = firstString + 3 * unicodeStringSize + 8; // + LUID LogonId

            var strings = new[] { domain, userName, password }.Select(Encoding.Unicode.GetBytes).ToArray();
            var packed = new byte[structSize + strings.Sum(s => s.Length)];
            BitConverter.TryWriteBytes(packed.AsSpan(0), messageType);

            var offset = structSize;
            for (var i = 0; i < strings.Length; i++)
            {
                var at = firstString + i * unicodeStringSize;
                BitConverter.TryWriteBytes(packed.AsSpan(at), (ushort)strings[i].Length);      // Length
                BitConverter.TryWriteBytes(packed.AsSpan(at + 2), (ushort)strings[i].Length);  // MaximumLength
                var buffer = packed.AsSpan(at + unicodeStringSize - pointer);
                if (pointer == 8) { BitConverter.TryWriteBytes(buffer, (long)offset); } else { BitConverter.TryWriteBytes(buffer, offset); }
                strings[i].CopyTo(packed, offset);
                offset += strings[i].Length;
            }
            return packed;
        }
    }
}
