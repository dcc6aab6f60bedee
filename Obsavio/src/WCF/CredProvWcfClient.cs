/*
 * Connects to ICredProvService through a duplex channel on the local machine, supplying the
 * endpoint and factory that AutoReloadWcfClient reads when it first builds the channel.
 */
using System;
using System.ServiceModel;
using System.Security.Principal;
using Obsavio.Data;
using Obsavio.Logging;

namespace Obsavio.WCF
{
    internal class CredProvWcfClient : AutoReloadWcfClient<ICredProvService>
    {
        public CredProvWcfClient()
        {
            // Log is static for each closed client type, so every CredProvWcfClient shares one
            // logger and the most recently built client's random prefix applies to all of them.
            Log.LogPrefix = new Random().Next().ToString();
        }

        protected override EndpointAddress Endpoint
        {
            get
            {
                return new EndpointAddress("net.pipe://localhost/CredProvHost/CredProvHost");
            }
        }

        protected override ChannelFactory<ICredProvService> Factory
        {
            get
            {
                // Context becomes the callback instance, so it must be set before MakeIpcService
                // first reads Factory.
                return new DuplexChannelFactory<ICredProvService>(new InstanceContext(this.Context),
                        new NetNamedPipeBinding(NetNamedPipeSecurityMode.Transport),
                        this.Endpoint
                        );
            }
        }
    }
}
