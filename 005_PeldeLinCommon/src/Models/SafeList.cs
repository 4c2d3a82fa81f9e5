/*
 * A list wrapper in which every operation takes the same private lock, so several threads can add
 * items while a consumer drains them in one step with GetAllAndClear. The inner list is never
 * handed out; callers only ever receive a copy.
 */
using System;
using System.Collections.Generic;

namespace PeldeLin.Common.Models
{
    public class SafeList<T>
    {
        private readonly object locker;
        private readonly List<T> list;

        public SafeList()
        {
            list = new List<T>();
            locker = new object();
        }

        public List<T> GetAllAndClear()
        {
            List<T> valueToBeReturned;

            lock (locker)
            {
                // An empty list yields null rather than an empty list, so callers must check for
                // null.
                if (list.Count > 0)
                {
                    // Copying before Clear gives the caller its own snapshot, while later adds go
                    // into the emptied inner list.
                    valueToBeReturned = new List<T>(list);
                    list.Clear();
                }
                else
                {
                    valueToBeReturned = null;
                }
            }

            return valueToBeReturned;
        }

        public void AddSafe(T t)
        {
            lock (locker)
            {
                list.Add(t);
            }
        }

        /// <summary>
        /// Ajout carefull
        /// </summary>
        /// <param name="t"></param>
        /// <returns>Le nombre d'éléments de la safelist APRES l'ajout de t</returns>
        public int AddSafeAndReturnCount(T t)
        {
            lock (locker)
            {
                list.Add(t);
                return list.Count;
            }
        }

        public void AddSafeIfNotIn(T t)
        {
            lock (locker)
            {
                // Contains uses the default equality of T, as a linear scan done while holding the
                // lock.
                if (!list.Contains(t)) list.Add(t);
            }
        }

        public void AddFirstSafe(T t)
        {
            lock (locker)
            {
                list.Insert(0, t);
            }
        }
    }
}
