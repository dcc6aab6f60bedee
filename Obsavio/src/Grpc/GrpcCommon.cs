/*
 * Converts between the app's key, scanned-device and key-modification-response types and their
 * gRPC messages, with one extension method per direction. Identifiers travel as raw bytes, times
 * and offsets as tick counts, enums and status codes as ints, and user preferences as a
 * string-keyed map. Each To method rebuilds a domain object from message fields, and its From
 * counterpart fills a new message.
 */
using System;
using System.Linq;
using Obsavio.Bluetooth;
using Obsavio.Cryptography;
using Obsavio.Data;
using Obsavio.Security.CryptoProviders;
using Obsavio.WCF.IPC;

namespace Obsavio.Grpc;

static class GrpcCommon
{
    public static ObsavioInfo ToObsavioInfo(this ObsavioInfo2 key)
    {
        // Reads the first two bytes of Uid as a ushort in machine byte order, matching
        // BitConverter.GetBytes in FromObsavioInfo. Fewer than two bytes throws, and any extra
        // bytes are ignored.
        var uid = new KeyUID(BitConverter.ToUInt16(key.Uid.ToByteArray()));
        var serial = new KeySerialNumber(key.SerialNumber);
        var name = key.Name;
        var battery = key.BatteryLevel;
        var fwVersion = key.FirmwareVersion;
        // Wraps the transferred key bytes; FromObsavioInfo sends 32 zero bytes when there is no
        // key, so this side always gets a container.
        ISymmetricEncryptionKeyContainer encryptionKey =
            new AesKeyContainer(key.EncryptionKey.ToArray(), false);
        // Owner uid, email and name arrive as the strings FromObsavioInfo produced, and are passed
        // to KeyOwner as they are.
        var owner = new KeyOwner(key.Owner.Uid, key.Owner.Email, key.Owner.Name);
        // String keys from the wire map are rewrapped as WindowsUserName. ToDictionary would throw
        // if two names produced equal keys.
        var pref = key.UserPref.ToDictionary(pair => new WindowsUserName(pair.Key),
            pair => new UserKeyPreference(pair.Value.Autolock, pair.Value.DeviceUnlock));

        // Offset is rebuilt from ticks of 100 ns each, so 600000000 gives one minute. Frozen is
        // not a constructor argument, so the initializer sets it after construction.
        return new ObsavioInfo(uid, serial, name, battery, fwVersion, encryptionKey, owner, pref,
            new TimeSpan(key.Offset), key.EmailOnLowBattery, key.IsMachineKey)
        {
            Frozen = key.Frozen
        };
    }

    /// <summary>
    /// Reverse of ToObsavioInfo; the uid is packed as two little-endian bytes, for example 0x0102
    /// as 02 01.
    /// </summary>
    public static ObsavioInfo2 FromObsavioInfo(this ObsavioInfo key) =>
        new()
        {
            Uid = Google.Protobuf.ByteString.CopyFrom(BitConverter.GetBytes(key.UID.ToUShort())),
            SerialNumber = key.SerialNumber.ToString(),
            Name = key.Name, BatteryLevel = key.BatteryLevel, FirmwareVersion = key.FirmwareVersion,
            EncryptionKey =
                Google.Protobuf.ByteString.CopyFrom(
                    key.EncryptionKey != null ? key.EncryptionKey.GetEncryptionKey() : new byte[AesKeyContainer.AES_KEY_SIZE]),
            Owner = new KeyOwner2
            {
                Uid = key.Owner.UserId.ToString(),
                Email = key.Owner.Email.ToString(),
                Name = key.Owner.Name
            },
            Offset = key.Offset.Ticks,
            EmailOnLowBattery = key.EmailOnLowBattery,
            Frozen = key.Frozen,
            IsMachineKey = key.IsMachineKey,
            UserPref =
            {
                key.UserPrefs.ToDictionary(pair => pair.Key.ToString(), pair => new UserKeyPreference2
                {
                    Autolock = key.UserPrefs[pair.Key].Autolock,
                    DeviceUnlock = key.UserPrefs[pair.Key].DeviceUnlock
                })
            }
        };

    internal static AuthenticatedKeyModificationResponse ToAuthenticatedKeyModificationResponse(
        this AuthenticatedKeyModificationResponse2 response)
    {
        // Both status codes are cast back from int without a range check, so an unknown number
        // becomes an undefined ApiStatusCode instead of an error.
        return new AuthenticatedKeyModificationResponse((ApiStatusCode)response.LoginApiResponse,
            (ApiStatusCode)response.ApiCallResponse, response.ChangedInLocal);
    }

    internal static AuthenticatedKeyModificationResponse2 FromAuthenticatedKeyModificationResponse(
        this AuthenticatedKeyModificationResponse response)
    {
        // Mirrors the conversion above: each status code is stored as its int value, and
        // ChangedInLocal is copied as it is.
        return new AuthenticatedKeyModificationResponse2
        {
            ApiCallResponse = (int)response.ApiCallResponse,
            LoginApiResponse = (int)response.LoginApiResponse,
            ChangedInLocal = response.ChangedInLocal
        };
    }


    /// <summary>
    /// The uid bytes are read as a ushort as in ToObsavioInfo; LastSeen is rebuilt from ticks.
    /// </summary>
    internal static ScannedDevice ToScannedDevice(this ScannedDevice2 device)
    {
        // Type, FirmwareVersion and RawTxPower are narrowed by plain casts, which keep only the
        // low bits in an unchecked context. They round-trip only when they were written in range.
        // LastSeen comes back from ticks with DateTimeKind Unspecified.
        return new ScannedDevice(device.Rssi, new BluetoothHardwareAddress(device.Address.ToArray()),
            new KeyUID(BitConverter.ToUInt16(device.Uid.ToByteArray())), (byte)device.Type,
            new DateTime(device.LastSeen), (ObsavioPacketMode)device.Mode, (BluetoothPacketMode)device.BtMode,
            (ushort)device.FirmwareVersion, (sbyte)device.RawTxPower);
    }

    internal static ScannedDevice2 FromScannedDevice(this ScannedDevice device)
    {
        // Address is copied as raw bytes and the uid as two BitConverter bytes. LastSeen is stored
        // as ticks, so its DateTimeKind is not carried.
        return new ScannedDevice2
        {
            Rssi = device.RSSI,
            Address = Google.Protobuf.ByteString.CopyFrom(device.Address.ByteAddress),
            Uid = Google.Protobuf.ByteString.CopyFrom(BitConverter.GetBytes(device.UID.ToUShort())),
            Type = device.Type,
            LastSeen = device.LastSeen.Ticks,
            Mode = (int)device.Mode,
            BtMode = (int)device.BtMode,
            FirmwareVersion = device.FirmwareVersion,
            RawTxPower = device.RawTxPower
        };
    }
}
