using System.Collections;
using System.Collections.Generic;

namespace PeldeLin.Protocol
{
    // A basic thread-safe queue abstraction using 
    // a locked List<> as the backing store.
    public class SW2PQueue<T>
    {
        private readonly object syncRoot = new object();
        private List<T> list;

        public SW2PQueue()
        {
            list = new List<T>();
        }

        /// Enumerator
        public IEnumerator<T> GetEnumerator()
        {
            return list.GetEnumerator();
        }

        /// Atomically dequeue all items in the queue and return them.
        public List<T> DequeueAll()
        {
            List<T> returnList;

            lock (syncRoot)
            {
                returnList = list;
                // Swapping in a fresh list hands the old one to the caller; later Enqueue calls
                // only reach the new list, so the returned list never changes.
                list = new List<T>();
            }

            // An empty queue yields an empty list, never null.
            return returnList;
        }

        /// Helper to enqueue an item to the backing store safely.
        public void Enqueue(T message)
        {
            lock (syncRoot)
            {
                list.Add(message);
            }
        }
    }
}
