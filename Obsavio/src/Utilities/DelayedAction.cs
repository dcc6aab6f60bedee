using System;
using System.Threading;
using System.Threading.Tasks;

namespace Obsavio.Utilities
{
    /// <summary>
    /// Schedule returns false instead of queuing when a run is already pending.
    /// </summary>
    internal interface IDelayedAction
    {
        /// <summary>
        /// Whether a delayed action is scheduled.
        /// </summary>
        bool Scheduled { get; }

        /// <summary>
        /// Returns the time at which the action will be run.
        /// </summary>
        DateTime TimeScheduledToRun { get; }
        
        /// <summary>
        /// Sets a delayed action to be run after a certain amount of time has passed.
        /// If it's not yet scheduled, it overrides the existing task and schedules it.
        /// </summary>
        /// <param name="delay">Delay from current time after which action is to be run.</param>
        /// <returns>True if a new scheduled action is scheduled. False if it's "working" or is already scheduled. </returns>
        bool Schedule(TimeSpan delay);

        /// <summary>
        /// Sets a delayed action to be run at a certain time.
        /// If it's not yet scheduled or working, it overrides the existing task and schedules it.
        /// </summary>
        /// <param name="timeToRun">Time at which action is to be run.</param>
        /// <returns>True if a new scheduled action is scheduled. False if it's "working" or is already scheduled. </returns>
        bool Schedule(DateTime timeToRun);

        /// <summary>
        /// Cancels the delayed action (causes it to be skipped)
        /// </summary>
        void Cancel();

    }


    /// <summary>
    /// This runs an action once after a delay. It can be rescheduled after it fires or is
    /// cancelled. Flags and token are not synchronized.
    /// </summary>
    internal class DelayedAction : IDelayedAction
    {
        public bool Scheduled { get; protected set; }

        public DateTime TimeScheduledToRun { get; protected set; }

        protected Task task;

        private Action action;
        /// <summary>
        /// Sets the <see cref="Action"/> to be called after the <see cref="Schedule(TimeSpan)"/> method's delay.
        /// Can only be set once; later attempts to set it are ignored.
        /// </summary>
        public Action Action
        {
            get { return this.action; }
            set
            {
                // The action is set once only. Later assignments, including null, are ignored.
                if (this.action == null)
                {
                    this.action = value;
                }
            }
        }

        internal DelayedAction(Action action)
        {
            this.Scheduled = false;
            this.Action = action;
            // A token source exists from the start, so Cancel before any Schedule does not hit
            // null.
            this.tokenSource = new CancellationTokenSource();
        }

        internal DelayedAction()
        {
            this.Scheduled = false;
            this.tokenSource = new CancellationTokenSource();
        }

        protected CancellationTokenSource tokenSource;

        public virtual bool Schedule(TimeSpan delay)
        {
            // Scheduling while a run is pending is rejected, so the first delay wins until it
            // fires or is cancelled.
            if (this.Action != null && !this.Scheduled)
            {
                this.Scheduled = true;
                // TimeScheduledToRun is wall-clock time, so a change to the system clock moves it
                // relative to the actual timer.
                this.TimeScheduledToRun = DateTime.Now + delay;
                // Each scheduling gets a fresh token, so an earlier Cancel does not cancel the new
                // run.
                this.tokenSource = new CancellationTokenSource();
                
                this.task = new TaskFactory().StartNew(() =>
                    {
                        // The continuation is not awaited; the outer task finishes as soon as the
                        // delay is set up. A negative delay (a time in the past) waits no time, as
                        // Task.Delay rejects anything below -1 ms and takes -1 ms as forever.
                        Task.Delay(delay < TimeSpan.Zero ? TimeSpan.Zero : delay, this.tokenSource.Token).ContinueWith((t) =>
                        {
                            // A cancelled delay skips the action. Cancel also clears Scheduled
                            // itself.
                            if (!t.IsCanceled && !t.IsFaulted) // whether we were cancelled
                            {
                                // Scheduled is cleared before the action runs, so the action can
                                // schedule the next run.
                                this.Scheduled = false;
                                this.Action.Invoke();
                            }
                        });
                    }, this.tokenSource.Token);
                return true;
            }
            return false;
        }

        public bool Schedule(DateTime timeToRun)
        {
            // A time in the past gives a negative delay, which Schedule runs at once.
            return this.Schedule((timeToRun - DateTime.Now));
        }

        public virtual void Cancel()
        {
            // Only the current token is cancelled. A delay that has already finished runs
            // regardless.
            this.tokenSource.Cancel();
            this.Scheduled = false;
        }
    }

    /// <summary>
    /// Has the Scheduled property of <see cref="DelayedAction"/>, but adds a <see cref="bool"/> <see cref="Working"/>. <see cref="Working"/> is set to true when the <see cref="DelayedAction"/> starts running, and is false
    /// if the object is <see cref="DelayedAction.Cancel()"/>led, or if the action is not set to automatically signal that it's completed. 
    /// This allows actions that call asynchronous operations from their delegates to perform callbacks that signal that the operations are complete, and the DelayedAction<see cref="Working"/> flag is set to false, 
    /// which may cause new instances of <see cref="DelayedAction"/> to be enqueued.
    /// If the scheduling occurs again and <see cref="Scheduled"/>, this has the effect of "rescheduling" the delayed task.
    /// </summary>
    internal class DelayedLongRunningAction : DelayedAction
    {
        /// <summary>
        /// When this is true, Working stays set after the action returns until SignalComplete is
        /// called.
        /// </summary>
        private readonly bool actionWillReportComplete;

        public bool Working { get; private set; }

        /// <summary>
        /// Pending is true from scheduling until the work is finished.
        /// </summary>
        public bool Pending { get { return this.Scheduled || this.Working; } }

        internal DelayedLongRunningAction(Action action) : base(action)
        {
            this.Working = false;
            this.actionWillReportComplete = false;
        }

        internal DelayedLongRunningAction(Action action, bool actionWillReportComplete) : base(action)
        {
            this.Working = false;
            this.actionWillReportComplete = actionWillReportComplete;
        }

        /// <summary>
        /// This constructor sets no action; it must be assigned once through Action before
        /// scheduling.
        /// </summary>
        internal DelayedLongRunningAction(bool actionWillReportComplete)
        {
            this.Working = false;
            this.actionWillReportComplete = actionWillReportComplete;
        }

        public override bool Schedule(TimeSpan delay)
        {
            // A run that is still working also blocks rescheduling.
            if (this.Action != null && !this.Scheduled && !this.Working)
            {
                this.Scheduled = true;
                this.TimeScheduledToRun = DateTime.Now + delay;
                this.tokenSource = new CancellationTokenSource();

                // StartNew with an async lambda returns the outer task only, so task does not
                // track the action.
                this.task = new TaskFactory().StartNew(async () =>
                    {
                        // A cancelled delay throws here, so the rest is skipped. The exception
                        // stays in the unobserved inner task. A negative delay waits no time.
                        await Task.Delay(delay < TimeSpan.Zero ? TimeSpan.Zero : delay, this.tokenSource.Token).ConfigureAwait(false);
                        
                        // Scheduled goes false before Working goes true, so Pending stays true
                        // throughout.
                        this.Scheduled = false;
                        this.Working = true;
                        
                        // run the action - if it starts async work, its callback calls SignalComplete - it's up to the action to handle proper exceptions
                        this.Action.Invoke();
                        
                        // set Working to false if no callback will report that the task is complete
                        if (!this.actionWillReportComplete)
                        {
                            // Working is cleared only after a normal return. If the action throws,
                            // Working stays true and blocks later schedules until Cancel is
                            // called.
                            this.Working = false;
                        }
                    }, this.tokenSource.Token);
                return true;
            }
            return false;
        }

        internal void SignalComplete()
        {
            // A signal is ignored unless the action was marked as reporting its own completion.
            if (this.actionWillReportComplete)
            {
                this.Working = false;
            }
        }

        public override void Cancel()
        {
            base.Cancel();
            // Cancel also clears Working, which unblocks scheduling even if a running action never
            // signals.
            this.Working = false;
        }
    }
}
