/*
 * Replies to each request on a bidirectional stream with the path from OnGetFFPath, ignoring the
 * request's content.
 */
using Obsavio.Logging;
using Google.Protobuf.WellKnownTypes;
using System;
using System.Reflection;

namespace Obsavio.Grpc;

internal class TrayAppFFPathObserver : GrpcObserver<TrayApp.TrayAppClient>
{
    private static readonly Logger log = Log.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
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
                    // One reply is sent per request and awaited before the next is read; with no
                    // handler, or one that returns null, the path sent is empty.
                    await call.RequestStream.WriteAsync(new()
                    {
                        Path = OnGetFFPath?.Invoke() ?? string.Empty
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
