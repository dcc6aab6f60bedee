/*
 * Declares static fields, shared by every instance, for an IBrowserAuthService channel factory and
 * its endpoint address.
 */
using System.ServiceModel;

namespace Obsavio.WCF
{
    internal class BrowserAuthWcfClient
    {
        private static System.ServiceModel.Channels.IChannelFactory<IBrowserAuthService> npFactory;
        private static System.ServiceModel.EndpointAddress endpointAddress;
    }
}
