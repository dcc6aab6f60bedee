using System.ServiceModel;

namespace Obsavio.WCF
{
    /// <summary>
    /// Base of every callback contract; it has no operations of its own.
    /// </summary>
    [ServiceContract(Namespace = "http://obsavioUiService", Name = "IIpcServiceCallback")]
    internal interface IIpcServiceCallback
    {
    }
}
