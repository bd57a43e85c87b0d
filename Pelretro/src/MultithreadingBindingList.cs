/*
 * Wraps a BindingList<T> so that every list, binding, sorting and search member runs inside using
 * (ThreadLock.Lock(lockObj)) before delegating to the inner list. The constructor subscribes to
 * the inner list's ListChanged, and each notification is raised again with the wrapper as sender,
 * so bound controls only see the wrapper. Non-generic IList and ICollection members cast their
 * arguments to T and route them to the typed public members, which take the guard again on the
 * same thread. ToList returns a copy taken under the guard for callers that need a stable view.
 */
namespace Pelretro
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;

    public class MultithreadingBindingList<T> : IBindingList
    {
        private BindingList<T> _internalList;

        /// <summary>
        /// Returns the same object every member passes to ThreadLock.Lock, so outside code can pass
        /// it to ThreadLock.Lock around a sequence of calls.
        /// </summary>
        public object Lock { get { return lockObj; } }
        protected object lockObj = new object();

        public MultithreadingBindingList()
            : this(new BindingList<T>())
        {
        }

        /// <summary>
        /// A null list is replaced by an empty one. A given list is kept by reference, not copied,
        /// and changes made directly on it still reach this wrapper's ListChanged subscribers
        /// through the forwarded event.
        /// </summary>
        public MultithreadingBindingList(BindingList<T> bindingList)
        {
            if (bindingList == null)
            {
                bindingList = new BindingList<T>();
            }
            _internalList = bindingList;
            _internalList.ListChanged += new ListChangedEventHandler(OnListChanged);
        }
        /// <summary>
        /// Backing delegate for ListChanged. Subscribers attach here rather than to the inner list,
        /// so they receive the wrapper as sender.
        /// </summary>
        private event ListChangedEventHandler _listChanged;
        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            // BindingList raises ListChanged synchronously inside a mutating call. This handler
            // therefore usually runs while Add, Insert or a similar member on the same thread
            // already holds the guard, and subscribers run with it held too.
            using (ThreadLock.Lock(lockObj))
            {
                ListChangedEventHandler handler = _listChanged;
                if (handler != null)
                    handler(this, e);
            }
        }

        /// <summary>
        /// BindingList&lt;T&gt; implements AddIndex and RemoveIndex as no-ops, so these calls only
        /// matter for a subclass passed to the constructor.
        /// </summary>
        void IBindingList.AddIndex(PropertyDescriptor property)
        {
            using (ThreadLock.Lock(lockObj))
            {
                ((IBindingList)_internalList).AddIndex(property);
            }
        }

        /// <summary>
        /// Copies the items while the guard is held; later changes to the list do not affect the
        /// returned list.
        /// </summary>
        public List<T> ToList()
        {
            using (ThreadLock.Lock(lockObj))
            {
                return new List<T>(_internalList);
            }
        }
        /// <summary>
        /// The new item comes from the inner list and follows its AllowNew rules, and its addition
        /// is forwarded through OnListChanged.
        /// </summary>
        public object AddNew()
        {
            using (ThreadLock.Lock(lockObj))
            {
                return _internalList.AddNew();
            }
        }

        public bool AllowEdit
        {
            get
            {
                using (ThreadLock.Lock(lockObj))
                {
                    return _internalList.AllowEdit;
                }
            }
        }

        public bool AllowNew
        {
            get
            {
                using (ThreadLock.Lock(lockObj))
                {
                    return _internalList.AllowNew;
                }
            }
        }

        public bool AllowRemove
        {
            get
            {
                using (ThreadLock.Lock(lockObj))
                {
                    return _internalList.AllowRemove;
                }
            }
        }

        /// <summary>
        /// The call goes straight to the inner list's IBindingList implementation. A plain
        /// BindingList&lt;T&gt; does not support sorting or Find, so those calls throw
        /// NotSupportedException unless a subclass is wrapped.
        /// </summary>
        void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            using (ThreadLock.Lock(lockObj))
            {
                ((IBindingList)_internalList).ApplySort(property, direction);
            }
        }

        int IBindingList.Find(PropertyDescriptor property, object key)
        {
            using (ThreadLock.Lock(lockObj))
            {
                return ((IBindingList)_internalList).Find(property, key);
            }
        }

        bool IBindingList.IsSorted
        {
            get
            {
                using (ThreadLock.Lock(lockObj))
                {
                    return ((IBindingList)_internalList).IsSorted;
                }
            }
        }

        /// <summary>
        /// Adding and removing handlers do not take the guard; only raising the event does.
        /// </summary>
        public event ListChangedEventHandler ListChanged
        {
            add { _listChanged += value; }
            remove { _listChanged -= value; }
        }

        void IBindingList.RemoveIndex(PropertyDescriptor property)
        {
            using (ThreadLock.Lock(lockObj))
            {
                ((IBindingList)_internalList).RemoveIndex(property);
            }
        }

        void IBindingList.RemoveSort()
        {
            using (ThreadLock.Lock(lockObj))
            {
                ((IBindingList)_internalList).RemoveSort();
            }
        }

        ListSortDirection IBindingList.SortDirection
        {
            get
            {
                using (ThreadLock.Lock(lockObj))
                {
                    return ((IBindingList)_internalList).SortDirection;
                }
            }
        }

        PropertyDescriptor IBindingList.SortProperty
        {
            get
            {
                using (ThreadLock.Lock(lockObj))
                {
                    return ((IBindingList)_internalList).SortProperty;
                }
            }
        }

        bool IBindingList.SupportsChangeNotification
        {
            get
            {
                using (ThreadLock.Lock(lockObj))
                {
                    return ((IBindingList)_internalList).SupportsChangeNotification;
                }
            }
        }

        bool IBindingList.SupportsSearching
        {
            get
            {
                using (ThreadLock.Lock(lockObj))
                {
                    return ((IBindingList)_internalList).SupportsSearching;
                }
            }
        }

        bool IBindingList.SupportsSorting
        {
            get
            {
                using (ThreadLock.Lock(lockObj))
                {
                    return ((IBindingList)_internalList).SupportsSorting;
                }
            }
        }

        int IList.Add(object value)
        {
            using (ThreadLock.Lock(lockObj))
            {
                // A value that is not a T throws InvalidCastException, and null fails when unboxed
                // to a value-type T.
                return this.Add((T)value);
            }
        }

        public int Add(T value)
        {
            using (ThreadLock.Lock(lockObj))
            {
                // Goes through IList.Add because BindingList<T>.Add returns nothing, while
                // IList.Add returns the new item's index.
                return ((IList)_internalList).Add(value);
            }
        }

        public void Clear()
        {
            using (ThreadLock.Lock(lockObj))
            {
                _internalList.Clear();
            }
        }

        bool IList.Contains(object value)
        {
            using (ThreadLock.Lock(lockObj))
            {
                return this.Contains((T)value);
            }
        }

        public bool Contains(T value)
        {
            using (ThreadLock.Lock(lockObj))
            {
                return _internalList.Contains(value);
            }
        }

        int IList.IndexOf(object value)
        {
            using (ThreadLock.Lock(lockObj))
            {
                return this.IndexOf((T)value);
            }
        }

        public int IndexOf(T value)
        {
            using (ThreadLock.Lock(lockObj))
            {
                return _internalList.IndexOf(value);
            }
        }

        void IList.Insert(int index, object value)
        {
            using (ThreadLock.Lock(lockObj))
            {
                this.Insert(index, (T)value);
            }
        }

        public void Insert(int index, T value)
        {
            using (ThreadLock.Lock(lockObj))
            {
                _internalList.Insert(index, value);
            }
        }

        bool IList.IsFixedSize
        {
            get
            {
                using (ThreadLock.Lock(lockObj))
                {
                    return ((IList)_internalList).IsFixedSize;
                }
            }
        }

        bool IList.IsReadOnly
        {
            get
            {
                using (ThreadLock.Lock(lockObj))
                {
                    return ((IList)_internalList).IsReadOnly;
                }
            }
        }

        void IList.Remove(object value)
        {
            using (ThreadLock.Lock(lockObj))
            {
                this.Remove((T)value);
            }
        }

        public bool Remove(T value)
        {
            using (ThreadLock.Lock(lockObj))
            {
                return _internalList.Remove(value);
            }
        }

        public void RemoveAt(int index)
        {
            using (ThreadLock.Lock(lockObj))
            {
                _internalList.RemoveAt(index);
            }
        }

        object IList.this[int index]
        {
            get
            {
                using (ThreadLock.Lock(lockObj))
                {
                    return this[index];
                }
            }
            set
            {
                using (ThreadLock.Lock(lockObj))
                {
                    this[index] = (T)value;
                }
            }
        }

        public T this[int index]
        {
            get
            {
                using (ThreadLock.Lock(lockObj))
                {
                    return _internalList[index];
                }
            }
            set
            {
                using (ThreadLock.Lock(lockObj))
                {
                    _internalList[index] = value;
                }
            }
        }

        void ICollection.CopyTo(Array array, int index)
        {
            using (ThreadLock.Lock(lockObj))
            {
                // Any array that is not a T[] throws InvalidCastException before anything is
                // copied.
                this.CopyTo((T[])array, index);
            }
        }

        public void CopyTo(T[] array, int index)
        {
            using (ThreadLock.Lock(lockObj))
            {
                _internalList.CopyTo(array, index);
            }
        }

        public int Count
        {
            get
            {
                using (ThreadLock.Lock(lockObj))
                {
                    return _internalList.Count;
                }
            }
        }

        bool ICollection.IsSynchronized
        {
            get
            {
                using (ThreadLock.Lock(lockObj))
                {
                    return ((ICollection)_internalList).IsSynchronized;
                }
            }
        }

        object ICollection.SyncRoot
        {
            get
            {
                using (ThreadLock.Lock(lockObj))
                {
                    // Returns the inner list's SyncRoot, which is a different object from lockObj.
                    return ((ICollection)_internalList).SyncRoot;
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            using (ThreadLock.Lock(lockObj))
            {
                return _internalList.GetEnumerator();
            }
        }

        /// <summary>
        /// The guard covers only creating the enumerator and is released before the caller
        /// iterates, so a loop over the list runs outside it; ToList gives a copy to iterate
        /// instead.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            using (ThreadLock.Lock(lockObj))
            {
                return _internalList.GetEnumerator();
            }
        }

        /// <summary>
        /// Setting this to false stops the inner list from raising ListChanged, so nothing reaches
        /// this wrapper's subscribers until it is set back.
        /// </summary>
        public bool RaiseListChangedEvents
        {
            get
            {
                using (ThreadLock.Lock(lockObj))
                {
                    return _internalList.RaiseListChangedEvents;
                }
            }
            set
            {
                using (ThreadLock.Lock(lockObj))
                {
                    _internalList.RaiseListChangedEvents = value;
                }
            }
        }

        /// <summary>
        /// The inner list raises ItemChanged for that position, and OnListChanged forwards it.
        /// </summary>
        public void ResetItem(int position)
        {
            using (ThreadLock.Lock(lockObj))
            {
                _internalList.ResetItem(position);
            }
        }

        /// <summary>
        /// The inner list raises a Reset notification, which bound controls receive through the
        /// forwarded event.
        /// </summary>
        public void ResetBindings()
        {
            using (ThreadLock.Lock(lockObj))
            {
                _internalList.ResetBindings();
            }
        }
    }
}
