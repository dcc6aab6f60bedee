/*
 * Declares the duplex UI contract. ValidateWindowsCredentials answers asynchronously with a
 * ValidateCredentialsResponse, and the service can notify the client through the one-way
 * ServiceShutdown callback.
 */
using Obsavio.Security;
using System.ServiceModel;
using System.Threading.Tasks;

namespace Obsavio.WCF
{
    [ServiceContract(Namespace = "http://obsavioUiService", Name = "IUiService", CallbackContract = typeof(IUiServiceCallback))]
    internal interface IUiService : IIpcService
    {
        [OperationContract(Name = "ValidateWindowsCredentials", IsOneWay = false)]
        Task<ValidateCredentialsResponse> ValidateWindowsCredentials(Data.WindowsUserName windowsUsername, string windowsPassword);
    }

    [ServiceContract]
    internal interface IUiServiceCallback : IIpcServiceCallback
    {
        [OperationContract(Name = "ServiceShutdown", IsOneWay = true)]
        void ServiceShutdown();
    }
}
