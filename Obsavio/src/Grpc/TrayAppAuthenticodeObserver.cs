/*
 * Answers signature checks over a bidirectional stream: each server message carries a file path,
 * the OnAuthenticode handler returns whether it is signed and the signer subject, and the reply
 * goes back on the same call.
 */
using System;

namespace Obsavio.Grpc;

internal class TrayAppAuthenticodeObserver : GrpcObserver<TrayApp.TrayAppClient>
{
    public event Func<string, (bool Result, string Subject)> OnAuthenticode;

    public TrayAppAuthenticodeObserver() : base()
    {
        _client = ObsavioGrpcClientFactory.GetTrayAppClient();
    }

    protected override async Task Monitor(CancellationToken cancellationToken)
    {
        try
        {
            using (var call = _client.SubscribeAuthenticode())
            {
                while (await call.ResponseStream.MoveNext(cancellationToken))
                {
                    var request = call.ResponseStream.Current;
                    // With no handler attached, the reply is unsigned with an empty subject; with
                    // several handlers, only the last one's result is used.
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
            Resubscribe(cancellationToken);
        }
    }
}
