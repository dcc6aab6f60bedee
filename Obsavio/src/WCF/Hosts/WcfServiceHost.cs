/*
 * Base for service hosts. It keeps the WcfService and address given at construction and exposes
 * that service's six callback channels as read-only properties. Subclasses must supply
 * InitSelfHost.
 */
using System;
using System.Reflection;
using System.ServiceModel;
using Obsavio.Logging;
using static Obsavio.Logging.Log;

namespace Obsavio.WCF.Hosts
{
    internal abstract class WcfServiceHost<T>
    {
        #region Logging
        private static readonly Logger log = GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        /// <summary>
        /// Set only in the constructor and never checked, so a null service makes every callback
        /// property below throw when read.
        /// </summary>
        protected readonly WcfService serviceRef;
        protected readonly string address;

        protected abstract void InitSelfHost();

        /// <summary>
        /// Each callback property reads through to serviceRef on every access, so it reflects
        /// whatever the service holds at that moment, not a value captured when the host was built.
        /// </summary>
        public ITrayAppCallback TrayAppCallback => this.serviceRef.TrayAppCallback;

        public IUiServiceCallback UiServiceCallback => this.serviceRef.UIServiceCallback;

        public IApiCallbackServiceCallback ApiCallbackServiceCallback => this.serviceRef.ApiCallbackServiceCallback;

        public IBluetoothServiceCallback BluetoothServiceCallback => this.serviceRef.BluetoothServiceCallback;

        public IPreferencesServiceCallback PreferencesServiceCallback => this.serviceRef.PreferencesServiceCallback;

        public ICredProvServiceCallback CredProvServiceCallback => this.serviceRef.CredProvServiceCallback;

        /// <summary>
        /// Protected, so only a subclass can construct a host.
        /// </summary>
        protected WcfServiceHost(WcfService service, string address)
        {
            this.serviceRef = service;
            this.address = address;
        }

        public void StartServer()
        {
            
        }

        private void UnknownMessageReceived(object sender, UnknownMessageReceivedEventArgs e)
        {
        }

        private void SelfHost_Faulted(object sender, EventArgs e)
        {
           
        }

        public void StopServer()
        {
          
        }
    }
}
