/*
 * Keeps at most capacity recent items in a concurrent queue, dropping the oldest when an add goes
 * past the limit. Enumeration runs from oldest to newest.
 */
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace Obsavio.Utilities
{
    internal class RingBuffer<T> : IEnumerable<T>
    {
        private readonly ConcurrentQueue<T> buffer;
        private readonly int capacity;

        public RingBuffer(int capacity)
        {
            buffer = new ConcurrentQueue<T>();
            this.capacity = capacity;
        }

        /// <summary>
        /// Synchronized locks the instance, so each add's enqueue and overflow trim happen together
        /// and the count settles back to capacity.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void Add(T element)
        {
            buffer.Enqueue(element);
            if (buffer.Count > capacity)
            {
                buffer.TryDequeue(out _);
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            // Walks a snapshot of the queue, so adds during iteration do not disturb it.
            return buffer.GetEnumerator();
        }

        [ExcludeFromCodeCoverage]
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public bool AtCapacity()
        {
            return buffer.Count >= capacity;
        }
    }
}
