/*
 * Subscribes to in-range credential data and raises UpdateInRange with each message's entries
 * projected into CredProvData. IsCompleted becomes true after the first message or the first
 * failure, so a caller can tell that at least one result or error has arrived. This class never
 * sets it back to false.
 */
using Obsavio.Data;
using Google.Protobuf.WellKnownTypes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;

namespace Obsavio.Grpc;

/// <summary>
/// DataMember names match the property names; the contract travels in ICredProvService's
/// GetInRangeData and UpdateInRange.
/// </summary>
[DataContract(Namespace = "http://obsavioUiService", Name = "CredProvData")]
internal class CredProvData
{
    [DataMember(Name = "Username")]
    public string Username { get; set; }
    [DataMember(Name = "Password")]
    public string Password { get; set; }
    [DataMember(Name = "InRange")]
    public bool InRange { get; set; }
    [DataMember(Name = "DeviceUnlockEnabled")]
    public bool DeviceUnlockEnabled { get; set; }
}

internal class UpdateInRangeEventArgs : EventArgs
{
    public IEnumerable<CredProvData> InRangeData;
}

internal class CredentialProviderObserver : GrpcObserver<CredentialProvider.CredentialProviderClient>
{
    public event EventHandler<UpdateInRangeEventArgs> UpdateInRange;

    public bool IsCompleted { get; set; }

    public CredentialProviderObserver() : base()
    {
        _client = ObsavioGrpcClientFactory.GetCredentialProviderClient();
    }

    protected override async Task Monitor(CancellationToken cancellationToken)
    {
        try
        {
            using (var call = _client.SubscribeGetInRangeData(new Empty()))
            {
                while (await call.ResponseStream.MoveNext(cancellationToken))
                {
                    var responseMessage = call.ResponseStream.Current;
                    UpdateInRange?.Invoke(this, new()
                    {
                        InRangeData = responseMessage.Data.Select((cpd) =>
                        {
                            return new CredProvData()
                            {
                                InRange = cpd.InRange,
                                Password = cpd.Password,
                                Username = cpd.Username
                            };
                        })
                    });

                    // This is set after the handlers return, so a handler running during the first
                    // update still sees the previous value.
                    IsCompleted = true;
                }
            }

        }
        catch (Exception ex)
        {
            // Set before resubscribing so that a failure also counts as completion.
            IsCompleted = true;
            Resubscribe(cancellationToken);
        }
    }
}
