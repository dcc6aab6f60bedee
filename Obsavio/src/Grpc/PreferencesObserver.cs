/*
 * Listens to the preferences service's key-update stream and raises one of three events per
 * message: key info changed, key removed, or device unlock toggled, each naming the affected key.
 * Optional fields in a change message stay null in the event args when absent, so handlers can
 * apply only what changed. The stream runs from Startup and restarts through Resubscribe a second
 * after any failure, including a handler's, unless cancelled.
 */
using Obsavio.Data;
using Google.Protobuf.WellKnownTypes;
using System;
using System.Threading.Tasks;

namespace Obsavio.Grpc;

public class PreferencesObserver : GrpcObserver<Preferences.PreferencesClient>
{
    public event EventHandler<ObsavioChangedEventArgs> OnKeyInfoChanged;
    public event EventHandler<ObsavioChangedEventArgs> OnKeyRemoved;
    public event EventHandler<DeviceUnlockChangedEventArgs> OnDeviceUnlockChanged;

    public PreferencesObserver() : base()
    {
        _client = ObsavioGrpcClientFactory.GetPreferencesClient();
    }

    protected override async Task Monitor(CancellationToken cancellationToken)
    {
        try
        {
            using (var call = _client.SubscribeUpdateKey(new Empty()))
            {
                while (await call.ResponseStream.MoveNext(cancellationToken))
                {
                    var responseMessage = call.ResponseStream.Current;
                    // Messages with no listed case, including None, are dropped silently.
                    switch (responseMessage.ResponseTypeCase)
                    {
                        case UpdateKeyResponseMessage.ResponseTypeOneofCase.KeyInfoChanged:
                            ObsavioChangedEventArgs args = new ObsavioChangedEventArgs
                            {
                                Key = responseMessage.KeyInfoChanged.Key.ToObsavioInfo(),
                            };
                            // The Has checks tell an absent field from an empty or default one;
                            // for example, a message carrying only Frozen = false yields NewName
                            // null and Frozen false.
                            if (responseMessage.KeyInfoChanged.HasNewName)
                            {
                                args.NewName = responseMessage.KeyInfoChanged.NewName;
                            }

                            if (responseMessage.KeyInfoChanged.HasFrozen)
                            {
                                args.Frozen = responseMessage.KeyInfoChanged.Frozen;
                            }
                            OnKeyInfoChanged?.Invoke(this, args);
                            break;
                        // Removal carries only the key, so NewName and Frozen stay null.
                        case UpdateKeyResponseMessage.ResponseTypeOneofCase.KeyRemoved:
                            OnKeyRemoved?.Invoke(this, new ObsavioChangedEventArgs
                            {
                                Key = responseMessage.KeyRemoved.Key.ToObsavioInfo(),
                            });
                            break;
                        case UpdateKeyResponseMessage.ResponseTypeOneofCase.DeviceUnlockChanged:
                            // Enabled is a plain bool, so false here means unlock was turned off,
                            // not that the value is absent.
                            OnDeviceUnlockChanged?.Invoke(this, new DeviceUnlockChangedEventArgs
                            {
                                Key = responseMessage.DeviceUnlockChanged.Key.ToObsavioInfo(),
                                Enabled = responseMessage.DeviceUnlockChanged.Enabled,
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

/// <summary>
/// Shared by the change and removal events; only Key is set in both.
/// </summary>
public class ObsavioChangedEventArgs : EventArgs
{
    public ObsavioInfo Key { get; set; }
    public string NewName { get; set; }
    // this is nullable so we can tell the difference between 'no update' and false.
    public bool? Frozen { get; set; }
}

public class DeviceUnlockChangedEventArgs : EventArgs
{
    public ObsavioInfo Key { get; set; }
    public bool Enabled { get; set; }
}
