namespace Obsavio.Utilities {
    using System;
    using System.ServiceModel;
    using Obsavio.WCF;
    using Obsavio.CredentialProvider;

    /// <summary>
    /// Schedule has a bool result and an absolute-time overload; Cancel takes no arguments and
    /// returns nothing.
    /// </summary>
    internal interface IDelayedAction {
        bool Scheduled { get; }
        DateTime TimeScheduledToRun { get; }
        bool Schedule(TimeSpan delay);
        bool Schedule(DateTime timeToRun);
        void Cancel();
    }
}
