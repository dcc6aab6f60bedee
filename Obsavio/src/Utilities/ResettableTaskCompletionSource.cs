/*
 * Keeps one current completion source plus a bag of earlier ones that Reset has retired. Callers
 * still awaiting an old Task are therefore released by the next result. Reset and TrySetResult
 * share a lock; the Task property reads the current source without taking it.
 */
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;

namespace Obsavio.Utilities
{
    /// <summary>
    /// Similar to a TaskCompletionSource, but allows you to reset the task completion source with a new awaitable task
    /// </summary>
    internal class ResettableTaskCompletionSource<T> 
    {
        private ConcurrentBag<TaskCompletionSource<T>> olderCompletionSources;
        private TaskCompletionSource<T> currentCompletionSource;
        private readonly object locker = new object();

        public Task<T> Task => currentCompletionSource.Task;

        public ResettableTaskCompletionSource()
        {
            olderCompletionSources = new ConcurrentBag<TaskCompletionSource<T>>();
            currentCompletionSource = new TaskCompletionSource<T>();
        }

        public bool TrySetResult(T result)
        {
            lock(locker)
            {
                // Finished sources drop out, so only earlier tasks that are still pending receive
                // the result.
                olderCompletionSources = new ConcurrentBag<TaskCompletionSource<T>>(olderCompletionSources.Where( tcs => !tcs.Task.IsCanceled && !tcs.Task.IsCompleted && !tcs.Task.IsFaulted));
                // The && short-circuits: if the current source was already completed, no earlier
                // source is set and false is returned.
                return currentCompletionSource.TrySetResult(result) && olderCompletionSources.Aggregate(true, (agg, tcs) => agg && tcs.TrySetResult(result));
            }
        }

        public void Reset()
        {
            lock (locker)
            {
                olderCompletionSources.Add(currentCompletionSource);
                currentCompletionSource = new TaskCompletionSource<T>();
            }
        }
    }
}
