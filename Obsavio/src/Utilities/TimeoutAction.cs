using System;
using System.Threading;
using System.Threading.Tasks;

namespace Obsavio.Utilities
{
    /// <summary>
    /// Runs an action on a background task and blocks until it finishes or the timeout fires,
    /// whichever is first.
    /// </summary>
    internal class TimeoutAction
    {
        private readonly Action toDo;
        private Action<bool> onStop;
        private bool calledBack;

        private bool success;
        private AutoResetEvent awaitable;
        private readonly object reportLock = new object();

        internal TimeoutAction(Action action)
        {
            toDo = action;

            calledBack = false;

            awaitable = new AutoResetEvent(false);
        }

        internal bool Start(TimeSpan timeout, Action<bool> onComplete)
        {
            AutoResetEvent run;
            lock (reportLock)
            {
                calledBack = false;
                // A fresh event per run so a Set left from an earlier run cannot release this wait.
                // The action and the stop of an earlier run hold their own event and report nothing
                // for this one.
                run = awaitable = new AutoResetEvent(false);
                onStop = onComplete;
            }
            var doTheThing = new Task(() => DoTheThing(run));
            // The delayed stop reports failure if the action has not completed when the timeout
            // passes.
            var handle = new DelayedAction(() => StopTheThing(doTheThing, run));
            doTheThing.Start();
            handle.Schedule(timeout);
            // Blocks the caller; the action itself is not cancelled on timeout and keeps running.
            awaitable.WaitOne();
            return success;
        }

        private void DoTheThing(AutoResetEvent run)
        {
            toDo();
            // Only the first of completion and timeout reports, checked and set under the lock; the
            // loser sees calledBack and does nothing.
            lock (reportLock)
            {
                if (!calledBack && run == awaitable)
                {
                    onStop(true);
                    success = true;
                    calledBack = true;
                    awaitable.Set();
                }
            }
        }

        private void StopTheThing(Task thingToStop, AutoResetEvent run)
        {
            // Waits at most one millisecond, giving a just-finished action a last chance to win.
            thingToStop.Wait(1);
            lock (reportLock)
            {
                if (!calledBack && run == awaitable)
                {
                    onStop(false);
                    success = false;
                    calledBack = true;
                    awaitable.Set();
                }
            }
        }
    }
}
