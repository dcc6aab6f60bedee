using Obsavio.Data;
using Obsavio.WCF.IPC;
using Google.Protobuf.WellKnownTypes;
using System;

namespace Obsavio.Grpc;

internal class BluetoothPairingDeviceObserver : BluetoothObserver
{
    public event EventHandler<PairingDeviceDiscoveredEventArgs> OnPairingDeviceDiscovered;

    public BluetoothPairingDeviceObserver() : base()
    {
        _client = ObsavioGrpcClientFactory.GetBluetoothClient();
    }

    /// <summary>
    /// Every message on this stream is treated as one discovered device, with no check of a oneof
    /// case.
    /// </summary>
    protected override async Task Monitor(CancellationToken cancellationToken)
    {
        try
        {
            using (var call = _client.SubscribePairingDeviceUpdates(new Empty()))
            {
                while (await call.ResponseStream.MoveNext(cancellationToken))
                {
                    var responseMessage = call.ResponseStream.Current;


                    // The device is converted to a ScannedDevice once per message, before the
                    // event is raised.
                    OnPairingDeviceDiscovered?.Invoke(this, new()
                    {
                        PairingDevice = responseMessage.Device.ToScannedDevice()
                    });
                }
            }

        }
        catch (Exception ex)
        {
            // Any failure, unless Monitor's own token was cancelled, resubscribes a second later
            // (not at once, so a service that is down is not retried in a busy loop) with a fresh
            // token source. _task follows the restart, so Shutdown cancels and waits for it.
            if (!cancellationToken.IsCancellationRequested) // we are canceling the operation to restart the connection.
            {
                _cancellationToken.Dispose();
                _cancellationToken = new();
                _task = Task.Delay(1000).ContinueWith(_ => Monitor(_cancellationToken.Token)).Unwrap();
            }
        }
    }
}
