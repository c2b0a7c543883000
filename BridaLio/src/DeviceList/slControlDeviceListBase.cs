using System.Collections;
using System.Collections.Generic;

namespace BridaLio.DeviceList
{
    /// <summary>
    /// Thread safe list of items that reports every addition and removal. A removal may be
    /// cancelled by a BeforeItemRemoved handler. Enumeration works on a snapshot, so the list may
    /// be changed while it is enumerated. Only the non-generic IEnumerable is implemented, so a
    /// derived list may offer another element type to LINQ (see slControlDeviceList).
    /// </summary>
    public class slControlDeviceListBase<T> : IEnumerable where T : class
    {
        public delegate void ItemModifyDelegate(object sender, T item);
        public delegate void BeforeItemRemovedDelegate(object sender, T item, ref bool cancel);

        protected readonly List<T> items = new List<T>();

        public object SyncRoot { get; } = new object();

        public event ItemModifyDelegate ItemAdded;
        public event ItemModifyDelegate ItemRemoved;
        public event BeforeItemRemovedDelegate BeforeItemRemoved;

        public int Count
        {
            get { lock (SyncRoot) return items.Count; }
        }

        /// <summary>
        /// Adds the item unless it is already in the list.
        /// </summary>
        /// <returns>True if the item was added.</returns>
        public bool Add(T item)
        {
            lock (SyncRoot)
            {
                if (item == null || !CanAdd(item))
                    return false;
                items.Add(item);
            }
            ItemAdded?.Invoke(this, item);
            return true;
        }

        /// <summary>
        /// Called under the lock before an item is added.
        /// </summary>
        protected virtual bool CanAdd(T item) => !items.Contains(item);

        /// <summary>
        /// Removes the item unless a BeforeItemRemoved handler cancels it.
        /// </summary>
        /// <returns>True if the item was removed.</returns>
        public bool Remove(T item)
        {
            if (item == null || !Contains(item))
                return false;

            bool cancel = false;
            BeforeItemRemoved?.Invoke(this, item, ref cancel);
            if (cancel)
                return false;

            lock (SyncRoot)
            {
                if (!items.Remove(item))
                    return false;
            }
            ItemRemoved?.Invoke(this, item);
            return true;
        }

        /// <summary>
        /// Removes all items; this cannot be cancelled. ItemRemoved is raised for each.
        /// </summary>
        public void Clear()
        {
            T[] removed;
            lock (SyncRoot)
            {
                removed = items.ToArray();
                items.Clear();
            }
            foreach (T item in removed)
                ItemRemoved?.Invoke(this, item);
        }

        public bool Contains(T item)
        {
            lock (SyncRoot) return items.Contains(item);
        }

        public T[] ToArray()
        {
            lock (SyncRoot) return items.ToArray();
        }

        public IEnumerator<T> GetEnumerator() => ((IEnumerable<T>)ToArray()).GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
