/*
 * Specializes WcfServiceHost for one service and address, passing both unchanged to the base
 * constructor.
 */
using System.Net.Security;
using System.ServiceModel;
using Obsavio.Logging;

namespace Obsavio.WCF.Hosts
{
    internal class NamedPipeWcfServiceHost<T> : WcfServiceHost<T>
    {
        public NamedPipeWcfServiceHost(WcfService service, string address) : base(service, address) { }

        protected override void InitSelfHost()
        {
        }
    }
}
