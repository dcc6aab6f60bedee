/*
 * Drives the credential provider through its COM interface methods the way LogonUI does. A
 * WcfHostStub named CredProvHost plays the service side, and LogonUi records every callback as a
 * short string that the tests poll for. The constructor writes four lines to the usernames list,
 * and only two of them are valid accounts. Start sets the scenario, advises, counts the tiles and
 * adds them to tilesStarted, so that Dispose can wait for each tile's OpenServiceCallbacks.
 * Serialize and Unpack read a tile's logon buffer back and check its byte layout.
 */
using System.Runtime.InteropServices;
using System.Text;
using CredentialProvider.Interop;
using Obsavio.CredentialProvider;
using Obsavio.Stubs;
using Obsavio.SystemInfo;
using Xunit;
using Provider = Obsavio.CredentialProvider.CredentialProvider;

namespace Obsavio.Tests;

/// <summary>
/// The credential provider driven as LogonUI drives it, with accounts from usernames.list (a file
/// of that literal name in the working directory off Windows) and the CredProvHost stand-in.
/// </summary>
[Collection("WCF hosts")]
public class CredentialProviderTests : IDisposable
{
    private const string UsernamesList = @"C:\Windows\ServiceProfiles\LocalService\AppData\Roaming\Obsavio\usernames.list";
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(20);
    /// <summary>
    /// A new host per test instance. The collection attribute on the class keeps these tests from
    /// running in parallel with other tests that start WCF hosts.
    /// </summary>
    private readonly WcfHostStub host = WcfHostStub.Start("CredProvHost");
    private readonly LogonUi logonUi = new();
    /// <summary>
    /// The tiles from every Start call in a test are summed here, because Dispose waits for one
    /// OpenServiceCallbacks for each of them.
    /// </summary>
    private uint tilesStarted;

    public CredentialProviderTests()
    {
        File.WriteAllLines(UsernamesList, new[] { "CORP\\alice", "no backslash here", "CORP\\bob", "" });
    }

    public void Dispose()
    {
        // Each tile opens its service connection in the background; let that finish before the host goes.
        Until(() => host.Operations.Count(op => op == "OpenServiceCallbacks") >= tilesStarted).GetAwaiter().GetResult();
        host.Dispose();
        File.Delete(UsernamesList);
    }

    /// <summary>LogonUI's events sinks, recording every call.</summary>
    private sealed class LogonUi : ICredentialProviderEvents, ICredentialProviderCredentialEvents
    {
        /// <summary>
        /// Tiles call these sinks from their background work while the test is polling, so the
        /// record is a concurrent queue.
        /// </summary>
        public readonly System.Collections.Concurrent.ConcurrentQueue<string> Calls = new();
        /// <summary>
        /// Every sink returns 0, which is S_OK.
        /// </summary>
        private int Record(string call) { Calls.Enqueue(call); return 0; }
        public int CredentialsChanged(uint upAdviseContext) => Record($"CredentialsChanged {upAdviseContext}");
        /// <summary>
        /// The field id is cast to FieldId, so a recorded entry reads like "State Password
        /// CPFS_HIDDEN". The tests match these strings exactly.
        /// </summary>
        public int SetFieldState(ICredentialProviderCredential pcpc, uint dwFieldID, _CREDENTIAL_PROVIDER_FIELD_STATE cpfs) => Record($"State {(FieldId)dwFieldID} {cpfs}");
        public int SetFieldInteractiveState(ICredentialProviderCredential pcpc, uint dwFieldID, _CREDENTIAL_PROVIDER_FIELD_INTERACTIVE_STATE cpfis) => Record($"Interactive {(FieldId)dwFieldID} {cpfis}");
        /// <summary>
        /// The text is trimmed, so matches such as "String Message Login with Obsavio" do not
        /// depend on surrounding whitespace.
        /// </summary>
        public int SetFieldString(ICredentialProviderCredential pcpc, uint dwFieldID, string psz) => Record($"String {(FieldId)dwFieldID} {psz.Trim()}");
        public int SetFieldCheckbox(ICredentialProviderCredential pcpc, uint dwFieldID, int bChecked, string pszLabel) => Record("Checkbox");
        public int SetFieldBitmap(ICredentialProviderCredential pcpc, uint dwFieldID, IntPtr hbmp) => Record("Bitmap");
        public int SetFieldComboBoxSelectedItem(ICredentialProviderCredential pcpc, uint dwFieldID, uint dwSelectedItem) => Record("ComboSelected");
        public int DeleteFieldComboBoxItem(ICredentialProviderCredential pcpc, uint dwFieldID, uint dwItem) => Record("ComboDelete");
        public int AppendFieldComboBoxItem(ICredentialProviderCredential pcpc, uint dwFieldID, string pszItem) => Record("ComboAppend");
        public int SetFieldSubmitButton(ICredentialProviderCredential pcpc, uint dwFieldID, uint dwAdjacentTo) => Record($"Submit beside {(FieldId)dwAdjacentTo}");
        public int OnCreatingWindow(out IntPtr phwndOwner) { phwndOwner = IntPtr.Zero; return 0; }
    }

    /// <summary>SetUsageScenario, Advise (whose COM reference counting is Windows-only), then the tiles.</summary>
    private Provider Start(_CREDENTIAL_PROVIDER_USAGE_SCENARIO scenario, out uint tiles)
    {
        var provider = new Provider();
        provider.SetUsageScenario(scenario, 0);
        // The advise context 7 is echoed in CredentialsChanged calls, which is why one test waits
        // for "CredentialsChanged 7". Advise is allowed to throw only off Windows.
        try { provider.Advise(logonUi, 7); }
        catch (PlatformNotSupportedException) when (!OperatingSystem.IsWindows()) { }
        provider.GetCredentialCount(out tiles, out _, out _);
        tilesStarted += tiles;
        return provider;
    }

    private static async Task Until(Func<bool> condition) => await WcfClientTests.Until(condition);

    [Fact]
    public void FieldDescriptorsAreHandedOutByIndex()
    {
        var provider = new Provider();
        // The field descriptors are fetched by index. Each index must return a descriptor whose
        // dwFieldID equals that index.
        provider.GetFieldDescriptorCount(out var count);
        Assert.Equal(6u, count);

        // One pointer-sized slot that receives a pointer to each descriptor in turn. The test owns
        // both the slot and each descriptor, and it frees them with FreeCoTaskMem.
        var slot = Marshal.AllocCoTaskMem(IntPtr.Size);
        var types = new List<_CREDENTIAL_PROVIDER_FIELD_TYPE>();
        for (uint i = 0; i < count; i++)
        {
            Assert.Equal(HResultValues.S_OK, provider.GetFieldDescriptorAt(i, slot));
            var descriptor = Marshal.PtrToStructure<_CREDENTIAL_PROVIDER_FIELD_DESCRIPTOR>(Marshal.ReadIntPtr(slot));
            Assert.Equal(i, descriptor.dwFieldID);
            types.Add(descriptor.cpft);
            Marshal.FreeCoTaskMem(Marshal.ReadIntPtr(slot));
        }
        // An index equal to the count is one past the last field, so the call is rejected with
        // E_INVALIDARG.
        Assert.Equal(HResultValues.E_INVALIDARG, provider.GetFieldDescriptorAt(count, slot));
        Marshal.FreeCoTaskMem(slot);
        Assert.Equal(new[] { _CREDENTIAL_PROVIDER_FIELD_TYPE.CPFT_TILE_IMAGE, _CREDENTIAL_PROVIDER_FIELD_TYPE.CPFT_LARGE_TEXT, _CREDENTIAL_PROVIDER_FIELD_TYPE.CPFT_COMBOBOX,
            _CREDENTIAL_PROVIDER_FIELD_TYPE.CPFT_PASSWORD_TEXT, _CREDENTIAL_PROVIDER_FIELD_TYPE.CPFT_SUBMIT_BUTTON, _CREDENTIAL_PROVIDER_FIELD_TYPE.CPFT_SMALL_TEXT }, types);
    }

    [Fact]
    public void OnlyLogonAndUnlockAreSupportedAndOnlyTheyListAccounts()
    {
        var provider = new Provider();
        // The credential UI and change-password scenarios give E_NOTIMPL, and an unknown scenario
        // value gives E_INVALIDARG. After these rejected calls the provider lists no tiles at all.
        Assert.Equal(HResultValues.E_NOTIMPL, provider.SetUsageScenario(_CREDENTIAL_PROVIDER_USAGE_SCENARIO.CPUS_CREDUI, 0));
        Assert.Equal(HResultValues.E_NOTIMPL, provider.SetUsageScenario(_CREDENTIAL_PROVIDER_USAGE_SCENARIO.CPUS_CHANGE_PASSWORD, 0));
        Assert.Equal(HResultValues.E_INVALIDARG, provider.SetUsageScenario((_CREDENTIAL_PROVIDER_USAGE_SCENARIO)42, 0));
        provider.GetCredentialCount(out var none, out _, out _);
        Assert.Equal(0u, none);

        Start(_CREDENTIAL_PROVIDER_USAGE_SCENARIO.CPUS_UNLOCK_WORKSTATION, out var tiles);
        Assert.Equal(2u, tiles); // the line without a backslash and the empty one are skipped
    }

    [Fact]
    public void EachAccountGetsItsOwnTile()
    {
        var provider = Start(_CREDENTIAL_PROVIDER_USAGE_SCENARIO.CPUS_LOGON, out _);
        // Tiles follow the order of the valid lines in the file, so index 0 is the first account
        // and index 1 the second.
        provider.GetCredentialAt(0, out var first);
        provider.GetCredentialAt(1, out var second);
        Assert.NotSame(first, second);
        // Item 0 of a tile's username combo box holds the account that this tile belongs to.
        first.GetComboBoxValueAt((uint)FieldId.Username, 0, out var firstAccount);
        second.GetComboBoxValueAt((uint)FieldId.Username, 0, out var secondAccount);
        Assert.Equal(("CORP\\alice", "CORP\\bob"), (firstAccount, secondAccount));
    }

    [Fact]
    public async Task TileSwitchesToOneClickLoginWhileTheKeyIsInRange()
    {
        // The last argument of SetUser is whether the key is in range. The user starts out of
        // range, so the tile begins with the typed-password layout.
        host.SetUser("CORP\\alice", "from-service", false);
        Start(_CREDENTIAL_PROVIDER_USAGE_SCENARIO.CPUS_LOGON, out _).GetCredentialAt(0, out var tile);
        tile.Advise(logonUi);
        tile.GetComboBoxValueAt((uint)FieldId.Username, 0, out var account);
        Assert.Equal("CORP\\alice", account);
        // The in-range change is made only after the host counts two callback sessions.
        await Until(() => host.CallbackSessions == 2);

        host.SetUser("CORP\\alice", "from-service", true);
        // Once the key is in range, the password field is hidden, the message field shows in the
        // selected tile, and the submit button moves beside the message.
        await Until(() => logonUi.Calls.Contains("String Message Login with Obsavio"));
        tile.GetFieldState((uint)FieldId.Password, out var password, out _);
        tile.GetFieldState((uint)FieldId.Message, out var message, out _);
        tile.GetSubmitButtonValue((uint)FieldId.SubmitButton, out var beside);
        Assert.Equal((_CREDENTIAL_PROVIDER_FIELD_STATE.CPFS_HIDDEN, _CREDENTIAL_PROVIDER_FIELD_STATE.CPFS_DISPLAY_IN_SELECTED_TILE, FieldId.Message),
            (password, message, (FieldId)beside));
        if ((int)new LegacySystemInfo().GetWindowsVersion() < 80) // the provider's own condition
            await Until(() => logonUi.Calls.Contains("CredentialsChanged 7"));

        // A "Submit beside Password" entry may already have been recorded during setup, so the
        // test waits for the count to rise rather than for the entry to be present. That rise
        // proves the switch back to the typed-password layout.
        var backBefore = logonUi.Calls.Count(c => c == "Submit beside Password");
        host.SetUser("CORP\\alice", "from-service", false);
        await Until(() => logonUi.Calls.Count(c => c == "Submit beside Password") > backBefore);
        tile.GetFieldState((uint)FieldId.Password, out password, out var focus);
        // Out of range again, the password field is shown and takes the focus.
        Assert.Equal((_CREDENTIAL_PROVIDER_FIELD_STATE.CPFS_DISPLAY_IN_SELECTED_TILE, _CREDENTIAL_PROVIDER_FIELD_INTERACTIVE_STATE.CPFIS_FOCUSED), (password, focus));
    }

    [Fact]
    public async Task SerializationPacksTheInRangePasswordElseTheTypedOne()
    {
        host.SetUser("CORP\\alice", "from-service", true);
        Start(_CREDENTIAL_PROVIDER_USAGE_SCENARIO.CPUS_UNLOCK_WORKSTATION, out _).GetCredentialAt(0, out var tile);
        tile.Advise(logonUi);
        await Until(() => logonUi.Calls.Contains("String Message Login with Obsavio"));

        // Package 0 and the provider's class id come back alongside the packed logon. The logon
        // carries the password sent by the service, because the key is in range.
        var (package, provider, logon) = Serialize(tile);
        Assert.Equal((0u, new Guid("6ABA4AFD-A265-44D1-968A-BBC3CB2F27B9")), (package, provider));
        Assert.Equal((7, "CORP", "alice", "from-service"), Unpack(logon));

        var backBefore = logonUi.Calls.Count(c => c == "Submit beside Password");
        // Out of range with an empty password, there is nothing to submit. The response is
        // CPGSR_NO_CREDENTIAL_NOT_FINISHED with a zero-byte buffer.
        host.SetUser("CORP\\alice", "", false);
        await Until(() => logonUi.Calls.Count(c => c == "Submit beside Password") > backBefore);
        tile.GetSerialization(out var none, out var empty, out _, out _);
        Assert.Equal((_CREDENTIAL_PROVIDER_GET_SERIALIZATION_RESPONSE.CPGSR_NO_CREDENTIAL_NOT_FINISHED, 0u), (none, empty.cbSerialization));

        // A typed password replaces the service's password in the serialised logon.
        tile.SetStringValue((uint)FieldId.Password, "typed");
        Assert.Equal((7, "CORP", "alice", "typed"), Unpack(Serialize(tile).Logon));
    }

    [Fact]
    public async Task SuccessfulLogonRaisesOnLoggedInAndTellsTheService()
    {
        host.SetUser("CORP\\bob", "pw", true);
        var provider = Start(_CREDENTIAL_PROVIDER_USAGE_SCENARIO.CPUS_LOGON, out _);
        // The second account's tile is cast to the concrete class to reach OnLoggedIn and
        // CredProvService, which are not part of the COM interface.
        provider.GetCredentialAt(1, out var tile);
        var credential = (CredentialProviderTile)tile;
        var loggedIn = false;
        credential.OnLoggedIn += (_, _) => loggedIn = true;

        // A logon failure gives the error icon and does not raise OnLoggedIn.
        tile.ReportResult(HResultValues.E_STATUS_LOGON_FAILURE, 0, out var text, out var icon);
        Assert.Equal(_CREDENTIAL_PROVIDER_STATUS_ICON.CPSI_ERROR, icon);
        Assert.False(loggedIn);

        // Success is reported only once the tile holds its service connection, so the unlock
        // notification can reach the host.
        await Until(() => credential.CredProvService != null);
        tile.ReportResult(0, 0, out text, out icon);
        Assert.True(loggedIn);
        Assert.Equal(new[] { false }, host.Unlocks); // the key's password, not a typed one
        // After a successful logon, the tile shuts down its service callbacks.
        await Until(() => host.Operations.Contains("ShutdownServiceCallbacks"));
    }

    private static (uint Package, Guid Provider, byte[] Logon) Serialize(ICredentialProviderCredential tile)
    {
        // A complete serialisation must return S_OK together with
        // CPGSR_RETURN_CREDENTIAL_FINISHED. Any other pair fails here.
        Assert.Equal(HResultValues.S_OK, tile.GetSerialization(out var response, out var serialization, out _, out _));
        Assert.Equal(_CREDENTIAL_PROVIDER_GET_SERIALIZATION_RESPONSE.CPGSR_RETURN_CREDENTIAL_FINISHED, response);
        var logon = new byte[serialization.cbSerialization];
        Marshal.Copy(serialization.rgbSerialization, logon, 0, logon.Length);
        // The buffer belongs to the caller, so it is freed once it has been copied.
        Marshal.FreeCoTaskMem(serialization.rgbSerialization);
        return (serialization.ulAuthenticationPackage, serialization.clsidCredentialProvider, logon);
    }

    /// <summary>Reads a packed KERB_INTERACTIVE_UNLOCK_LOGON (64-bit layout) back, checking lengths and offsets.</summary>
    private static (int MessageType, string Domain, string User, string Password) Unpack(byte[] packed)
    {
        Assert.Equal(8, IntPtr.Size);
        var strings = new string[3];
        var expectedOffset = 64L;
        for (var i = 0; i < 3; i++)
        {
            var at = 8 + i * 16;
            var length = BitConverter.ToUInt16(packed, at);
            // MaximumLength must equal Length, so no room is reserved for a terminator.
            Assert.Equal(length, BitConverter.ToUInt16(packed, at + 2));
            var offset = BitConverter.ToInt64(packed, at + 8);
            Assert.Equal(expectedOffset, offset);
            strings[i] = Encoding.Unicode.GetString(packed, (int)offset, length);
            expectedOffset += length;
        }
        // The buffer must end exactly where the password ends, with no trailing bytes.
        Assert.Equal(expectedOffset, packed.Length);
        return (BitConverter.ToInt32(packed, 0), strings[0], strings[1], strings[2]);
    }
}
