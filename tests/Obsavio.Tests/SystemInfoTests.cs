/*
 * Tests the Windows user name type, the machine id and a set of byte, Guid, version and text
 * helpers. The tests pin each helper's output for small inputs.
 */
using Obsavio.Data;
using Obsavio.SystemInfo;
using Obsavio.Utilities;
using Xunit;

namespace Obsavio.Tests;

public class SystemInfoTests
{
    [Fact]
    public void WindowsUserNameSplitsDomainAndComparesByShortName()
    {
        var current = WindowsUserName.GetCurrent();
        Assert.Equal(Environment.UserName, current.ShortName);
        Assert.Equal(Environment.UserDomainName, current.DomainName);

        // Conversion from a string splits at the backslash into domain and short name. Comparing
        // with a bare string matches the short name even when the case differs.
        WindowsUserName qualified = "CORP\\Alice";
        Assert.Equal(("CORP", "Alice"), (qualified.DomainName, qualified.ShortName));
        Assert.True(qualified == "alice");
        // A null JSON token gives an unknown user name.
        Assert.True(new WindowsUserName((Newtonsoft.Json.Linq.JToken)null).IsUnknown);
    }

    [Fact]
    public void MachineIdIsStableAndBuiltFromProcessorAndBoard()
    {
        var id = Helper.GetUniqueMachineId();
        // Expected shape: Z, sixteen uppercase hex digits, M, then at least one more character. A
        // second call must return the same id.
        Assert.Matches("^Z[0-9A-F]{16}M.+$", id);
        Assert.Equal(id, Helper.GetUniqueMachineId());
    }
}

public class HelperTests
{
    [Fact]
    public void HexGuidVersionAndSequenceHelpers()
    {
        Assert.Equal("0a:ff", new byte[] { 0x0a, 0xff }.ByteArrayToHexString(":"));
        Assert.Equal(new byte[] { 0x0a, 0xff }, Helper.StringToByteArray("0aff"));
        Assert.Equal(new byte[] { 0x0a, 0xff }, Helper.StringToByteArray("0a:ff", ":"));
        // Reversing the bytes of 0x1234 gives 0x3412.
        Assert.Equal(0x3412, Helper.UShortReverseBytes(0x1234));

        var guid = Guid.NewGuid();
        Assert.Equal(guid, Helper.ReverseOrderGuid(Helper.ReverseOrderGuid(guid)));
        // Guid's byte constructor reads the first three groups little-endian, so these bytes make
        // 01020304-0506-0708-090a-0b0c0d0e0f10. Reversing those three groups gives
        // 04030201-0605-0807, and the last eight bytes stay in place.
        Assert.Equal(new Guid("04030201-0605-0807-090a-0b0c0d0e0f10"),
            Helper.ReverseOrderGuid(new Guid(new byte[] { 4, 3, 2, 1, 6, 5, 8, 7, 9, 10, 11, 12, 13, 14, 15, 16 })));

        // Here 1_002_003_004 splits into 1, 002, 003 and 004, which gives 1.2.3.4.
        Assert.Equal("1.2.3.4", Helper.MakePrettyVersionName(1_002_003_004L));
        Assert.Equal(Helper.GetVersion().ToString(), Helper.MakePrettyVersionName(Helper.GetVersionNumber()));
        Assert.Equal(("", "a and b", "a, b, and c"), (Helper.Commaize(new string[0]), Helper.Commaize(new[] { "a", "b" }), Helper.Commaize(new[] { "a", "b", "c" })));
        // Finding 3,4 in 1,2,3,4 gives 2. A missing pattern gives -1, and so does an empty
        // pattern.
        Assert.Equal((2, -1, -1), (Helper.IndexOfSubSequence(new byte[] { 1, 2, 3, 4 }, new byte[] { 3, 4 }),
            Helper.IndexOfSubSequence(new byte[] { 1, 2, 3 }, new byte[] { 3, 4 }), Helper.IndexOfSubSequence(new byte[] { 1 }, new byte[0])));
    }
}
