/*
 * Event data carrying a device's new Bluetooth status and native-support flag.
 */
using System;
using Obsavio.WCF.IPC;

namespace Obsavio.Grpc
{
    internal class BluetoothDeviceStatusEventArgs : EventArgs
    {
        public BluetoothDeviceStatus NewStatus;
        public bool SupportsNative;
    }
}
