/*
 * Event data carrying one scanned device found while pairing.
 */
using Obsavio.Bluetooth;
using System;

namespace Obsavio.Grpc;

internal class PairingDeviceDiscoveredEventArgs : EventArgs
{
    public ScannedDevice PairingDevice;
}
