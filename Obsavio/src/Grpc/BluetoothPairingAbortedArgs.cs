/*
 * Event data wrapping the abort details of a failed pairing.
 */
using Obsavio.WCF.IPC;
using System;

namespace Obsavio.Grpc;

internal class BluetoothPairingAbortedArgs : EventArgs
{
    public PairingAbortInfo AbortInfo { get; set; }
}
