/*
 * Follows the pairing progress stream and passes each message to the event matching its oneof
 * case: a device status change, a found key name, completion, failure or a progress update. Wire
 * enums are cast to the IPC enums by numeric value, so both sides must keep the same numbering. A
 * failure message is mapped to the PairingAbortInfo subtype that matches its reason before
 * OnPairingFailed is raised. The stream starts on Startup, and an error, including one thrown by a
 * handler, restarts it through Resubscribe a second later unless cancelled.
 */
using Google.Protobuf.WellKnownTypes;
using System;
using System.Threading.Tasks;

namespace Obsavio.Grpc;

internal class BluetoothPairingProgressObserver : BluetoothObserver
{
    public event EventHandler<BluetoothDeviceStatusEventArgs> OnBluetoothDeviceStatusChanged;
    public event EventHandler<BluetoothKeyNameEventArgs> OnPairingKeyNameFound;
    public event EventHandler OnPairingCompleted;
    public event EventHandler<BluetoothPairingAbortedArgs> OnPairingFailed;
    public event EventHandler<BluetoothProgressEventArgs> OnPairingProgressUpdate;

    public BluetoothPairingProgressObserver() : base()
    {
        _client = ObsavioGrpcClientFactory.GetBluetoothClient();
    }


    protected override async Task Monitor(CancellationToken cancellationToken)
    {
        try
        {
            // The subscription is a server stream opened with an empty request; the using block
            // disposes the call whether the loop ends normally or throws.
            using (var call = _client.SubscribePairingProgress(new Empty()))
            {
                while (await call.ResponseStream.MoveNext(cancellationToken))
                {
                    var responseMessage = call.ResponseStream.Current;
                    // A case not listed here, including None, raises no event.
                    switch (responseMessage.ResponseTypeCase)
                    {
                        case PairingUpdateMessage.ResponseTypeOneofCase.BluetoothDeviceStatusChanged:
                            // The cast keeps the numeric value, so a status number with no
                            // matching IPC enum member still passes through as an unnamed value.
                            OnBluetoothDeviceStatusChanged?.Invoke(this, new()
                            {
                                NewStatus = (WCF.IPC.BluetoothDeviceStatus)responseMessage.BluetoothDeviceStatusChanged.NewStatus,
                                SupportsNative = responseMessage.BluetoothDeviceStatusChanged.SupportsNative
                            });
                            break;
                        case PairingUpdateMessage.ResponseTypeOneofCase.PairingKeyNameFound:
                            OnPairingKeyNameFound?.Invoke(this, new()
                            {
                                KeyName = responseMessage.PairingKeyNameFound.KeyName
                            });
                            break;
                        case PairingUpdateMessage.ResponseTypeOneofCase.PairingCompleted:
                            // Completion carries no data, so plain EventArgs are sent.
                            OnPairingCompleted?.Invoke(this, new EventArgs());
                            break;
                        case PairingUpdateMessage.ResponseTypeOneofCase.PairingFailed:
                            WCF.IPC.PairingAbortInfo info;
                            // The reason's own oneof picks the subtype, and every branch copies
                            // the shared AbortReason, so handlers can always read it even when no
                            // detail is attached.
                            switch (responseMessage.PairingFailed.Reason.TypeCase)
                            {
                                case PairingAbortReasonMessage.TypeOneofCase.PrematureDisconnect:
                                    // Each subtype adds the detail from its branch: the pairing
                                    // state, the RSA-key posting state or the user data fetch
                                    // result at the time of the abort.
                                    info = new WCF.IPC.PrematureDisconnectInfo()
                                    {
                                        AbortReason = (WCF.IPC.PairingAbortReason)responseMessage.PairingFailed.Reason.AbortReason,
                                        StateWhenAborted = (WCF.IPC.PairingState)responseMessage.PairingFailed.Reason.PrematureDisconnect.StateWhenAborted
                                    };
                                    break;
                                case PairingAbortReasonMessage.TypeOneofCase.CouldntPostRsaKey:
                                    info = new WCF.IPC.CouldntPostRsaKeyInfo()
                                    {
                                        AbortReason = (WCF.IPC.PairingAbortReason)responseMessage.PairingFailed.Reason.AbortReason,
                                        StateWhenAborted = (WCF.IPC.PostRsaKeyState)responseMessage.PairingFailed.Reason.CouldntPostRsaKey.StateWhenAborted
                                    };
                                    break;
                                case PairingAbortReasonMessage.TypeOneofCase.CouldntFetchUserData:
                                    info = new WCF.IPC.CouldntFetchUserDataInfo()
                                    {
                                        AbortReason = (WCF.IPC.PairingAbortReason)responseMessage.PairingFailed.Reason.AbortReason,
                                        FetchResult = (WCF.IPC.UserDataFetchResult)responseMessage.PairingFailed.Reason.CouldntFetchUserData.FetchResult
                                    };
                                    break;
                                default:
                                    // Reasons without a detail branch, including None, yield the
                                    // base type holding only AbortReason.
                                    info = new WCF.IPC.PairingAbortInfo()
                                    {
                                        AbortReason = (WCF.IPC.PairingAbortReason)responseMessage.PairingFailed.Reason.AbortReason
                                    };
                                    break;
                            }

                            OnPairingFailed?.Invoke(this, new()
                            {
                                AbortInfo = info
                            });
                            break;
                        case PairingUpdateMessage.ResponseTypeOneofCase.PairingProgressUpdate:
                            // ProgressPercentage is copied as sent; no range is enforced here.
                            OnPairingProgressUpdate?.Invoke(this, new()
                            {
                                CurrentState = (WCF.IPC.PairingState)responseMessage.PairingProgressUpdate.CurrentState,
                                ProgressPercentage = responseMessage.PairingProgressUpdate.ProgressPercentage
                            });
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
