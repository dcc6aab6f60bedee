/*
 * Turns the service's firmware-update stream into three events: progress, completion and failure.
 * Monitor holds one streaming call open and raises each event on its own task, in the order the
 * messages arrive.
 */
using Google.Protobuf.WellKnownTypes;
using System;
using System.Threading.Tasks;

namespace Obsavio.Grpc;

internal class BluetoothOtaObserver : BluetoothObserver
{
    /// <summary>
    /// Raised once per progress message, with the percentage and estimated time copied as sent and
    /// no range check.
    /// </summary>
    public event EventHandler<BluetoothProgressEventArgs> OnOtaProgressUpdate;
    public event EventHandler OnOtaCompleted;
    public event EventHandler OnOtaFailed;

    public BluetoothOtaObserver() : base()
    {
        _client = ObsavioGrpcClientFactory.GetBluetoothClient();
    }

    /// <summary>
    /// Relays firmware update progress, completion and failure from the OTA stream as events.
    /// </summary>
    protected override async Task Monitor(CancellationToken cancellationToken)
    {
        try
        {
            using (var call = _client.SubscribeOtaUpdates(new Empty()))
            {
                // If the server closes the stream, MoveNext returns false and Monitor returns;
                // only an exception leads to Resubscribe.
                while (await call.ResponseStream.MoveNext(cancellationToken))
                {
                    var responseMessage = call.ResponseStream.Current;
                    // Progress messages carry a percentage and an estimated total time. Completed
                    // and failed messages carry no data.
                    switch (responseMessage.ResponseTypeCase)
                    {
                        case OtaUpdateResponseMessage.ResponseTypeOneofCase.OtaProgressUpdate:
                            // new() builds the event's BluetoothProgressEventArgs, and
                            // CurrentState is left unset because OTA progress has no pairing
                            // state.
                            OnOtaProgressUpdate?.Invoke(this, new()
                            {
                                ProgressPercentage = responseMessage.OtaProgressUpdate.Progress,
                                EstimatedTotalTime = responseMessage.OtaProgressUpdate.EstimatedTime
                            });
                            break;
                        case OtaUpdateResponseMessage.ResponseTypeOneofCase.OtaCompleted:
                            OnOtaCompleted?.Invoke(this, new());
                            break;
                        case OtaUpdateResponseMessage.ResponseTypeOneofCase.OtaFailed:
                            OnOtaFailed?.Invoke(this, new());
                            break;
                    }
                }
            }

        }
        catch (Exception ex)
        {
            // Exceptions thrown by handlers also land here and end the current call.
            Resubscribe(cancellationToken);
        }
    }
}
