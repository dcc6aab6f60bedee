/*
 * Duplex IPC contract for a credential-provider client. The client asks for user names, reports
 * unlocks, fetches in-range data and forwards exceptions. The service pushes in-range updates back
 * through the callback contract.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;
using Obsavio.Grpc;

namespace Obsavio.WCF
{
    [ServiceContract(Namespace = "http://obsavioUiService", Name = "ICredProvService", CallbackContract = typeof(ICredProvServiceCallback))]
    internal interface ICredProvService : IIpcService
    {
        /// <summary>
        /// On the wire this operation is GetUsers, so the C# method name can change but the Name
        /// cannot.
        /// </summary>
        [OperationContract(IsOneWay = false, Name = "GetUsers")]
        IEnumerable<string> GetUserNames();

        [OperationContract(IsOneWay = false)]
        void NotifyOfUnlock(bool withPassword);

        [OperationContract(IsOneWay = false)]
        Task<IEnumerable<CredProvData>> GetInRangeData();

        [OperationContract(IsOneWay = false)]
        void SendException(string tag, System.Exception e);
    }

    [ServiceContract(Namespace = "http://obsavioUiService", Name="ICredProvServiceCallback")]
    internal interface ICredProvServiceCallback : IIpcServiceCallback
    {
        // HACK: DO NOT CHANGE THIS NAME AGAIN
        //
        // see: SendInRangeData
        [OperationContract(IsOneWay = true, Name = "UpdateInRange")]
        void UpdateInRange([MessageParameter(Name = "inRangeData")] IEnumerable<CredProvData> inRangeData);
    }
}
