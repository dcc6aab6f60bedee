/*
 * A repeating timer built on cancellation. Start waits one Interval, then loops, raising Elapsed
 * on the thread pool and waiting Interval between ticks, until Stop or Dispose cancels the source.
 * Each tick awaits its handler before the next delay, so the period runs from the end of one
 * handler to the start of the next.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Obsavio.Utilities
{
    internal sealed class Timer : CancellationTokenSource, IDisposable
    {
        internal delegate void ElapsedEventHandler(object sender, EventArgs args);
        internal event ElapsedEventHandler Elapsed;

        internal TimeSpan Interval { get; set; }

        public void Start()
        {
            // The handler list is captured as state when Start runs, so subscribers added later
            // are not raised by this loop.
            var _ = Task.Delay(Interval, Token).ContinueWith(async (t, s) =>
            {
                var eventHandler = (ElapsedEventHandler)s;
                while (true)
                {
                    // Cancellation is checked only between ticks. A cancel before the first delay
                    // ends skips the loop entirely, because of OnlyOnRanToCompletion.
                    if (IsCancellationRequested)
                        break;
                    await Task.Run(() => eventHandler(this, new EventArgs()));
                    await Task.Delay(Interval);
                }
            },
            Elapsed, CancellationToken.None,
            TaskContinuationOptions.OnlyOnRanToCompletion | TaskContinuationOptions.ExecuteSynchronously, TaskScheduler.Default);
        }

        /// <summary>
        /// A cancelled source stays cancelled, so once stopped, a later Start never reaches its
        /// continuation.
        /// </summary>
        public void Stop()
        {
            Cancel();
        }

        public void Dispose()
        {
            Cancel();
        }
    }
}
