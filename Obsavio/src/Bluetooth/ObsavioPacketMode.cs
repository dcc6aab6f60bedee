using System.Runtime.Serialization;

namespace Obsavio.Bluetooth
{
    //note: the order of these values is important if this type will ever be sent to the embedded code running on the key
    //and i'll never fully know which situations that may be the case, therefore it will never be changed
    [DataContract(Namespace = "http://obsavioUiService", Name = "ObsavioPacketMode")]
    public enum ObsavioPacketMode
    {
        //keep these match 'BluetoothPacketMode.PacketMode' in Kotlin Android code
        [EnumMember] Unlocking = 0x0a,
        /// <summary>
        /// These byte values are shared with the key and the phone app, so changing one means
        /// changing it on every side at once.
        /// </summary>
        [EnumMember] Unpaired = 0x0b,
        [EnumMember] PairingFirstTime = 0x1c,
        [EnumMember] PairingNotFirstTime = 0x2c,
        /// <summary>
        /// 0xAA must stay unused by any member added here.
        /// </summary>
        [EnumMember] DummyOta = 0x5a,

        //NOTE: 0xAA is reserved for special firmware OTA simulation
    }
}
