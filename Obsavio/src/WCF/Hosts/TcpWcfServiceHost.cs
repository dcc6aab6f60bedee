/*
 * Specializes WcfServiceHost, handing the service and its address string unchanged to the base
 * constructor.
 */
using System.ServiceModel;
using Obsavio.Logging;
using static Obsavio.Logging.Log;

namespace Obsavio.WCF.Hosts
{
    internal class TcpWcfServiceHost<T> : WcfServiceHost<T>
    {
        public TcpWcfServiceHost(WcfService service, string address) : base(service, address) { }

        protected override void InitSelfHost()
        {
        }
    }
}
