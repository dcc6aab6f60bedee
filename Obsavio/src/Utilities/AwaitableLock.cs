/*
 * Gives the resettable completion source a completion call with no argument that always reports
 * true.
 */
namespace Obsavio.Utilities
{
    internal class AwaitableLock : ResettableTaskCompletionSource<bool>
    {
        public bool TrySetResult()
        {
            return TrySetResult(true);
        }
    }

}
