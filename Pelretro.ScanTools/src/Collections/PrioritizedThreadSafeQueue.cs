/*
 * Keeps one ConcurrentQueue per member of a caller-supplied enum and hands items out lowest index
 * first. The constructor sizes the list from the enum's type. AddIfNotExists puts an item into the
 * queue at its Priority unless that queue already holds its Id. GetNext scans from index 0 and
 * dequeues the first item it finds, or returns null when every queue is empty. Both methods take
 * listLock, so a duplicate check and its enqueue never interleave with another add or a dequeue.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;


namespace Pelretro.ScanTools.Collections
{
    public abstract class PrioritizeableElement
    {
        public int Priority { get; set; }

        public IntPtr Id { get; set; }
    }

    public class PrioritizedThreadSafeQueue<T> where T : PrioritizeableElement
    {
        #region private fields
        List<ConcurrentQueue<T>> Collection;
        #endregion private fields

        #region private fields
        object listLock = new object();
        #endregion

        #region constructor & desctructor

        public PrioritizedThreadSafeQueue(Enum Categories)
        {
            if (!checkCategories(Categories))
            {
                throw new ArgumentException("The enum is not valid");
            }

            Collection = new List<ConcurrentQueue<T>>();
            foreach (var e in Enum.GetValues(Categories.GetType()))
            {
                Collection.Add(new ConcurrentQueue<T>());
            }
        }
        #endregion constructor & desctructor

        #region private methods

        private bool checkCategories(Enum Categories)
        {
            int i = 0;
            foreach (var e in Enum.GetValues(Categories.GetType()))
            {
                // Values must run 0, 1, 2 in GetValues order, because each value later serves as a
                // list index and Priority picks the queue.
                if ((int)e != i)
                {
                    return false;
                }
                i++;
            }
            return true;
        }

        #endregion private methods

        #region public methods

        public void AddIfNotExists(T Item)
        {
            lock (listLock)
            {
                // Duplicates are checked only inside the item's own priority queue; a Priority
                // outside the list's range makes the indexer throw.
                if (Collection[Item.Priority].ToList().Find(x => x.Id == Item.Id) == null)
                {
                    Collection[Item.Priority].Enqueue(Item);
                }
            }
                
        }
        public T GetNext()
        {
            lock (listLock)
            {
                foreach (var item in Collection)
                {
                    T outval;
                    if (item.TryDequeue(out outval))
                        return outval;
                }
            }
             return null;
        }
        #endregion public methods
    }
}
