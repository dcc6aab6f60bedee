using System;

namespace Obsavio.Utilities
{
    /// <summary>
    /// Schedule returns a bool, leaving the caller to learn whether scheduling took effect.
    /// </summary>
    interface IDelayedAction
    {
        bool Scheduled { get; }
        DateTime TimeScheduledToRun { get; }

        bool Schedule(TimeSpan delay);
        bool Schedule(DateTime timeToRun);
        void Cancel();
    }
}
