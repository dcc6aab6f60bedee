namespace Obsavio.Grpc
{
    /// <summary>
    /// Base for one long-lived gRPC stream. Subclasses set _client in their constructor before
    /// Startup is called.
    /// </summary>
    public abstract class GrpcObserver<T>
    {
        protected T _client;
        protected CancellationTokenSource _cancellationToken;
        protected Task _task;

        /// <summary>
        /// Startup must run before Shutdown, because Shutdown uses _cancellationToken and _task
        /// without checking them.
        /// </summary>
        public void Startup()
        {
            _cancellationToken = new CancellationTokenSource();
            _task = Task.Run(() =>
            {
                return Monitor(_cancellationToken.Token);
            });
        }

        public void Shutdown()
        {
            _cancellationToken.Cancel();
            // Waits at most 10 seconds, then returns even if Monitor has not finished.
            _task.Wait(10000);
        }

        protected virtual async Task Monitor(CancellationToken cancellationToken)
        {
        }

        /// <summary>
        /// Called when Monitor fails: unless Monitor's own token was cancelled, resubscribes a
        /// second later (not at once, so a service that is down is not retried in a busy loop) with
        /// a fresh token source. _task follows the restart, so Shutdown cancels and waits for it.
        /// </summary>
        protected void Resubscribe(CancellationToken cancellationToken)
        {
            if (!cancellationToken.IsCancellationRequested) // we are canceling the operation to restart the connection.
            {
                _cancellationToken.Dispose();
                _cancellationToken = new();
                _task = Task.Delay(1000).ContinueWith(_ => Monitor(_cancellationToken.Token)).Unwrap();
            }
        }
    }
}
