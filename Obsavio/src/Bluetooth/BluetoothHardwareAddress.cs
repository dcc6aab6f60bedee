/*
 * Represents a six-byte Bluetooth hardware address, stored least significant byte first, and
 * converts it to and from a ulong. Display order, equality and hashing all go through ToString,
 * which prints the bytes most significant first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Obsavio.Data;
using Obsavio.Logging;
using Obsavio.Utilities;
using Windows.Devices.Bluetooth;
using Windows.Devices.Bluetooth.Advertisement;
using Windows.Storage.Streams;

namespace Obsavio.Bluetooth
{
    [DataContract(Namespace = "http://obsavioUiService", Name = "BluetoothHardwareAddress")]
    class BluetoothHardwareAddress
    {
        /// <summary>
        /// Computed from ByteAddress on each read, so it is left out of serialization; only
        /// ByteAddress is written.
        /// </summary>
        [IgnoreDataMember]
        public ulong LongAddress
        {
            get { return ParseByteAddressToUlong(ByteAddress); }
        }

        [DataMember(Name = "ByteAddress")]
        public byte[] ByteAddress { get; private set; }

        /// <summary>
        /// The array is kept as given, not copied, so later changes to the caller's array change
        /// this address.
        /// </summary>
        public BluetoothHardwareAddress(byte[] address)
        {
            ByteAddress = address;
        }

        public BluetoothHardwareAddress(ulong address) : this(ParseLongAddressToByteArray(address))
        {

        }

        /// <summary>
        /// Takes the low six bytes, lowest first: 0x112233445566 becomes 66 55 44 33 22 11. The top
        /// two bytes of the ulong are dropped.
        /// </summary>
        private static byte[] ParseLongAddressToByteArray(ulong address)
        {
            var result = new byte[6];
            for (var i = 0; i < 6; i++)
            {
                result[i] = (byte)(address & 0xFF);
                address >>= 8;
            }
            return result;
        }

        /// <summary>
        /// Reads the array back to front and shifts each byte in, so 66 55 44 33 22 11 gives
        /// 0x112233445566 again.
        /// </summary>
        private static ulong ParseByteAddressToUlong(IEnumerable<byte> address)
        {
            ulong result = 0;
            foreach (var b in address.Reverse())
            {
                result <<= 8;
                result |= b;
            }
            return result;
        }

        public override string ToString()
        {
            return Helper.ByteArrayToHexString(ByteAddress.Reverse(), ":");
        }

        /// <summary>
        /// Two null references are equal; otherwise two addresses match when their printed forms
        /// match.
        /// </summary>
        public static bool operator ==(BluetoothHardwareAddress a, BluetoothHardwareAddress b)
        {
            if(ReferenceEquals(a, b)) return true;
            else if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
            else return a.ToString() == b.ToString();
        }

        public static bool operator !=(BluetoothHardwareAddress a, BluetoothHardwareAddress b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            var bha = obj as BluetoothHardwareAddress;
            return bha != null && bha == this;
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
    }
}
