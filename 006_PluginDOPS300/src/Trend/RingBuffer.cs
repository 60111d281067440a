/*
 * Keeps a fixed array with a moving start index. Add fills free slots after the oldest value until
 * the ring is full, then overwrites the oldest and advances start. Enumeration walks count slots
 * from start, wrapping around the end.
 */
using System.Collections;
using System.Collections.Generic;

namespace Plugin_DOPS_300.Trend
{
    /// <summary>
    /// Ring of the last Capacity values: adding to a full ring overwrites the oldest value.
    /// Enumerates oldest first.
    /// </summary>
    public class RingBuffer<T> : IEnumerable<T>
    {
        private readonly T[] items;
        private int start;
        private int count;

        public RingBuffer(int capacity)
        {
            // Capacity must be at least 1: with 0, Add's else branch writes items[0] and throws.
            items = new T[capacity];
        }

        public int Capacity
        {
            get { return items.Length; }
        }

        public int Count
        {
            get { return count; }
        }

        public void Add(T item)
        {
            if (count < items.Length)
            {
                items[(start + count) % items.Length] = item;
                count++;
            }
            else
            {
                // When full, for example capacity 3 holding a, b, c at start 0, adding d gives
                // slots d, b, c with start 1, enumerated as b, c, d.
                items[start] = item;
                start = (start + 1) % items.Length;
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            for (int i = 0; i < count; i++)
            {
                yield return items[(start + i) % items.Length];
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
