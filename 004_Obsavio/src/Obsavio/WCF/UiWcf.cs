using System;
using System.Collections.Generic;
using System.ServiceModel;
using Obsavio.WCF;
using Obsavio.Utilities;
using System.Threading.Tasks;

namespace Obsavio.WCF
{
    /// <summary>
    /// Request/reply service; the server calls back through ICredProvServiceCallback on the same
    /// session.
    /// </summary>
    [ServiceContract(
        Name = "ICredProvService",
        Namespace = "http://obsavioUiService",
        CallbackContract = typeof(ICredProvServiceCallback)
    )]
    internal interface ICredProvService : IIpcService
    {
        [OperationContract(Name = "GetUsers", IsOneWay = false)]
        IEnumerable<string> GetUserNames();

        [OperationContract(Name = "NotifyOfUnlock", IsOneWay = false)]
        void NotifyOfUnlock(bool withPassword);

        /// <summary>
        /// Declared as a Task so the client can await it; on the wire it is still one request/reply
        /// operation.
        /// </summary>
        [OperationContract(Name = "GetInRangeData", IsOneWay = false)]
        Task<IEnumerable<CredProvData>> GetInRangeData();

        /// <summary>
        /// Exception is sent as a data contract parameter, so it must be serializable.
        /// </summary>
        [OperationContract(Name = "SendException", IsOneWay = false)]
        void SendException(string tag, Exception e);
    }

    [ServiceContract(Name = "ICredProvServiceCallback", Namespace = "http://obsavioUiService")]
    internal interface ICredProvServiceCallback : IIpcServiceCallback
    {
        /// <summary>
        /// One-way, so the server does not block waiting for the client to handle in-range updates.
        /// </summary>
        [OperationContract(Name = "UpdateInRange", IsOneWay = true)]
        void UpdateInRange([MessageParameter(Name = "inRangeData")] IEnumerable<CredProvData> inRangeData);
    }

    /// <summary>
    /// Base contract; OpenServiceCallbacks and ShutdownServiceCallbacks are one-way and return
    /// before the server has handled them.
    /// </summary>
    [ServiceContract(Name = "IIpcService", Namespace = "http://obsavioUiService", CallbackContract = typeof(IIpcServiceCallback))]
    internal interface IIpcService {
        [OperationContract(Name = "OpenServiceCallbacks", IsOneWay = true)]
        void OpenServiceCallbacks();

        [OperationContract(Name = "ShutdownServiceCallbacks", IsOneWay = true)]
        void ShutdownServiceCallbacks();
    }
}
