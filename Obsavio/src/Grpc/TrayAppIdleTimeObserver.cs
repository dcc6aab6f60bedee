/*
 * Answers the service's idle-time queries on a two-way stream, where each incoming message gets
 * one reply carrying the double that the handler returns.
 */
using System;

namespace Obsavio.Grpc;

internal class TrayAppIdleTimeObserver : GrpcObserver<TrayApp.TrayAppClient>
{
    public event Func<double> OnGetIdleTimeRequested;

    public TrayAppIdleTimeObserver() : base()
    {
        _client = ObsavioGrpcClientFactory.GetTrayAppClient();
    }

    /// <summary>
    /// Answers every idle-time request. With no handler the reply is 0.
    /// </summary>
    protected override async Task Monitor(CancellationToken cancellationToken)
    {
        try
        {
            using (var call = _client.SubscribeGetIdleTime())
            {
                while (await call.ResponseStream.MoveNext(cancellationToken))
                {
                    // The reply is written before the next request is read, so a slow handler
                    // delays later replies, and a throwing handler ends the call.
                    await call.RequestStream.WriteAsync(new()
                    {
                        IdleTime = OnGetIdleTimeRequested?.Invoke() ?? 0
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
