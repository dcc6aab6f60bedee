/*
 * Base IPC contract with one-way calls that open and shut down the service's callback channel. The
 * Bluetooth and credential-provider contracts inherit it.
 */
using System.ServiceModel;

namespace Obsavio.WCF
{
    [ServiceContract(Namespace = "http://obsavioUiService", Name = "IIpcService", CallbackContract = typeof(IIpcServiceCallback))]
    internal interface IIpcService
    {
        [OperationContract(IsOneWay = true)]
        void OpenServiceCallbacks();

        [OperationContract(IsOneWay = true)]
        void ShutdownServiceCallbacks();
    }
}
