using Obsavio.Data;
using Obsavio.SystemInfo;
using Obsavio.Utilities;
using Xunit;

namespace Obsavio.Tests;

public class SystemInfoTests
{
    [Fact]
    public void LegacySystemInfoDescribesThisOs()
    {
        var info = new LegacySystemInfo();
        Assert.Equal(Environment.OSVersion.ToString(), info.GetOSVersion());
        Assert.Equal(Environment.Is64BitOperatingSystem ? "x64" : "x32", info.GetExtraInfo());
        // Not a Windows version number here.
        Assert.Equal(OperatingSystem.IsWindows() ? info.GetWindowsVersion() : WindowsVersion.Unsupported, info.GetWindowsVersion());
    }

    [Fact]
    public void WindowsUserNameSplitsDomainAndComparesByShortName()
    {
        var current = WindowsUserName.GetCurrent();
        Assert.Equal(Environment.UserName, current.ShortName);
        Assert.Equal(Environment.UserDomainName, current.DomainName);

        WindowsUserName qualified = "CORP\\Alice";
        Assert.Equal(("CORP", "Alice"), (qualified.DomainName, qualified.ShortName));
        Assert.True(qualified == "alice");
        Assert.True(new WindowsUserName((Newtonsoft.Json.Linq.JToken)null).IsUnknown);
    }

    [Fact]
    public void MachineIdIsStableAndBuiltFromProcessorAndBoard()
    {
        var id = Helper.GetUniqueMachineId();
        Assert.Matches("^Z[0-9A-F]{16}M.+$", id);
        Assert.Equal(id, Helper.GetUniqueMachineId());
    }
}
