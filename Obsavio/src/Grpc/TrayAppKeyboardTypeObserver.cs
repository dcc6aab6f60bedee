/*
 * Lets the service ask this process to type text: each request on the two-way stream goes to the
 * handler, and its KeyboardEmulationResponse goes back, one reply per request.
 */
using Obsavio.Logging;
using Obsavio.WCF;
using System;
using System.Reflection;

namespace Obsavio.Grpc;

internal class TrayAppKeyboardTypeObserver : GrpcObserver<TrayApp.TrayAppClient>
{
    private static readonly Logger log = Log.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    /// <summary>
    /// Arguments are the pid, content, key and trigger-focus flag, in the same order as the request
    /// fields.
    /// </summary>
    public event Func<int, string, string, bool, KeyboardEmulationResponse> OnKeyboardTypeRequested;

    public TrayAppKeyboardTypeObserver() : base()
    {
        _client = ObsavioGrpcClientFactory.GetTrayAppClient();
    }

    protected override async Task Monitor(CancellationToken cancellationToken)
    {
        try
        {
            using (var call = _client.SubscribeKeyboardType())
            {
                while (await call.ResponseStream.MoveNext(cancellationToken))
                {
                    var request = call.ResponseStream.Current;
                    // With no handler, -1 is sent, cast through the enum.
                    KeyboardEmulationResponse response = OnKeyboardTypeRequested?.Invoke(request.Pid, request.Content, request.Key, request.TriggerFocus) ?? (KeyboardEmulationResponse)(-1);
                    // The enum is sent as its numeric value, so the service must use the same
                    // numbering. With several handlers attached, only the last one's result is
                    // sent.
                    await call.RequestStream.WriteAsync(new()
                    {
                        Response = (int)response
                    });
                }
            }
        }
        catch (Exception ex)
        {
            // Retried after one second unless this Monitor's token was cancelled, as Shutdown
            // does.
            Resubscribe(cancellationToken);
        }
    }
}
