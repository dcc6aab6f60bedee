using System.ServiceModel;

namespace Obsavio.WCF
{
    /// <summary>
    /// The service through which vault changes are pushed to <see cref="IApiCallbackServiceCallback"/>;
    /// it has no operations of its own.
    /// </summary>
    [ServiceContract(Namespace = "http://obsavioUiService", Name = "IApiCallbackService", CallbackContract = typeof(IApiCallbackServiceCallback))]
    internal interface IApiCallbackService : IIpcService
    {
    }
}
