/*
 * Event data for a pairing progress update: percentage, estimated total time and current state.
 */
using Obsavio.WCF.IPC;
using System;

namespace Obsavio.Grpc;

internal class BluetoothProgressEventArgs : EventArgs
{
    public double ProgressPercentage { get; set; }
    public double EstimatedTotalTime { get; set; }
    public PairingState CurrentState { get; set; }
}
