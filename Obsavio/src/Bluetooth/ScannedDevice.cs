/*
 * Holds what one scan reported about a device: signal strength, address, UID, type, time seen,
 * packet modes, firmware version and raw transmit power. The constructor fixes every value except
 * Mode, which SetMode can change later. Equality and hashing use only the address text, so two
 * scans of the same device with different RSSI are equal.
 */
using System;
using System.Runtime.Serialization;
using Obsavio.Data;
using Obsavio.Logging;
using Obsavio.Utilities;
using Windows.Devices.Bluetooth.Advertisement;

namespace Obsavio.Bluetooth
{
    [DataContract(Namespace = "http://obsavioUiService", Name = "ScannedDevice")]
    public class ScannedDevice
    {
        [DataMember(Name = "RSSI")]
        internal int RSSI { get; private set; }

        [DataMember(Name = "Address")]
        internal BluetoothHardwareAddress Address { get; private set; }

        [DataMember(Name = "UID")]
        internal KeyUID UID { get; private set; }

        [DataMember(Name = "Type")]
        internal byte Type { get; private set; }

        [DataMember(Name = "LastSeen")]
        internal DateTime LastSeen { get; private set; }

        [DataMember(Name = "Mode")]
        internal ObsavioPacketMode Mode { get; private set; }

        [DataMember(Name = "BtMode")]
        internal BluetoothPacketMode BtMode { get; private set; }

        [DataMember(Name = "FirmwareVersion")]
        internal ushort FirmwareVersion { get; private set; }

        /// <summary>
        /// The tx power of the key, in dBm
        /// </summary>
        [IgnoreDataMember]
        internal sbyte TxPower { get { return (sbyte) Math.Round(0.5094 * RawTxPower + 13.02);} }

        /// <summary>
        /// The raw tx power of the device, 1/2 dBm
        /// </summary>
        [DataMember(Name = "RawTxPower")]
        internal sbyte RawTxPower { get; private set; }

        /// <summary>
        /// rawTxPower is in half dBm, and TxPower converts it to dBm as round(0.5094 × raw +
        /// 13.02). For example, raw -40 gives round(-7.356) = -7, and the whole sbyte range maps
        /// into -52..78, so the sbyte cast always fits.
        /// </summary>
        internal ScannedDevice(int rssi, BluetoothHardwareAddress hwAddress, KeyUID uid, byte type, DateTime lastSeen, ObsavioPacketMode mode, BluetoothPacketMode btMode, ushort firmwareVersion, sbyte rawTxPower)
        {
            RSSI = rssi;
            Address = hwAddress;
            UID = uid;
            Type = type;
            LastSeen = lastSeen;
            Mode = mode;
            BtMode = btMode;
            FirmwareVersion = firmwareVersion;
            RawTxPower = rawTxPower;
        }

        public override string ToString()
        {
            return Address.ToString();
        }

        public static bool operator ==(ScannedDevice a, ScannedDevice b)
        {
            // As with BluetoothHardwareAddress, two null references compare equal.
            if (ReferenceEquals(a, b)) return true;
            else if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
            else return a.ToString() == b.ToString();
        }

        public static bool operator !=(ScannedDevice a, ScannedDevice b)
        {
            return !(a == b);
        }

        /// <summary>
        /// Compares printed forms against any object, so a BluetoothHardwareAddress that holds the
        /// same address also counts as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return (obj != null) && ToString() == obj.ToString();
        }

        /// <summary>
        /// Built from the same string that equality uses, so equal devices hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        public void SetMode(ObsavioPacketMode newMode)
        {
            Mode = newMode;
        }
    }
}
