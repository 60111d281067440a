using System.Collections.Generic;

namespace Plugin_DOPS_300.Trend
{
    /// <summary>
    /// First-in-first-out buffer with a fixed capacity. When it is full, adding drops the oldest
    /// entry. It is not thread-safe; callers lock it.
    /// </summary>
    public class FifoBuffer<T>
    {
        private readonly Queue<T> queue;
        private readonly int capacity;

        public FifoBuffer(int capacity)
        {
            this.capacity = capacity;
            queue = new Queue<T>(capacity);
        }

        public int Count
        {
            get { return queue.Count; }
        }

        public void Add(T item)
        {
            if (queue.Count >= capacity)
            {
                queue.Dequeue();
            }
            queue.Enqueue(item);
        }

        /// <summary>
        /// Copies the entries, oldest first.
        /// </summary>
        public void CopyTo(T[] array, int index)
        {
            queue.CopyTo(array, index);
        }

        public void Clear()
        {
            queue.Clear();
        }
    }
}
