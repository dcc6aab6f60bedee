/*
 * Answers each server request on a bidirectional stream with the origin id list from
 * OnGetFFOriginIds, without reading the request's content.
 */
using Obsavio.Logging;
using Google.Protobuf.WellKnownTypes;
using System;
using System.Reflection;

namespace Obsavio.Grpc;

internal class TrayAppFFOriginIdsObserver : GrpcObserver<TrayApp.TrayAppClient>
{
    private static readonly Logger log = Log.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    public event Func<string[]> OnGetFFOriginIds;

    public TrayAppFFOriginIdsObserver() : base()
    {
        _client = ObsavioGrpcClientFactory.GetTrayAppClient();
    }

    protected override async Task Monitor(CancellationToken cancellationToken)
    {
        try
        {
            using (var call = _client.SubscribeGetFFOriginIds())
            {
                while (await call.ResponseStream.MoveNext(cancellationToken))
                {
                    var message = new GetFFOriginIdsMessage();
                    // With no handler, an empty list is sent; with several, only the last one's
                    // array is sent. AddRange copies the ids into the message.
                    message.Ids.AddRange(OnGetFFOriginIds?.Invoke() ?? Array.Empty<string>());
                    // Each reply is awaited before the next request is read, which keeps the
                    // replies in request order.
                    await call.RequestStream.WriteAsync(message);
                }
            }
        }
        catch (Exception ex)
        {
            Resubscribe(cancellationToken);
        }
    }
}
