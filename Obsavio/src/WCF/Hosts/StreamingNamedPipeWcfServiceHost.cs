/*
 * Derives from NamedPipeWcfServiceHost, forwarding the service and address to it and overriding
 * InitSelfHost once more.
 */
using System.ServiceModel;
using Obsavio.Logging;

namespace Obsavio.WCF.Hosts
{
    internal class StreamingNamedPipeWcfServiceHost<T> : NamedPipeWcfServiceHost<T>
    {
        public StreamingNamedPipeWcfServiceHost(WcfService service, string address) : base(service, address) { }

        protected override void InitSelfHost()
        {
        }

    }
}
