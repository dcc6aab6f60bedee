/*
 * Base for services that hold six callback channels, each readable by anyone but set only by
 * subclasses. The nested handler wraps an async call so that a failure is reported before it is
 * rethrown.
 */
using System;
using System.Threading.Tasks;
using Obsavio.CloudClient;
using Obsavio.Logging;
using Obsavio.WCF.IPC;

namespace Obsavio.WCF
{
    internal abstract class WcfService
    {
        public ITrayAppCallback TrayAppCallback { get; protected set; }

        public IUiServiceCallback UIServiceCallback { get; protected set; }

        public IApiCallbackServiceCallback ApiCallbackServiceCallback { get; protected set; }

        public IBluetoothServiceCallback BluetoothServiceCallback { get; protected set; }

        public IPreferencesServiceCallback PreferencesServiceCallback { get; protected set; }

        public ICredProvServiceCallback CredProvServiceCallback { get; protected set; }

        /// <summary>
        /// Holds one async call and can run it any number of times; each SafelyCall invokes the
        /// delegate afresh.
        /// </summary>
        protected class AsyncSafeWcfHandler<T>
        {
            private readonly Func<Task<T>> call;

            public AsyncSafeWcfHandler(Func<Task<T>> call)
            {
                this.call = call;
            }

            public async Task<T> SafelyCall()
            {
                try
                {
                    return await this.call.Invoke();
                }
                catch (Exception ex)
                {
                    // The report is awaited before the rethrow, so the caller sees the failure
                    // only after sending ends, and an exception from sending would surface in its
                    // place.
                    await new AnonReportSender().SendExceptionReport(ex, "wcf", 0, null, true);
                    // A bare throw rethrows the original exception with its stack trace intact.
                    throw;
                }
            }
        }
    }
}
