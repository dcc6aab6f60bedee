/*
 * Delays calls that come too close together once too many fall inside a cool-down window. Each
 * call bumps a sliding count and compares its gap since the previous call with a buffer. It then
 * grows or drains a shared delay and returns an unstarted task that starts after that delay, so
 * the action runs on the thread pool rather than the caller's thread.
 */
using System;
using System.Threading.Tasks;

namespace Obsavio.Utilities
{
    public class RateLimiter
    {
        private int timesCalled = 0;
        private double rateLimitDelay = 0;
        private DateTime lastCalled = DateTime.MinValue;
        private readonly int rateLimitThreshold;
        private readonly int coolDownTime;
        private readonly double sequentialCallsBuffer;
        private readonly double scaling;

        public RateLimiter(int rateLimitThreshold = 10, int coolDownTime = 1000, int sequentialCallsBuffer = 500, double scaling = 1)
        {
            this.rateLimitThreshold = rateLimitThreshold;
            this.coolDownTime = coolDownTime;
            this.sequentialCallsBuffer = sequentialCallsBuffer;
            this.scaling = scaling;
        }

        public Task<T> Invoke<T>(Func<T> action)
        {
            Interlocked.Increment(ref timesCalled);
            // Each call counts against the threshold for coolDownTime milliseconds, then drops
            // off; the count changes atomically, as the drop runs on a pool thread.
            Task.Delay(coolDownTime).ContinueWith((Task t) => Interlocked.Decrement(ref timesCalled));

            var now = DateTime.Now;
            var difference = sequentialCallsBuffer - (now - lastCalled).TotalMilliseconds;
            if (difference > 0)
            {
                if ( timesCalled > rateLimitThreshold)
                {
                    // Example with the defaults: the 12th call inside a second, arriving 200 ms
                    // after the previous one, gives a difference of 300 and adds 300 × (12 − 10) ×
                    // 1 = 600 ms to the delay.
                    rateLimitDelay = rateLimitDelay + (difference * (timesCalled- rateLimitThreshold) * scaling);
                }
            } 
            else if(rateLimitDelay > 0)
            {
                // Here difference is zero or negative, so the delay drains by how far the gap beat
                // the buffer. For example, a 900 ms gap takes off 400 ms, and the result is
                // clamped at zero.
                rateLimitDelay = rateLimitDelay + difference;

                if(rateLimitDelay < 0)
                {
                    rateLimitDelay = 0;
                }
            }
            lastCalled = now;
            Task<T> response = new(action);
            // The delay is truncated to whole milliseconds before waiting.
            Task.Delay((int)rateLimitDelay).ContinueWith(t =>
            {
                response.Start();
            });
            return response;
        }
    }
}
