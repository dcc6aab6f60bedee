/*
 * Connects to ITrayAppService through a local duplex channel, and on each reload opens the channel
 * and passes the current Windows user to the service.
 */
using System.ServiceModel;
using System.Security.Principal;
using Obsavio.Data;
using Obsavio.Logging;

namespace Obsavio.WCF
{
    internal class TrayAppWcfClient : AutoReloadWcfClient<ITrayAppService>
    {
        protected override EndpointAddress Endpoint
        {
            get
            {
                return new EndpointAddress("net.pipe://localhost/ObsavioTrayAppHost/ObsavioTrayAppHost");
            }
        }

        protected override ChannelFactory<ITrayAppService> Factory
        {
            get
            {
                // Context is wrapped as the callback instance, so it must be set before the
                // factory is first built.
                return new DuplexChannelFactory<ITrayAppService>(new InstanceContext(this.Context),
                        new NetNamedPipeBinding(NetNamedPipeSecurityMode.Transport),
                        this.Endpoint
                        );
            }
        }

        /// <summary>
        /// Runs after a reload and calls Service directly, so Service must already hold the new
        /// channel when this runs.
        /// </summary>
        protected override void OnReload()
        {
            this.Service.Open();
            this.Service.SetCurrentWindowsUser(WindowsUserName.GetCurrent());
        }
    }
}
