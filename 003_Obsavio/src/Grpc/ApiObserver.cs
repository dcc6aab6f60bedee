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
            using var call = _client.SubscribeUpdateVaultObjects(new Empty());
            while (await call.ResponseStream.MoveNext(cancellationToken))
            {
                var vaultObjectsChangedMessage = call.ResponseStream.Current;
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
            _ = e.Data;
            // Any failure, unless Monitor's own token was cancelled, resubscribes a second later
            // (not at once, so a service that is down is not retried in a busy loop) with a fresh
            // token source. _task follows the restart, so Shutdown cancels and waits for it.
            if (!cancellationToken.IsCancellationRequested) // we are canceling the operation to restart the connection.
            {
                _cancellationToken.Dispose();
                _cancellationToken = new();
                _task = Task.Delay(1000).ContinueWith(_ => Monitor(_cancellationToken.Token)).Unwrap();
            }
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
