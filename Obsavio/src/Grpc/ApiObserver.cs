/*
 * Subscribes to a server stream of vault-object changes and raises one OnVaultObjectsChanged event
 * per message. The constructor gets the client from the factory, and Monitor opens the
 * subscription on it. Monitor turns each message's entries into ChangedVaultObject values: it
 * casts the change type, wraps the ids and deserializes the JSON vault object with a custom
 * converter. Any exception ends the read loop and passes the same token to Resubscribe.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Obsavio.Data.Credentials.Vault;
using Obsavio.WCF.IPC;
using Grpc.Core;
using Newtonsoft.Json;

namespace Obsavio.Grpc;

public class ApiObserver: GrpcObserver<Api.ApiClient>
{
    public ApiObserver()
    {
        _client = ObsavioGrpcClientFactory.GetApiClient();
    }
    
    public event EventHandler<VaultObjectsChangedEventArgs> OnVaultObjectsChanged; 
    /// <summary>
    /// Reads change messages until the stream ends or the token is cancelled, raising one event per
    /// message.
    /// </summary>
    protected override async Task Monitor(CancellationToken cancellationToken)
    {
        try
        {
            // The call is declared inside the try block, so it is disposed when that block is
            // left, before the catch runs.
            using var call = _client.SubscribeUpdateVaultObjects(new Empty());
            while (await call.ResponseStream.MoveNext(cancellationToken))
            {
                var vaultObjectsChangedMessage = call.ResponseStream.Current;
                // The Select runs lazily, so the JSON is deserialized again on every enumeration
                // by a handler.
                OnVaultObjectsChanged?.Invoke(this,
                    new VaultObjectsChangedEventArgs
                    {
                        ChangedVaultObjects = vaultObjectsChangedMessage.VaultObjects.Select(vo =>
                            new ChangedVaultObject
                            {
                                ChangeType = (VaultObjectChangeType)vo.ChangeType,
                                CredId = new Obsavio.Data.Credentials.CredID(vo.CredId),
                                VaultObject =
                                    JsonConvert.DeserializeObject<DecryptedVaultObject>(vo.VaultObject,
                                        new JsonSerializerSettings
                                        {
                                            Converters = new List<JsonConverter>(new[]
                                            {
                                                DecryptedVaultObject.DecryptedVaultObjectDeserializer
                                            })
                                        }),
                                UserId = new(vo.UserId)
                            })
                    });
            }
        }
        catch (Exception e)
        {
            // This catch is reached by a failed read or by a handler that throws while it is
            // invoked.
            Resubscribe(cancellationToken);
        }
    }

}

/// <summary>
/// ChangedVaultObjects is a lazy sequence; call ToList once before enumerating it more than once.
/// </summary>
public class VaultObjectsChangedEventArgs : EventArgs
{
    public IEnumerable<ChangedVaultObject> ChangedVaultObjects;
}
