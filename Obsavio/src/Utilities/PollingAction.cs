/*
 * Runs an action once after a start delay and then repeatedly at a fixed period. Ticks come from
 * the project's cancellable Timer, whose Elapsed event routes into the same virtual TimerExpired
 * hook, so subclasses change every run by overriding it. Stop cancels further ticks.
 */
using Obsavio.Logging;
using System;
using System.Threading.Tasks;

namespace Obsavio.Utilities
{
    internal class PollingAction
    {
        private readonly Timer timer;
        protected Action Action;

        internal PollingAction(Action action)
        {
            Action = action;
            timer = new Timer();
            timer.Elapsed += TimerElapsed;
        }

        internal virtual async Task StartAndWait(TimeSpan delay, TimeSpan period)
        {
            timer.Interval = period;

            await Task.Delay(delay).ConfigureAwait(false);
            // The first run happens inline after the delay, and the timer starts only when it
            // returns, so the next run comes at least one period later.
            TimerExpired(null);

            timer.Start();
        }

        internal virtual async Task StartAsync(TimeSpan delay, TimeSpan period)
        {
            // StartNew returns the outer task, which completes once StartAndWait reaches its first
            // await, so this does not wait for the delay or the first run.
            await Task.Factory.StartNew(() => StartAndWait(delay, period));
        }

        private void TimerElapsed(object sender, EventArgs e)
        {
            TimerExpired(null);
        }

        internal void Stop()
        {
            timer.Stop();
        }

        protected virtual void TimerExpired(object state)
        {
            Action();
        }
    }
}
