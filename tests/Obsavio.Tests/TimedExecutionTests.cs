/*
 * Tests the timed-execution helpers: delayed actions, the threshold container, polling, timeouts,
 * rate limiting, single-execute actions, the awaitable lock and the ring buffer. Each test drives
 * a helper with a counter incremented through Interlocked. It then waits on a predicate with
 * WcfClientTests.Until, or for a fixed delay, and asserts how many runs happened.
 */
using Obsavio.Utilities;
using Xunit;

namespace Obsavio.Tests;

public class TimedExecutionTests
{
    [Fact]
    public async Task DelayedActionRunsOnceAfterItsDelayUnlessCancelled()
    {
        var runs = 0;
        var action = new DelayedAction(() => Interlocked.Increment(ref runs));

        // While a run is pending, a second Schedule returns false. Scheduled stays true until the
        // run happens and is false afterwards.
        Assert.True(action.Schedule(TimeSpan.FromMilliseconds(50)));
        Assert.False(action.Schedule(TimeSpan.FromMilliseconds(10)));
        Assert.True(action.Scheduled);
        await WcfClientTests.Until(() => runs == 1);
        Assert.False(action.Scheduled);

        // Cancelling before the 100 ms run is due, then waiting 300 ms, shows that the run never
        // happens.
        action.Schedule(TimeSpan.FromMilliseconds(100));
        action.Cancel();
        await Task.Delay(300);
        Assert.Equal(1, runs);

        // A time already past runs at once.
        Assert.True(action.Schedule(DateTime.Now.AddSeconds(-5)));
        await WcfClientTests.Until(() => runs == 2);
    }

    [Fact]
    public async Task LongRunningActionBlocksReschedulingUntilItSignalsCompletion()
    {
        var runs = 0;
        // With actionWillReportComplete, the action stays Working and Pending after its run until
        // SignalComplete. Until then Schedule refuses, even with zero delay.
        var action = new DelayedLongRunningAction(() => Interlocked.Increment(ref runs), actionWillReportComplete: true);

        Assert.True(action.Schedule(TimeSpan.FromMilliseconds(20)));
        await WcfClientTests.Until(() => runs == 1);
        Assert.True(action.Working && action.Pending);
        Assert.False(action.Schedule(TimeSpan.Zero));

        action.SignalComplete();
        Assert.False(action.Pending);
        // After SignalComplete, Schedule is accepted again.
        Assert.True(action.Schedule(TimeSpan.FromMilliseconds(20)));
        await WcfClientTests.Until(() => runs == 2);
        action.SignalComplete();

        // A time already past runs at once.
        Assert.True(action.Schedule(DateTime.Now.AddSeconds(-5)));
        await WcfClientTests.Until(() => runs == 3);
    }

    [Fact]
    public async Task ThresholdContainerReschedulesAfterTooManyAttemptsWhileScheduled()
    {
        var runs = 0;
        // Threshold 2: the first Schedule arms a 30 s wait, and the next two are refused but
        // counted.
        var container = new ThreshholdDelayedActionContainer<DelayedAction>(new DelayedAction(() => Interlocked.Increment(ref runs)), 2);

        Assert.True(container.Schedule(TimeSpan.FromSeconds(30)));
        Assert.False(container.Schedule(TimeSpan.FromMilliseconds(20)));
        Assert.False(container.Schedule(TimeSpan.FromMilliseconds(20)));
        // The third attempt while scheduled passes the threshold: the long wait is replaced.
        Assert.True(container.Schedule(TimeSpan.FromMilliseconds(20)));
        await WcfClientTests.Until(() => runs == 1);

        // The run resets the count: a repeat while scheduled again only counts.
        Assert.True(container.Schedule(TimeSpan.FromSeconds(30)));
        Assert.False(container.Schedule(TimeSpan.FromMilliseconds(20)));
        container.Cancel();
    }

    [Fact]
    public async Task PollingActionRunsAtStartAndEveryPeriodUntilStopped()
    {
        var runs = 0;
        var polling = new PollingAction(() => Interlocked.Increment(ref runs));
        var started = DateTime.UtcNow;
        // Zero start delay and a 50 ms period: the first run is due immediately.
        await polling.StartAsync(TimeSpan.Zero, TimeSpan.FromMilliseconds(50));
        await WcfClientTests.Until(() => runs >= 3);
        polling.Stop();
        var stoppedAt = runs;
        var elapsed = DateTime.UtcNow - started;
        await Task.Delay(200);

        // Never faster than its period, and at most one more run once stopped.
        Assert.True(stoppedAt <= elapsed.TotalMilliseconds / 50 + 2);
        Assert.InRange(runs, stoppedAt, stoppedAt + 1);
    }

    [Fact]
    public void TimeoutActionReportsWhetherTheActionFinishedInTime()
    {
        bool? reported = null;
        // The callback has already fired with true by the time Start returns true for an action
        // that finishes.
        Assert.True(new TimeoutAction(() => { }).Start(TimeSpan.FromSeconds(2), ok => reported = ok));
        Assert.True(reported);

        // A 5 s action under a 100 ms limit: Start returns false and the callback reports false.
        var result = new TimeoutAction(() => Thread.Sleep(5000)).Start(TimeSpan.FromMilliseconds(100), ok => reported = ok);
        Assert.Equal((false, (bool?)false), (result, reported));

        // Started again while the first run's stop is still pending: that stop reports nothing.
        var calls = 0;
        // Only the second run sleeps, for 1 s. That is past the first Start's 300 ms limit but
        // inside the second Start's 5 s limit, so the second Start still returns true.
        var reused = new TimeoutAction(() => { if (Interlocked.Increment(ref calls) == 2) { Thread.Sleep(1000); } });
        Assert.True(reused.Start(TimeSpan.FromMilliseconds(300), _ => { }));
        Assert.True(reused.Start(TimeSpan.FromSeconds(5), _ => { }));
    }

    [Fact]
    public async Task RateLimiterDelaysBurstsBeyondItsThreshold()
    {
        // Threshold 2, a 1000 ms cool-down and a 100 ms buffer: five immediate calls must return
        // their values in order and together take more than 200 ms.
        var limiter = new RateLimiter(rateLimitThreshold: 2, coolDownTime: 1000, sequentialCallsBuffer: 100);
        var started = DateTime.Now;
        var results = Enumerable.Range(0, 5).Select(i => limiter.Invoke(() => i)).ToList();

        Assert.Equal(new[] { 0, 1, 2, 3, 4 }, await Task.WhenAll(results));
        Assert.True(DateTime.Now - started > TimeSpan.FromMilliseconds(200));
        // With default settings, a single call still passes its value through.
        Assert.Equal(0, await new RateLimiter().Invoke(() => 0));
    }

    [Fact]
    public void SingleExecuteActionsRunOnceUntilResetAndThresholdRearms()
    {
        var runs = 0;
        var skipped = 0;
        // Trace: Execute(5) makes runs 5, and the repeat is skipped (1). Reset, then Execute(2)
        // makes runs 7. Reset followed by Block skips Execute(100), so skipped becomes 2.
        var once = new ParamSingleExecuteAction<int>(n => runs += n, () => skipped++);
        once.Execute(5);
        once.Execute(5);
        Assert.Equal((5, 1), (runs, skipped));
        once.Reset();
        once.Execute(2);
        Assert.Equal(7, runs);
        once.Reset();
        once.Block();
        once.Execute(100);
        Assert.Equal((7, 2), (runs, skipped));

        var count = 0;
        // With threshold 3, seven calls must run the action exactly three times.
        var threshold = new ThreshholdSingleExecuteAction(3, () => count++);
        for (var i = 0; i < 7; i++) { threshold.Execute(); }
        Assert.Equal(3, count);
    }

    [Fact]
    public async Task AwaitableLockReleasesEveryWaiterIncludingThoseBeforeAReset()
    {
        var gate = new AwaitableLock();
        // A task captured before Reset must still complete with true when the lock is set
        // afterwards, just like the task taken after Reset. A second TrySetResult returns false.
        var before = gate.Task;
        gate.Reset();
        var after = gate.Task;
        Assert.False(before.IsCompleted);

        Assert.True(gate.TrySetResult());
        Assert.True(await before);
        Assert.True(await after);
        Assert.False(gate.TrySetResult());
    }

    [Fact]
    public void RingBufferKeepsTheNewestElements()
    {
        // Capacity 3: adding 4 evicts 1, and enumeration yields 2, 3, 4.
        var ring = new RingBuffer<int>(3);
        ring.Add(1);
        ring.Add(2);
        Assert.False(ring.AtCapacity());
        ring.Add(3);
        ring.Add(4);
        Assert.True(ring.AtCapacity());
        Assert.Equal(new[] { 2, 3, 4 }, ring);
    }
}
