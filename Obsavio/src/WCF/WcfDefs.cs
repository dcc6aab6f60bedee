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
                // An exception matches if it is a listed type or a subtype of one, for example
                // FaultException<T> under FaultException; a base such as a plain Exception does not.
                return (e) => allowedWcfExceptionTypes.Any(t => t.IsAssignableFrom(e.GetType()));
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
            // The timeout fails the awaited call with this message, which the filter catches, so
            // a hung call ends when the timeout fires.
            var timedOut = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            var failTimeout = new DelayedAction(() => { timedOut.TrySetException(new TimeoutException("SafeCallbackWithTimeoutTriggered")); });
            // The timer starts before the call, so the time allowed includes the time spent
            // starting the call.
            failTimeout.Schedule(failAfter);

            try
            {
                await await Task.WhenAny(func.Invoke(), timedOut.Task);
            }
            catch (Exception e) when (Matcher(e) || e.Message == "SafeCallbackWithTimeoutTriggered")
            {
            } // client has disconnected and shut down WCF host
            finally
            {
                // Cancelling once the call has ended, however it ended, stops the timeout from
                // firing later.
                failTimeout.Cancel();
            }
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
            // The same timeout fails the awaited call, and the filter catches it by its message text.
            var timedOut = new TaskCompletionSource<T>(TaskCreationOptions.RunContinuationsAsynchronously);
            var failTimeout = new DelayedAction(() => { timedOut.TrySetException(new TimeoutException("SafeCallbackWithTimeoutTriggered")); });
            failTimeout.Schedule(failAfter);

            try
            {
                // Non-matching exceptions reach the caller; the timeout is cancelled for them too.
                return await await Task.WhenAny(func.Invoke(), timedOut.Task);
            }
            catch (Exception e) when (Matcher(e) || e.Message == "SafeCallbackWithTimeoutTriggered")
            {
                return failvalue;
            } // client has disconnected and shut down WCF host
            finally
            {
                failTimeout.Cancel();
            }
        }
    }
}
