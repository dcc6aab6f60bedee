/*
 * Lets the service ask this process to start or restart its services over a two-way stream, and
 * sends back one success flag per request.
 */
using Obsavio.Logging;
using Google.Protobuf.WellKnownTypes;
using System;
using System.Threading.Tasks;

namespace Obsavio.Grpc;

internal class TrayAppStartServicesObserver : GrpcObserver<TrayApp.TrayAppClient>
{
    public event Func<bool> OnStartServices;
    public event Func<bool> OnRestartServices;

    public TrayAppStartServicesObserver() : base()
    {
        _client = ObsavioGrpcClientFactory.GetTrayAppClient();
    }

    /// <summary>
    /// Attempt 1 calls OnStartServices. Any other attempt number, including 0, calls
    /// OnRestartServices.
    /// </summary>
    protected override async Task Monitor(CancellationToken cancellationToken)
    {
        try
        {
            using (var call = _client.SubscribeStartServices())
            {
                while (await call.ResponseStream.MoveNext(cancellationToken))
                {
                    var requestMessage = call.ResponseStream.Current;
                    // Only the attempt number picks the handler, and the reply has the same shape
                    // either way.
                    if (requestMessage.Attempt == 1)
                    {
                        // With no handler, the reply is false, so every request still gets an
                        // answer.
                        await call.RequestStream.WriteAsync(new() { Success = OnStartServices?.Invoke() ?? false });
                    }
                    else
                    {
                        // With no restart handler the reply is also false, and with several
                        // handlers only the last one's result is sent.
                        await call.RequestStream.WriteAsync(new() { Success = OnRestartServices?.Invoke() ?? false });
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // A handler exception ends this call with no reply to the pending request, and the
            // stream is reopened one second later.
            Resubscribe(cancellationToken);
        }
    }
}
