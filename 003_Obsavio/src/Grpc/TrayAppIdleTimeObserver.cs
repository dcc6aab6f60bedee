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
                    var request = call.ResponseStream.Current;
                    await call.RequestStream.WriteAsync(new()
                    {
                        IdleTime = OnGetIdleTimeRequested?.Invoke() ?? 0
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
