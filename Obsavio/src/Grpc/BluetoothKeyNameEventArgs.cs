/*
 * Event data carrying the key name reported during pairing.
 */
using System;

namespace Obsavio.Grpc;

internal class BluetoothKeyNameEventArgs : EventArgs
{
    public string KeyName { get; set; }
}
