/*
 * Receives one-way UI commands pushed by the service over a single server stream and turns each
 * into an event: open the updater with its version and patch notes, open the firmware update
 * screen, open a page, lock the workstation, or release browser focus. No reply is sent back. When
 * the server ends the stream normally, Monitor returns without reconnecting. Any exception,
 * including one thrown by a handler, reconnects through Resubscribe after one second unless the
 * token was cancelled.
 */
using Obsavio.Logging;
using Google.Protobuf.WellKnownTypes;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;

namespace Obsavio.Grpc;

internal class TrayAppObserver : GrpcObserver<TrayApp.TrayAppClient>
{
    private static readonly Logger log = Log.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    public event EventHandler<OpenObsavioUpdaterEventArgs> OnOpenObsavioUpdater;
    public event EventHandler OnOpenFirmwareUpdateScreen;
    public event EventHandler OnLockWorkstation;
    public event EventHandler<OpenPageEventArgs> OnOpenPage;
    public event EventHandler OnReleaseBrowserFocus;

    public TrayAppObserver() : base()
    {
        _client = ObsavioGrpcClientFactory.GetTrayAppClient();
    }

    /// <summary>
    /// One subscription carries all UI commands. Each message raises only the event for its oneof
    /// case.
    /// </summary>
    protected override async Task Monitor(CancellationToken cancellationToken)
    {
        try
        {
            using (var call = _client.SubscribeTrayAppUpdates(new Empty()))
            {
                while (await call.ResponseStream.MoveNext(cancellationToken))
                {
                    var responseMessage = call.ResponseStream.Current;
                    // Unknown or unset cases are dropped without raising any event.
                    switch (responseMessage.ResponseTypeCase)
                    {
                        case TrayAppUpdateMessage.ResponseTypeOneofCase.OpenObsavioUpdater:
                            // PatchNotes is passed as the message's repeated field without copying
                            // it.
                            OnOpenObsavioUpdater?.Invoke(this, new()
                            {
                                Version = responseMessage.OpenObsavioUpdater.Version,
                                PatchNotes = responseMessage.OpenObsavioUpdater.PatchNotes
                            });
                            break;
                        // The firmware-update, lock and focus commands carry no data, so their
                        // handlers get an empty EventArgs.
                        case TrayAppUpdateMessage.ResponseTypeOneofCase.OpenToFirmwareUpdate:
                            OnOpenFirmwareUpdateScreen?.Invoke(this, new());
                            break;
                        case TrayAppUpdateMessage.ResponseTypeOneofCase.LockWorkstation:
                            // Locking is only signalled here, and the handler does the actual
                            // locking.
                            OnLockWorkstation?.Invoke(this, new());
                            break;
                        case TrayAppUpdateMessage.ResponseTypeOneofCase.OpenToPage:
                            OnOpenPage?.Invoke(this, new()
                            {
                                Page = responseMessage.OpenToPage.Page
                            });
                            break;
                        case TrayAppUpdateMessage.ResponseTypeOneofCase.ReleaseBrowserFocus:
                            OnReleaseBrowserFocus?.Invoke(this, new());
                            break;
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

/// <summary>
/// Filled only from an OpenObsavioUpdater message.
/// </summary>
internal class OpenObsavioUpdaterEventArgs : EventArgs
{
    public string Version { get; set; }
    /// <summary>
    /// Never null when set from a parsed message, because protobuf repeated fields are never null,
    /// but it may be empty.
    /// </summary>
    public IEnumerable<string> PatchNotes { get; set; }
}

internal class OpenPageEventArgs : EventArgs
{
    /// <summary>
    /// The page string is passed on as received and is not checked against known pages here.
    /// </summary>
    public string Page { get; set; }
}
