using System;
using System.ServiceModel;
using System.Threading.Tasks;
using Obsavio.Logging;
using Obsavio.Utilities;

namespace Obsavio.WCF
{
    internal abstract partial class AutoReloadWcfClient<T>
    {
        #region Logging
        /// <summary>
        /// The logger is static, so it is shared by every closed generic and every subclass; a
        /// prefix set through it applies to all of them.
        /// </summary>
        protected static readonly Logger Log = Logging.Log.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        private ChannelFactory<T> factory = null;
        private EndpointAddress endpointAddress = null;
        //Task Completion Source (used for TAP pattern), but will reset when the service is closed/faulted.
        private ResettableTaskCompletionSource<T> tcs = null;

        protected abstract EndpointAddress Endpoint { get; }
        protected abstract ChannelFactory<T> Factory { get; }

        protected virtual void OnReload()
        {
        }

        /// <summary>
        /// Wait for service to be available and then return it. The service will be available immediately after Task is awaited if it was already made previously.
        /// </summary>
        /// <returns>Task of the WcfService (if available).</returns>
        internal Task<T> MakeIpcService()
        {
            // The completion source is created lazily on first use and then kept, so every caller
            // awaits the same task.
            if (this.tcs == null)
            {
                this.tcs = new ResettableTaskCompletionSource<T>();
            }
            // A service that is already built is handed back without touching the factory.
            if (this.Service != null)
            {
                return this.tcs.Task;
            }
            // Endpoint and Factory are read only once, because each read of those properties
            // builds a new object.
            if (this.factory == null)
            {
                this.endpointAddress = this.Endpoint;
                this.factory = this.Factory;
            }
            ReloadService();
            return this.tcs.Task;
        }

        /// <summary>
        /// Handler for the WCF client closing or faulting.
        /// Causes a reload of the service.
        /// </summary>
        /// <param name="sender">WCF client.</param>
        /// <param name="e">Args.</param>
        private void WcfClient_ClosedOrFaulted(object sender, EventArgs e)
        {
            // Closing and faulting both lead to a reload, so the client rebuilds itself instead of
            // staying dead.
            ReloadService();
        }

        /// <summary>
        /// This stays null until the first successful load, and MakeIpcService uses that to decide
        /// whether to load.
        /// </summary>
        protected T Service { get; set; }
        public object Context { get; set; }
    }
}
