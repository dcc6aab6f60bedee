using System.Runtime.Serialization;

namespace Obsavio.Bluetooth
{
    /// <summary>
    /// Values travel in WCF messages by name, so renaming a member breaks the wire contract.
    /// </summary>
    [DataContract(Namespace = "http://obsavioUiService", Name = "BluetoothPacketMode")]
    internal enum BluetoothPacketMode
    {
        //keep these match 'Advertisement.PacketMode' in Android Kotlin code
        [EnumMember] Connectable = 0x00,        //@see https://developer.bluetooth.org/gap/Pages/AdvertisingData.aspx
        [EnumMember] NonConnectable = 0x02,
        [EnumMember] ScanResponse = 0x04,
        /// <summary>
        /// Discoverable is the bitwise union 0x02 | 0x04 = 0x06, not a separate flag.
        /// </summary>
        [EnumMember] Discoverable = NonConnectable | ScanResponse,
    }
}
