using System;
using System.ServiceModel;
using System.Threading.Tasks;
using Obsavio.Utilities;

namespace Obsavio.WCF
{
    internal abstract partial class AutoReloadWcfClient<T>
    {
        /// <summary>
        /// How long to wait before trying again when the service could not be reached.
        /// </summary>
        private static readonly TimeSpan ReloadRetryDelay = TimeSpan.FromSeconds(1);

        private readonly object reloadLocker = new object();
        private DelayedAction reloadRetry;

        /// <summary>
        /// Loads the service in the background, so that MakeIpcService hands back its task at once
        /// while the service is not there yet.
        /// </summary>
        private void ReloadService()
        {
            Task.Run(LoadService);
        }

        /// <summary>
        /// Builds a new channel from the factory and endpoint and opens it. On success it becomes the
        /// Service, OnReload runs and the task of MakeIpcService completes; a closed or faulted
        /// channel reloads it. On failure the task is left pending and the load is retried after
        /// <see cref="ReloadRetryDelay"/>.
        /// </summary>
        private void LoadService()
        {
            lock (this.reloadLocker)
            {
                // Another load got there first (MakeIpcService called twice before the service came).
                if (this.tcs.Task.IsCompleted && this.Service is ICommunicationObject { State: CommunicationState.Opened })
                {
                    return;
                }

                // A completed task belongs to the channel that just closed: later callers wait for
                // the new one.
                if (this.tcs.Task.IsCompleted)
                {
                    this.tcs.Reset();
                }

                // The channel being replaced is let go first, so its own Closed after a Faulted does
                // not load a second one.
                if (this.Service is ICommunicationObject previous)
                {
                    LetGo(previous);
                }

                T channel = default;
                try
                {
                    channel = this.factory.CreateChannel(this.endpointAddress);
                    var communicationObject = (ICommunicationObject)channel;
                    communicationObject.Open();
                    communicationObject.Closed += WcfClient_ClosedOrFaulted;
                    communicationObject.Faulted += WcfClient_ClosedOrFaulted;

                    this.Service = channel;
                    OnReload();
                    this.tcs.TrySetResult(channel);
                }
                catch (Exception e) when (e is CommunicationException or TimeoutException or ObjectDisposedException or InvalidOperationException)
                {
                    Log.Debug($"Could not load {typeof(T).Name}, retrying: {e.Message}");
                    if (channel is ICommunicationObject failed)
                    {
                        LetGo(failed);
                    }
                    this.reloadRetry ??= new DelayedAction(LoadService);
                    this.reloadRetry.Schedule(ReloadRetryDelay);
                }
            }
        }

        /// <summary>Detaches the reload handlers from a channel and aborts it.</summary>
        private void LetGo(ICommunicationObject channel)
        {
            channel.Closed -= WcfClient_ClosedOrFaulted;
            channel.Faulted -= WcfClient_ClosedOrFaulted;
            channel.Abort();
        }
    }
}
