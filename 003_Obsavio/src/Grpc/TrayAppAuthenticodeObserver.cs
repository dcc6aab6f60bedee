using System;

namespace Obsavio.Grpc;

internal class TrayAppAuthenticodeObserver : GrpcObserver<TrayApp.TrayAppClient>
{
    public event Func<string, (bool Result, string Subject)> OnAuthenticode;

    public TrayAppAuthenticodeObserver() : base()
    {
        _client = ObsavioGrpcClientFactory.GetTrayAppClient();
    }

    /// <summary>
    /// Request/response stream: the service sends a path, and one reply is written back for each
    /// request.
    /// </summary>
    protected override async Task Monitor(CancellationToken cancellationToken)
    {
        try
        {
            using (var call = _client.SubscribeAuthenticode())
            {
                while (await call.ResponseStream.MoveNext(cancellationToken))
                {
                    var request = call.ResponseStream.Current;
                    // With no handler, the reply is unsigned with an empty subject.
                    var result = OnAuthenticode?.Invoke(request.Path) ?? (false, string.Empty);

                    await call.RequestStream.WriteAsync(new()
                    {
                        Signed = result.Result,
                        Subject = result.Subject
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
