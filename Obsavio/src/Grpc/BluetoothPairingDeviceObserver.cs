/*
 * Streams pairing-device updates from the Bluetooth service and raises OnPairingDeviceDiscovered
 * with each message's device converted to a ScannedDevice. It starts on Startup and restarts
 * through Resubscribe a second after a failure unless cancelled.
 */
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

    protected override async Task Monitor(CancellationToken cancellationToken)
    {
        try
        {
            using (var call = _client.SubscribePairingDeviceUpdates(new Empty()))
            {
                while (await call.ResponseStream.MoveNext(cancellationToken))
                {
                    var responseMessage = call.ResponseStream.Current;


                    // Every message raises the event; nothing is filtered or deduplicated here.
                    OnPairingDeviceDiscovered?.Invoke(this, new()
                    {
                        PairingDevice = responseMessage.Device.ToScannedDevice()
                    });
                }
            }

        }
        catch (Exception ex)
        {
            Resubscribe(cancellationToken);
        }
    }
}
