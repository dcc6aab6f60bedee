/*
 * Wraps an action so it runs once until re-armed; every later call runs a fallback instead, which
 * is a no-op by default. The four generic classes differ only in how many arguments they pass
 * through. SingleExecuteAction adapts a parameterless action onto the one-argument form.
 * ThreshholdSingleExecuteAction re-arms itself after a set number of Execute calls. Block marks
 * the action as spent without running it.
 */
using System;

namespace Obsavio.Utilities
{
    internal class ParamSingleExecuteAction<T>
    {
        private bool executed;
        private readonly Action<T> actionToPerform;
        private readonly Action notExecutedAction;

        internal ParamSingleExecuteAction(Action<T> actionToPerform, Action notExecutedAction)
        {
            this.actionToPerform = actionToPerform;
            this.notExecutedAction = notExecutedAction;
            executed = false;
        }

        internal ParamSingleExecuteAction(Action<T> actionToPerform) : this(actionToPerform, () =>  { } )
        {
        }

        internal virtual void Execute(T arg)
        {
            if (!executed)
            {
                // The flag is set before the action runs, so a reentrant call from inside the
                // action, or any call after it throws, takes the fallback path.
                executed = true;
                actionToPerform(arg);
            }
            else
            {
                // The fallback runs on every call after the first until Reset, not only on the
                // second.
                notExecutedAction();
            }
        }

        /// <summary>
        /// Only this class's Reset is virtual, which lets the threshold subclass clear its counter
        /// at the same time.
        /// </summary>
        internal virtual void Reset()
        {
            executed = false;
        }

        /// <summary>
        /// Spends the action without running it; the next Execute goes to the fallback.
        /// </summary>
        internal void Block()
        {
            executed = true;
        }
    }

    /// <summary>
    /// Same contract as the one-argument form, with two arguments; Reset here cannot be overridden.
    /// </summary>
    internal class ParamSingleExecuteAction<T1, T2>
    {
        private bool executed;
        private readonly Action<T1, T2> actionToPerform;
        private readonly Action notExecutedAction;

        internal ParamSingleExecuteAction(Action<T1, T2> actionToPerform, Action notExecutedAction)
        {
            this.actionToPerform = actionToPerform;
            this.notExecutedAction = notExecutedAction;
            executed = false;
        }

        internal ParamSingleExecuteAction(Action<T1, T2> actionToPerform) : this(actionToPerform, () => { })
        {
        }

        internal virtual void Execute(T1 arg1, T2 arg2)
        {
            if (!executed)
            {
                executed = true;
                actionToPerform(arg1, arg2);
            }
            else
            {
                notExecutedAction();
            }
        }


        internal void Reset()
        {
            executed = false;
        }

        internal void Block()
        {
            executed = true;
        }
    }

    /// <summary>
    /// Same contract with three arguments.
    /// </summary>
    internal class ParamSingleExecuteAction<T1, T2, T3>
    {
        private bool executed;
        private readonly Action<T1, T2, T3> actionToPerform;
        private readonly Action notExecutedAction;

        internal ParamSingleExecuteAction(Action<T1, T2, T3> actionToPerform, Action notExecutedAction)
        {
            this.actionToPerform = actionToPerform;
            this.notExecutedAction = notExecutedAction;
            executed = false;
        }

        internal ParamSingleExecuteAction(Action<T1, T2, T3> actionToPerform) : this(actionToPerform, () => { })
        {
        }

        internal virtual void Execute(T1 arg1, T2 arg2, T3 arg3)
        {
            if (!executed)
            {
                executed = true;
                actionToPerform(arg1, arg2, arg3);
            }
            else
            {
                notExecutedAction();
            }
        }


        internal void Reset()
        {
            executed = false;
        }

        internal void Block()
        {
            executed = true;
        }
    }

    /// <summary>
    /// Same contract with four arguments.
    /// </summary>
    internal class ParamSingleExecuteAction<T1, T2, T3, T4>
    {
        private bool executed;
        private readonly Action<T1, T2, T3, T4> actionToPerform;
        private readonly Action notExecutedAction;

        internal ParamSingleExecuteAction(Action<T1, T2, T3, T4> actionToPerform, Action notExecutedAction)
        {
            this.actionToPerform = actionToPerform;
            this.notExecutedAction = notExecutedAction;
            executed = false;
        }

        internal ParamSingleExecuteAction(Action<T1, T2, T3, T4> actionToPerform) : this(actionToPerform, () => { })
        {
        }

        internal virtual void Execute(T1 arg1, T2 arg2, T3 arg3, T4 arg4)
        {
            if (!executed)
            {
                executed = true;
                actionToPerform(arg1, arg2, arg3, arg4);
            }
            else
            {
                notExecutedAction();
            }
        }


        internal void Reset()
        {
            executed = false;
        }

        internal void Block()
        {
            executed = true;
        }
    }

    internal class SingleExecuteAction : ParamSingleExecuteAction<object>
    {
        /// <summary>
        /// The object argument is ignored, and the wrapped action is called with no arguments.
        /// </summary>
        internal SingleExecuteAction(Action actionToPerform, Action notExecutedAction) : base(o => actionToPerform(), notExecutedAction)
        {
        }

        internal SingleExecuteAction(Action actionToPerform) : this(actionToPerform, () => { })
        {
        }

        internal virtual void Execute()
        {
            // Passes null as the unused argument of the inherited one-parameter Execute.
            Execute(null);
        }
    }

    /// <summary>
    /// Re-arms after resetAfter calls, and every call counts, whether it ran the action or the
    /// fallback.
    /// </summary>
    internal class ThreshholdSingleExecuteAction : SingleExecuteAction
    {
        private readonly int resetAfter;
        private int retryCounter;

        public ThreshholdSingleExecuteAction(int resetAfter, Action actionToPerform, Action notExecutedAction) : base(actionToPerform, notExecutedAction)
        {
            this.resetAfter = resetAfter;
            retryCounter = 0;
        }

        public ThreshholdSingleExecuteAction(int resetAfter, Action actionToPerform) : this(resetAfter, actionToPerform, () => { })
        {
        }

        internal override void Execute()
        {
            // With resetAfter 3, call 1 runs the action and calls 2 and 3 run the fallback. Call 4
            // sees the counter at 3, resets, and runs the action again. With resetAfter 0, every
            // call resets first, so the action runs each time.
            if(retryCounter >= resetAfter)
            {
                Reset();
            }

            base.Execute();
            // The counter rises only after the base call returns, so a throwing action leaves it
            // unchanged.
            retryCounter++;
        }

        internal override void Reset()
        {
            base.Reset();
            // Both the executed flag and the counter clear here, so an explicit Reset also
            // restarts the count.
            retryCounter = 0;
        }
    }
}
