using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Security;
using System.Threading.Tasks;
using Obsavio.CloudClient;
using Obsavio.Logging;
using Obsavio.Utilities;
using static Obsavio.Logging.Log;

namespace Obsavio.WCF
{
    /// <summary>
    /// Namespace for data contracts.
    /// </summary>
    internal static class WcfDefs
    {
        /// <summary>
        /// This must equal the Namespace string in every DataContract attribute in IPC.
        /// </summary>
        public const string NAMESPACE = "http://obsavioUiService";
        /// <summary>
        /// 1073741824 bytes is 2^30, which is 1 GiB.
        /// </summary>
        public const int STREAMING_MESSAGE_SIZE = 1073741824; //1gb
        
        private static readonly Logger logger = GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// These exceptions mean the other end of the pipe has gone away. They are swallowed; any
        /// other exception propagates.
        /// </summary>
        private static readonly List<Type> allowedWcfExceptionTypes = new List<Type>()
        {
            typeof(MessageSecurityException),
            typeof(System.ServiceModel.CommunicationObjectAbortedException),
            typeof(System.ServiceModel.CommunicationObjectFaultedException),
            typeof(System.ObjectDisposedException),
            typeof(System.ServiceModel.FaultException),
            typeof(System.IO.FileLoadException)
        };

        private static Func<Exception, bool> Matcher
        {
            get
            {
                // The check works in both directions. An exception matches if it is a subtype of a
                // listed type, for example FaultException<T> under FaultException, or if it is a
                // base of one, so a plain Exception also matches.
                return (e) => allowedWcfExceptionTypes.Any(t => e.GetType().IsAssignableFrom(t) || t.IsAssignableFrom(e.GetType()));
            }
        }

        /// <summary>
        /// Makes WCF callbacks resilient to the remote pipe closing.
        /// </summary>
        /// <param name="func">Method wrapped.</param>
        public static void SafeCallback(Action func)
        {
            try
            {
                func.Invoke();
            }
            catch (Exception e) when (Matcher(e)) { } // client has disconnected and shut down WCF host
        }

        /// <summary>
        /// Makes async WCF callbacks resilient to the remote pipe closing, and schedules a timeout that triggers after the given TimeSpan.
        /// </summary>
        /// <param name="func">Method wrapped.</param>
        /// <param name="failAfter">How long until the failure handler is triggered automatically.</param>
        public static async void SafeCallbackWithTimeout<T>(Func<Task<T>> func, TimeSpan failAfter)
        {
            // The timeout throws on the scheduler's thread, not inside the awaited call. This
            // overload's filter does not test for that message, so the timeout never ends the
            // await.
            var failTimeout = new DelayedAction(() => { throw new TimeoutException("SafeCallbackWithTimeoutTriggered"); });
            // The timer starts before the call, so the time allowed includes the time spent
            // starting the call.
            failTimeout.Schedule(failAfter);

            try
            {
                await func.Invoke();
                // Cancelling after the await stops the timeout from firing once the call has
                // returned.
                failTimeout.Cancel();
            }
            catch (Exception e) when (Matcher(e))
            {
                failTimeout.Cancel();
            } // client has disconnected and shut down WCF host
        }

        /// <summary>
        /// Makes WCF funcs resilient to the remote pipe closing.
        /// </summary>
        /// <param name="func">Method wrapped.</param>
        /// <param name="failvalue">Value to return if the call fails.</param>
        public static T SafeCallback<T>(Func<T> func, T failvalue)
        {
            try
            {
                return func.Invoke();
            }
            catch (Exception e) when (Matcher(e))
            {
                return failvalue;
            } // client has disconnected and shut down WCF host
        }

        /// <summary>
        /// Makes async WCF callbacks resilient to the remote pipe closing, and schedules a timeout that triggers after the given TimeSpan.
        /// </summary>
        /// <param name="func">Method wrapped.</param>
        /// <param name="failAfter">How long until the failure handler is triggered automatically.</param>
        /// <param name="failvalue">Value to return if the call fails.</param>
        public static async Task<T> SafeCallbackWithTimeout<T>(Func<Task<T>> func, T failvalue, TimeSpan failAfter)
        {
            // The same thrown TimeoutException is used here, but this overload's filter also
            // catches it by its message text.
            var failTimeout = new DelayedAction(() => { throw new TimeoutException("SafeCallbackWithTimeoutTriggered"); });
            failTimeout.Schedule(failAfter);

            try
            {
                // Non-matching exceptions reach the caller and leave the timeout still scheduled.
                var retval = await func.Invoke();
                failTimeout.Cancel();
                return retval;
            }
            catch (Exception e) when (Matcher(e) || e.Message == "SafeCallbackWithTimeoutTriggered")
            {
                failTimeout.Cancel();
                return failvalue;
            } // client has disconnected and shut down WCF host
        }
    }
}
