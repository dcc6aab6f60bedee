/*
 * Checks the Bluetooth value types and their conversions: the byte and text forms of hardware
 * addresses and key ids, ScannedDevice equality and its derived TxPower, round trips through JSON
 * and through the gRPC wire types, RSSI smoothing, and the choice of pairing manager. Device
 * builds one scanned device with fixed fields so that round-trip results can be compared field by
 * field.
 */
using Newtonsoft.Json;
using Obsavio.Bluetooth;
using Obsavio.Bluetooth.Native;
using Obsavio.Data;
using Obsavio.Grpc;
using Obsavio.Security.CryptoProviders;
using Obsavio.SystemInfo;
using Obsavio.WCF.IPC;
using Windows.Devices.Enumeration;
using Xunit;

namespace Obsavio.Tests;

public class BluetoothTests
{
    /// <summary>
    /// Only RSSI can vary. The 42 is FirmwareVersion and the -10 is RawTxPower, the value that
    /// TxPower is derived from.
    /// </summary>
    private static ScannedDevice Device(int rssi = -60) =>
        new(rssi, new BluetoothHardwareAddress(0xAABBCCDDEEFF), new KeyUID(0x1234), 3, new DateTime(2024, 1, 2, 3, 4, 5),
            (ObsavioPacketMode)1, (BluetoothPacketMode)2, 42, -10);

    [Fact]
    public void HardwareAddressConvertsBetweenNumberBytesAndText()
    {
        var address = new BluetoothHardwareAddress(0x112233445566);
        // ByteAddress holds the least significant byte first, so 0x112233445566 becomes 66 55 44
        // 33 22 11. ToString prints the most significant byte first, with the bytes separated by
        // colons.
        Assert.Equal(new byte[] { 0x66, 0x55, 0x44, 0x33, 0x22, 0x11 }, address.ByteAddress);
        Assert.Equal("11:22:33:44:55:66", address.ToString());
        Assert.Equal(0x112233445566UL, new BluetoothHardwareAddress(address.ByteAddress).LongAddress);
        // The == operator compares by value, since the two sides are separate instances.
        Assert.True(address == new BluetoothHardwareAddress(0x112233445566));
    }

    [Fact]
    public void ScannedDeviceKeepsItsFieldsAndDerivesTxPower()
    {
        var device = Device();
        // TxPower is derived from RawTxPower. With -10: 0.5094 × -10 + 13.02 = 7.926, which rounds
        // to 8.
        Assert.Equal((sbyte)Math.Round(0.5094 * -10 + 13.02), device.TxPower);
        Assert.Equal(new KeyUID(0x1234), device.UID);
        // A device that differs only in RSSI is still equal, so equality ignores signal strength.
        // The next device differs in address, time and modes, and it is not equal.
        Assert.Equal(device, Device(-90));
        Assert.NotEqual(device, new ScannedDevice(-60, new BluetoothHardwareAddress(1), new KeyUID(0x1234), 3, DateTime.Now, default, default, 42, -10));
    }

    [Fact]
    public void KeyIdsConvertAndRoundTripThroughJson()
    {
        // ToString gives lowercase hex bytes separated by colons. ToUID takes the last two bytes,
        // 0x12 and 0x34, and gives 0x1234. A KeyUID built from bytes also reads them high byte
        // first.
        var serial = new KeySerialNumber(new byte[] { 0x0a, 0x1b, 0x2c, 0x3d, 0x12, 0x34 });
        Assert.Equal("0a:1b:2c:3d:12:34", serial.ToString());
        Assert.Equal(new KeyUID(0x1234), serial.ToUID());
        Assert.Equal(0x1234, new KeyUID(new byte[] { 0x12, 0x34 }).ToUShort());

        // A KeyUID serialises to JSON as a quoted string of four hex digits, and it parses back
        // from the same string.
        Assert.Equal("\"1234\"", JsonConvert.SerializeObject(new KeyUID(0x1234)));
        Assert.Equal(new KeyUID(0x1234), JsonConvert.DeserializeObject<KeyUID>("\"1234\""));
        Assert.True(serial == JsonConvert.DeserializeObject<KeySerialNumber>(JsonConvert.SerializeObject(serial)));
    }

    [Fact]
    public void IdsEqualThemselvesAndHashAsTheyCompare()
    {
        ScannedDevice noDevice = null;
        KeySerialNumber noSerial = null;
        KeyUID noUid = null;
        // These == comparisons against null must not throw, even though the types overload the
        // operator.
        Assert.True(noDevice == null && noSerial == null && noUid == null);
        // The set keeps one entry, so parsing, equality and hashing of a serial number all ignore
        // the case of the hex digits.
        Assert.Single(new HashSet<KeySerialNumber> { new("aa:bb:cc:dd:01:02"), new("AA:BB:CC:DD:01:02") });

        // An owner whose id is still being fetched is equal to itself only.
        var pending = new KeyOwner((VaultEmail)"bob@example.com");
        Assert.Contains(pending, new HashSet<KeyOwner> { pending });
        Assert.NotEqual(pending, new KeyOwner((VaultEmail)"bob@example.com"));
    }

    [Fact]
    public void GrpcConversionsKeepEveryField()
    {
        // Every field is set, including Frozen through the initializer, so a field that is dropped
        // during conversion shows up as a mismatch below.
        var key = new ObsavioInfo(new KeyUID(0x0102), new KeySerialNumber("aa:bb:cc:dd:01:02"), "Key", 80, 7,
            new AesKeyContainer(new byte[32], true), new KeyOwner("u-1", "alice@example.com", "Alice"),
            new Dictionary<WindowsUserName, UserKeyPreference> { ["CORP\\alice"] = new UserKeyPreference(true, false) },
            TimeSpan.FromSeconds(3), true, true) { Frozen = true };

        // The message goes through actual protobuf bytes and is parsed back, so the conversion is
        // tested across the wire encoding rather than as an in-memory copy.
        var wire = Obsavio.Grpc.ObsavioInfo2.Parser.ParseFrom(Google.Protobuf.MessageExtensions.ToByteArray(key.FromObsavioInfo()));
        // On the wire the uid is sent low byte first, so 0x0102 becomes 02 01. This is the reverse
        // of the byte order that KeyUID's own byte constructor reads.
        Assert.Equal(new byte[] { 0x02, 0x01 }, wire.Uid.ToByteArray());
        var back = wire.ToObsavioInfo();
        Assert.Equal((key.UID, key.SerialNumber.ToString(), key.Name, key.BatteryLevel, key.FirmwareVersion, key.Offset, key.EmailOnLowBattery, key.IsMachineKey, key.Frozen),
            (back.UID, back.SerialNumber.ToString(), back.Name, back.BatteryLevel, back.FirmwareVersion, back.Offset, back.EmailOnLowBattery, back.IsMachineKey, back.Frozen));
        Assert.Equal(key.EncryptionKey.GetEncryptionKey(), back.EncryptionKey.GetEncryptionKey());
        Assert.Equal("alice@example.com", back.Owner.Email.ToString());
        Assert.True(back.UserPrefs[(WindowsUserName)"CORP\\alice"].Autolock);

        var device = Device();
        // The scanned device makes the same round trip through the wire type, and every field,
        // including RawTxPower, must come back.
        var deviceBack = device.FromScannedDevice().ToScannedDevice();
        Assert.Equal((device.RSSI, device.Address, device.UID, device.Type, device.LastSeen, device.Mode, device.BtMode, device.FirmwareVersion, device.RawTxPower),
            (deviceBack.RSSI, deviceBack.Address, deviceBack.UID, deviceBack.Type, deviceBack.LastSeen, deviceBack.Mode, deviceBack.BtMode, deviceBack.FirmwareVersion, deviceBack.RawTxPower));

        var response = new AuthenticatedKeyModificationResponse((ApiStatusCode)2, (ApiStatusCode)3, true).FromAuthenticatedKeyModificationResponse().ToAuthenticatedKeyModificationResponse();
        Assert.Equal(((ApiStatusCode)2, (ApiStatusCode)3, true), (response.LoginApiResponse, response.ApiCallResponse, response.ChangedInLocal));

        // The uid travels as two bytes; one is not enough.
        Assert.ThrowsAny<ArgumentException>(() => new ObsavioInfo2 { Uid = Google.Protobuf.ByteString.CopyFrom(1), Owner = new KeyOwner2() }.ToObsavioInfo());
    }

    [Fact]
    public void KalmanFilterAndRssiStatsSmoothANoisySeriesTowardItsLevel()
    {
        // The fixed seed makes the noise the same on every run, so the asserted ranges cannot fail
        // by chance. The samples spread evenly between -60 and -40 around a level of -50.
        var random = new Random(7);
        // The filter starts its estimate at -70, 20 away from the true level. After 200 updates
        // the estimate must lie within 3 of -50.
        var filter = new KalmanFilter(0.01, 4, -70, 1);
        var stats = new RSSIStats(TimeSpan.FromMinutes(1), -70);
        double estimate = 0;
        for (var i = 0; i < 200; i++)
        {
            var sample = -50 + (random.NextDouble() - 0.5) * 20;
            estimate = filter.Update(sample);
            stats.Append(new RSSIStatistic(sample, DateTime.UtcNow));
        }
        Assert.InRange(estimate, -53, -47);
        Assert.InRange(stats.GetLatestRSSI().Value.RSSI, -61, -39);
        // A fresh RSSIStats with no samples appended reports no latest value.
        Assert.Null(new RSSIStats(TimeSpan.FromMinutes(1), -70).GetLatestRSSI());
    }

    [Fact]
    public void RssiThresholdsRoundTripThroughJson()
    {
        var read = JsonConvert.DeserializeObject<RSSIThresholds>(JsonConvert.SerializeObject(new RSSIThresholds(-75, -55)));
        Assert.Equal((-75d, -55d), (read.InRangeThreshold, read.CloseThreshold));
    }

    [Fact]
    public async Task PairingManagerIsChosenByWindowsVersionAndTheFakeOneAnswersAsWritten()
    {
        // The fake manager is expected only on Windows10Creators. On any other version only the
        // fake manager's own answers are checked.
        var expectFake = new LegacySystemInfo().GetWindowsVersion() == WindowsVersion.Windows10Creators;
        // Off Windows the version is Unsupported, so Create picks the real manager, whose WinRT calls
        // need Windows.
        if (expectFake) { Assert.IsType<FakeWindowsNativeBluetoothPairingManager>(WindowsNativeBluetoothPairingManager.Create()); }

        // The fake manager answers AlreadyPaired for any address, reports the key as seen, and
        // completes UnPair without throwing.
        var fake = new FakeWindowsNativeBluetoothPairingManager();
        Assert.Equal(DevicePairingResultStatus.AlreadyPaired, await fake.Pair(new BluetoothHardwareAddress(1)));
        Assert.True(fake.SeenKey(new BluetoothHardwareAddress(1)));
        await fake.UnPair(new BluetoothHardwareAddress(1));
    }
}
