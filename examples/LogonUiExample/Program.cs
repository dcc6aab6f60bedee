// Plays LogonUI for the credential provider: creates it, drives it and its first tile in LogonUI's
// order, prints what the provider tells LogonUI through the events sinks, the tile once the
// service's in-range push has arrived, and the packed logon credentials.
// Needs usernames.list where the provider reads it and the WCF host stand-in running (README).
using System.Runtime.InteropServices;
using CredentialProvider.Interop;
using Obsavio.CredentialProvider;

var provider = new Obsavio.CredentialProvider.CredentialProvider();
var logonUi = new LogonUi();

// The HRESULT is printed in hex; the second argument passes no flags.
Console.WriteLine($"SetUsageScenario(CPUS_LOGON) = 0x{provider.SetUsageScenario(_CREDENTIAL_PROVIDER_USAGE_SCENARIO.CPUS_LOGON, 0):x}");
try
{
    // logonUi is the events sink, and 42 is the advise context that CredentialsChanged would print
    // back.
    provider.Advise(logonUi, 42);
}
catch (PlatformNotSupportedException e)
{
    // COM reference counting of the sink is Windows-only; the sink is already stored.
    Console.WriteLine($"Advise: {e.Message} (the events sink is kept)");
}

provider.GetFieldDescriptorCount(out var fieldCount);
// One pointer-sized slot, reused for each field, receives the address of that field's descriptor.
var slot = Marshal.AllocCoTaskMem(IntPtr.Size);
for (uint i = 0; i < fieldCount; i++)
{
    provider.GetFieldDescriptorAt(i, slot);
    var descriptorPtr = Marshal.ReadIntPtr(slot);
    var descriptor = Marshal.PtrToStructure<_CREDENTIAL_PROVIDER_FIELD_DESCRIPTOR>(descriptorPtr);
    // The printed label is the managed copy that PtrToStructure made, so the native string can be
    // freed here and the block just after.
    Marshal.DestroyStructure<_CREDENTIAL_PROVIDER_FIELD_DESCRIPTOR>(descriptorPtr);
    Marshal.FreeCoTaskMem(descriptorPtr);
    Console.WriteLine($"field {descriptor.dwFieldID}: {descriptor.cpft} \"{descriptor.pszLabel}\"");
}
Marshal.FreeCoTaskMem(slot);

// Only the count is used; with no accounts from usernames.list there is no tile to drive, so the
// example ends.
provider.GetCredentialCount(out var count, out var defaultTile, out var autoLogon);
Console.WriteLine($"{count} account(s) from usernames.list");
if (count == 0) { return; }

provider.GetCredentialAt(0, out var tile);
// The tile's sink is set before it is selected, so the field changes that selection causes reach
// LogonUi and are printed.
tile.Advise(logonUi);
tile.SetSelected(out _);
// Item 0 of the Username combo box is the account this tile shows.
tile.GetComboBoxValueAt((uint)FieldId.Username, 0, out var account);
Console.WriteLine($"Tile for {account}; waiting for the service's in-range push...");
// OneClick is set by SetFieldString once the Message field contains "Login with Obsavio"; after 30
// seconds without that, the example gives up.
if (!logonUi.OneClick.Wait(TimeSpan.FromSeconds(30)))
{
    Console.WriteLine("No in-range push: is the WCF host stand-in running with this user in range?");
    return;
}

PrintTile(tile);
tile.GetSerialization(out var response, out var serialization, out _, out _);
Console.WriteLine($"GetSerialization: {response}, package {serialization.ulAuthenticationPackage}, provider {serialization.clsidCredentialProvider}, {serialization.cbSerialization} bytes");
// The serialization buffer is CoTaskMem that the caller owns: it is copied out, then freed.
if (serialization.rgbSerialization != IntPtr.Zero)
{
    var packed = new byte[serialization.cbSerialization];
    Marshal.Copy(serialization.rgbSerialization, packed, 0, packed.Length);
    Marshal.FreeCoTaskMem(serialization.rgbSerialization);
    Console.WriteLine(Convert.ToHexString(packed));
}
// Status and substatus 0 report a successful logon.
tile.ReportResult(0, 0, out _, out _);
Console.WriteLine("ReportResult(success) told the service of the unlock.");

// For every FieldId, prints its state, interactive state and string; the password is shown as one
// asterisk per character, and a null value as an empty string.
static void PrintTile(ICredentialProviderCredential tile)
{
    foreach (FieldId id in Enum.GetValues(typeof(FieldId)))
    {
        tile.GetFieldState((uint)id, out var state, out var interactive);
        tile.GetStringValue((uint)id, out var value);
        Console.WriteLine($"  {id}: {state}, {interactive}, \"{(id == FieldId.Password ? new string('*', value?.Length ?? 0) : value)}\"");
    }
    tile.GetSubmitButtonValue((uint)FieldId.SubmitButton, out var adjacent);
    // The field the submit button sits beside, printed by its FieldId name.
    Console.WriteLine($"  submit button beside {(FieldId)adjacent}");
}

/// <summary>LogonUI's side of the events: prints what the provider and its tile report.</summary>
class LogonUi : ICredentialProviderEvents, ICredentialProviderCredentialEvents
{
    /// <summary>
    /// Once set it stays set, so a push that arrives before the wait begins is not missed.
    /// </summary>
    public readonly ManualResetEventSlim OneClick = new();

    public int CredentialsChanged(uint upAdviseContext) => Print($"CredentialsChanged(context {upAdviseContext})");

    public int SetFieldState(ICredentialProviderCredential pcpc, uint dwFieldID, _CREDENTIAL_PROVIDER_FIELD_STATE cpfs) => Print($"SetFieldState({(FieldId)dwFieldID}, {cpfs})");

    public int SetFieldInteractiveState(ICredentialProviderCredential pcpc, uint dwFieldID, _CREDENTIAL_PROVIDER_FIELD_INTERACTIVE_STATE cpfis) => Print($"SetFieldInteractiveState({(FieldId)dwFieldID}, {cpfis})");

    public int SetFieldString(ICredentialProviderCredential pcpc, uint dwFieldID, string psz)
    {
        Print($"SetFieldString({(FieldId)dwFieldID}, \"{psz}\")");
        if (dwFieldID == (uint)FieldId.Message && psz.Contains("Login with Obsavio")) { OneClick.Set(); }
        return 0;
    }

    public int SetFieldCheckbox(ICredentialProviderCredential pcpc, uint dwFieldID, int bChecked, string pszLabel) => Print($"SetFieldCheckbox({dwFieldID})");

    public int SetFieldBitmap(ICredentialProviderCredential pcpc, uint dwFieldID, IntPtr hbmp) => Print($"SetFieldBitmap({dwFieldID})");

    public int SetFieldComboBoxSelectedItem(ICredentialProviderCredential pcpc, uint dwFieldID, uint dwSelectedItem) => Print($"SetFieldComboBoxSelectedItem({dwFieldID}, {dwSelectedItem})");

    public int DeleteFieldComboBoxItem(ICredentialProviderCredential pcpc, uint dwFieldID, uint dwItem) => Print($"DeleteFieldComboBoxItem({dwFieldID}, {dwItem})");

    public int AppendFieldComboBoxItem(ICredentialProviderCredential pcpc, uint dwFieldID, string pszItem) => Print($"AppendFieldComboBoxItem({dwFieldID}, \"{pszItem}\")");

    public int SetFieldSubmitButton(ICredentialProviderCredential pcpc, uint dwFieldID, uint dwAdjacentTo) => Print($"SetFieldSubmitButton({(FieldId)dwFieldID}, beside {(FieldId)dwAdjacentTo})");

    /// <summary>
    /// No owner window is given for any UI the provider may show.
    /// </summary>
    public int OnCreatingWindow(out IntPtr phwndOwner)
    {
        phwndOwner = IntPtr.Zero;
        return Print("OnCreatingWindow");
    }

    /// <summary>
    /// Returns 0 (S_OK), so every sink method built on it reports success to the provider.
    /// </summary>
    private static int Print(string call)
    {
        Console.WriteLine($"  LogonUI <- {call}");
        return 0;
    }
}
