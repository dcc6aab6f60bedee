using System;
using System.Reflection;
using Obsavio.Logging;
using static Obsavio.Logging.Log;

namespace Obsavio.Utilities
{
    /// <summary>
    /// A container for DelayedActions which cancels the scheduled delayed action once a certain number of attempts to schedule it has been reached.
    /// </summary>
    internal class ThreshholdDelayedActionContainer<T> : IDelayedAction where T : DelayedAction
    {
        /// <summary>
        /// This is the number of Schedule calls allowed while already scheduled before the pending
        /// run is cancelled.
        /// </summary>
        private readonly int threshhold;
        private int attemptedStarts;

        public T DelayedAction { get; }

        public bool Scheduled
        {
            get
            {
                return this.DelayedAction.Scheduled;
            }
        }

        public DateTime TimeScheduledToRun
        {
            get
            {
                return this.DelayedAction.TimeScheduledToRun;
            }
        }
        
        #region Logging
        private static readonly Logger log = GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        public ThreshholdDelayedActionContainer(T delayedAction, int threshhold)
        {
            this.DelayedAction = delayedAction;
            this.threshhold = threshhold;
            this.attemptedStarts = 0;
        }

        public bool Schedule(TimeSpan delay)
        {
            if (this.DelayedAction.Scheduled)
            {
                // With threshhold 2, the first two repeat calls only count; the third cancels and
                // reschedules, which resets the timer.
                if (this.attemptedStarts++ >= this.threshhold)
                {
                    this.DelayedAction.Cancel();
                }
            }
            else
            {
                // Nothing is pending: the last run has fired or was cancelled, so the count starts
                // again.
                this.attemptedStarts = 0;
            }
            // DelayedAction.Action can be set only once, so this wrapper takes effect only for a
            // delayed action built without one; it calls the action that was there before it.
            var action = this.DelayedAction.Action;
            this.DelayedAction.Action = () =>
            {
                action?.Invoke();
                // If it runs at all, reset the count for next time
                this.attemptedStarts = 0;
            };

            // After a cancel, this schedules the new delay. Otherwise it returns false while a run
            // is pending.
            return this.DelayedAction.Schedule(delay);
        }

        public bool Schedule(DateTime timeToRun)
        {
            return this.Schedule(timeToRun - DateTime.Now);        
        }

        public void Cancel()
        {
            this.DelayedAction.Cancel();
            // Cancelling resets the count, so the threshold starts again from zero.
            this.attemptedStarts = 0;
        }
    }
}
