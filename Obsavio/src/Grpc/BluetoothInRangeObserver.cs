/*
 * Holds one server stream of in-range updates open and turns each message into an OnObsavioFound
 * or OnObsavioOutOfRange event carrying the key and its two range flags. The constructor only
 * fetches the Bluetooth client, and Monitor runs once Startup is called. Any failure, including
 * one thrown by a handler, goes to Resubscribe, which restarts the stream a second later unless
 * the token was cancelled.
 */
using Obsavio.Bluetooth;
using Google.Protobuf.WellKnownTypes;
using System;
using System.Threading.Tasks;

namespace Obsavio.Grpc;

internal class BluetoothInRangeObserver : BluetoothObserver
{
    public event EventHandler<ObsavioStatusChangeArgs> OnObsavioFound;
    public event EventHandler<ObsavioStatusChangeArgs> OnObsavioOutOfRange;

    public BluetoothInRangeObserver() : base()
    {
        _client = ObsavioGrpcClientFactory.GetBluetoothClient();
    }

    protected override async Task Monitor(CancellationToken cancellationToken)
    {
        try
        {
            using (var call = _client.SubscribeInRangeUpdates(new Empty()))
            {
                // MoveNext returns false when the server ends the stream; the loop then exits
                // without an exception, so no resubscribe happens.
                while (await call.ResponseStream.MoveNext(cancellationToken))
                {
                    var responseMessage = call.ResponseStream.Current;
                    // A message whose oneof case is neither ObsavioFound nor ObsavioOutOfRange
                    // (including None) is skipped without raising anything.
                    switch (responseMessage.ResponseTypeCase)
                    {
                        case InRangeUpdateMessage.ResponseTypeOneofCase.ObsavioFound:
                            // Handlers run on the stream's task, so a slow handler delays reading
                            // the next update.
                            OnObsavioFound?.Invoke(this, new ObsavioStatusChangeArgs()
                            {
                                Key = responseMessage.ObsavioFound.Key.ToObsavioInfo(),
                                StronglyInRange = responseMessage.ObsavioFound.StronglyInRange,
                                WeaklyInRange = responseMessage.ObsavioFound.WeaklyInRange,
                            });
                            break;
                        case InRangeUpdateMessage.ResponseTypeOneofCase.ObsavioOutOfRange:
                            OnObsavioOutOfRange?.Invoke(this, new ObsavioStatusChangeArgs()
                            {
                                Key = responseMessage.ObsavioOutOfRange.Key.ToObsavioInfo(),
                                StronglyInRange = responseMessage.ObsavioOutOfRange.StronglyInRange,
                                WeaklyInRange = responseMessage.ObsavioOutOfRange.WeaklyInRange,
                            });
                            break;
                    }
                }
            }

        }
        catch (Exception ex)
        {
            Resubscribe(cancellationToken);
        }
    }
}
