/*
 * Resolves a process name sent by the server to a process id through OnTitleProcessId and writes
 * one reply per request on the same bidirectional stream.
 */
using System;

namespace Obsavio.Grpc;

internal class TrayAppTitleProcessIdObserver : GrpcObserver<TrayApp.TrayAppClient>
{
    public event Func<string, int?> OnTitleProcessId;

    public TrayAppTitleProcessIdObserver() : base()
    {
        _client = ObsavioGrpcClientFactory.GetTrayAppClient();
    }

    protected override async Task Monitor(CancellationToken cancellationToken)
    {
        try
        {
            using (var call = _client.SubscribeGetTitleProcessId())
            {
                while (await call.ResponseStream.MoveNext(cancellationToken))
                {
                    var requestMessage = call.ResponseStream.Current;
                    var id = OnTitleProcessId?.Invoke(requestMessage.ProcessName);
                    // A null result, whether from having no handler or from the handler itself,
                    // sends an empty message with Id left at its default.
                    if (id.HasValue)
                    {
                        await call.RequestStream.WriteAsync(new() { Id = id.Value });
                    }
                    else
                    {
                        await call.RequestStream.WriteAsync(new());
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
