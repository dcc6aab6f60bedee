using Obsavio.Logging;
using Google.Protobuf.WellKnownTypes;
using System;
using System.Reflection;

namespace Obsavio.Grpc;

internal class TrayAppFFPathObserver : GrpcObserver<TrayApp.TrayAppClient>
{
    private static readonly Logger log = Log.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    /// <summary>
    /// With no handler, an empty path is sent, so the service always gets a reply.
    /// </summary>
    public event Func<string> OnGetFFPath;

    public TrayAppFFPathObserver() : base()
    {
        _client = ObsavioGrpcClientFactory.GetTrayAppClient();
    }

    protected override async Task Monitor(CancellationToken cancellationToken)
    {
        try
        {
            using (var call = _client.SubscribeGetFFPath())
            {
                while (await call.ResponseStream.MoveNext(cancellationToken))
                {
                    // The request content is unused, because each request just triggers a reply.
                    var request = call.ResponseStream.Current;
                    await call.RequestStream.WriteAsync(new()
                    {
                        Path = OnGetFFPath?.Invoke() ?? string.Empty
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
