/*
 * Keeps items loaded from a storage object in memory, keyed by each item's Key, and pairs every
 * entry with a policy object whose IsExpired decides what CleanUp evicts. A lookup that misses
 * memory falls back to the storage and caches what it returns, and deletes go to both memory and
 * storage. One ReaderWriterLockSlim guards the dictionary, with upgradeable read locks used
 * wherever a check is followed by a change. A separate nesting counter holds ItemAdded and
 * ItemRemoved back until the outermost EndUpdate, which runs after the locks are released.
 * DoubleKeyedCache mirrors every entry in a second dictionary keyed by Key2.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BridaLio.Utils.Threading;


// Thread-safe caching library


namespace BridaLio.Utils.Collections
{

	// ------------------------------------------------------------------------
	// Main Cache class
	// ------------------------------------------------------------------------


	/// <summary>
	/// Handles a group of Cache Policy objects under one roof
	/// </summary>
	public class Cache<K, T> : IDisposable, IEnumerable<T>
		where T : class, IKeyed<K>
	{
		/// <summary>
		/// 60 * 1000 = 60000 ms, used only as the starting value of cleanupInterval. The
		/// two-argument constructor does not start the timer; that needs CleanupInterval set above
		/// zero or AutoCleanup set true.
		/// </summary>
		public const int DEFAULT_CLEANUP_INTERVAL = 60 * 1000;		// every minute

		/// <summary>
		/// Stored by value, and DoubleKeyedCache stores a second copy under Key2; both copies refer
		/// to the same policy and item objects.
		/// </summary>
		protected struct CacheItem
		{
			public ICachePolicy Policy;
			public T Item;

			public CacheItem(ICachePolicy policy, T item)
			{
				Policy = policy;
				Item = item;
			}
		}

		/// <summary>
		/// Keyed by item.Key; every public member touches it only while holding rwLock.
		/// </summary>
		private Dictionary<K, CacheItem> items = new Dictionary<K, CacheItem>();

		protected ICacheStorage<K, T> storage;


		/// <summary>
		/// Goes through TryGetItem, so a miss in memory can still load and cache the item from
		/// storage; it throws only when the storage has nothing either.
		/// </summary>
		public T this[K key]
		{
			get
			{
				if (TryGetItem(key, out var obj))
					return obj;
				throw new KeyNotFoundException();
			}
		}
		
		public int Count
		{
			get
			{
				rwLock.EnterReadLock();
				try
				{
					return items.Count;
				}
				finally
				{
					rwLock.ExitReadLock();
				}
			}
		}

		/// <summary>
		/// Interval in miliseconds for automatic clean-up. Zero to disable auto clean-up.
		/// </summary>
		public int CleanupInterval
		{
			// While the timer runs, this reports the timer's own Interval rather than the stored
			// field.
			get => cleanupTimer != null ? cleanupTimer.Interval : cleanupInterval;
			set
			{
				// Negative values are clamped to zero, which stops and disposes the timer; any
				// positive value starts the timer or passes the new interval to the running one.
				if (value < 0)
					value = 0;

				cleanupInterval = value;
				if (value > 0)
					StartOrUpdateCleanupTimer();
				else
					StopCleanupTimer();
			}
		}

		/// <summary>
		/// Enables or disables automatic periodic clean-up (based on <see cref="CleanupInterval"/>).
		/// </summary>
		public bool AutoCleanup
		{
			get => cleanupTimer != null;
			set
			{
				// Starting uses whatever cleanupInterval holds, which is DEFAULT_CLEANUP_INTERVAL
				// unless CleanupInterval was set.
				if (value)
					StartOrUpdateCleanupTimer();
				else
					StopCleanupTimer();
			}
		}

		public delegate void ItemAddRemoveDelegate(Cache<K, T> sender, T item);

		public event ItemAddRemoveDelegate ItemAdded;

		public event ItemAddRemoveDelegate ItemRemoved;


		/// <summary>
		/// With NoRecursion a thread cannot re-enter a mode it already holds, so the nested calls
		/// below, such as RemoveFromCache(K) calling RemoveFromCache(T), only go from upgradeable
		/// read to write.
		/// </summary>
		protected ReaderWriterLockSlim rwLock = new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);		// thread-safe access

		private int cleanupInterval = DEFAULT_CLEANUP_INTERVAL;

		/// <summary>
		/// updateLock guards the nesting counter and both pending lists; items queued there while
		/// the counter is above zero are raised as events by the EndUpdate that brings it back to
		/// zero.
		/// </summary>
		private object updateLock = new object();
		private int updateNestingCounter = 0;
		private List<T> updateAddedItems = new List<T>();
		private List<T> updateRemovedItems = new List<T>();

		protected ICachePolicyFactory<T> policyFactory;
		
		
		/// <summary>
		/// Null whenever auto clean-up is off, and AutoCleanup reports exactly this.
		/// </summary>
		private ThreadTimer cleanupTimer = null;
		

		public Cache(ICacheStorage<K, T> storage, ICachePolicyFactory<T> policyFactory)
		{
			if (storage == null)
				throw new ArgumentNullException(nameof(storage));
			if (policyFactory == null)
				throw new ArgumentNullException(nameof(policyFactory));

			this.storage = storage;
			this.policyFactory = policyFactory;
		}
		
		public Cache(ICacheStorage<K, T> storage, ICachePolicyFactory<T> policyFactory, int cleanupInterval)
			: this(storage, policyFactory)
		{
			// Goes through the property, so a positive interval starts the timer at once and a
			// negative one is stored as zero.
			CleanupInterval = cleanupInterval;
		}


		private void StartOrUpdateCleanupTimer()
		{
			if (cleanupTimer == null)
			{
				// The timer calls CleanUp, which takes its own locks and update bracket like any
				// other caller.
				cleanupTimer = new ThreadTimer(CleanUp, cleanupInterval, ThreadPriority.BelowNormal);
				cleanupTimer.Start();
			}
			else
				cleanupTimer.Interval = cleanupInterval;
		}

		private void StopCleanupTimer()
		{
			if (cleanupTimer != null)
			{
				// The field is nulled after disposal so that a later start creates a fresh timer.
				cleanupTimer.Stop(1000, true);
				cleanupTimer.Dispose();
				cleanupTimer = null;
			}
		}

							
		/// <summary>
		/// Callers must hold the write lock. Assigning by index overwrites an entry with the same
		/// key instead of throwing, and ItemAdded is raised or queued for it again.
		/// </summary>
		protected virtual void InternalAddCacheItem(CacheItem ci)
		{
			items[ci.Item.Key] = ci;
			OnItemAdded(ci.Item);
		}

		/// <summary>
		/// NOTE: Does not throw an exception if the item doesn't exist in the collection
		/// </summary>
		protected virtual bool InternalRemoveCacheItem(T item)
		{
			// ItemRemoved is raised or queued even when the key was not present; only the return
			// value shows that.
			bool ret = items.Remove(item.Key);
			OnItemRemoved(item);
			return ret;
		}

		/// <summary>
		/// Callers must hold the write lock. Returns true if either the memory entry or the stored
		/// item existed, e.g. false from memory and true from storage gives true.
		/// </summary>
		protected virtual bool InternalDeleteItem(T item)
		{
			// The item is removed from memory and the storage delete always runs as well.
			bool ret = items.Remove(item.Key) | storage.DeleteItem(item.Key);
			OnItemRemoved(item);
			return ret;
		}
		
		/// <summary>
		/// Runs under Clear's write lock. Its own BeginUpdate/EndUpdate pair only nests, taking the
		/// counter 1 to 2 to 1, so the ItemRemoved events wait for Clear's final EndUpdate, after
		/// the locks are released.
		/// </summary>
		protected virtual void InternalClearCacheItems()
		{
			BeginUpdate();
			try
			{
				foreach(var ci in items.Values)
					OnItemRemoved(ci.Item);
				items.Clear();
			}
			finally
			{
				EndUpdate();
			}
		}
		
		
		/// <summary>
		/// The unlocked read avoids updateLock when no update is open, and the recheck under the
		/// lock stops an item from being queued after EndUpdate has already flushed the lists.
		/// Contains uses T's equality, so adding the same item twice in one batch gives one event.
		/// </summary>
		protected void OnItemAdded(T item)
		{
			// check if the update flag is set
			if (updateNestingCounter > 0)
			{
				// synchronize in case the value just changed, but only if the value is still true
				lock (updateLock)
				{
					if (updateNestingCounter > 0)
					{
						// add item to the list of changed items, if it's not already
						if (!updateAddedItems.Contains(item))
							updateAddedItems.Add(item);
						// return without dispatching an event
						return;
					}
				}
			}

			// dispatch event
			if (ItemAdded != null)
				ItemAdded(this, item);
		}

		/// <summary>
		/// Same queuing as OnItemAdded, into the removed list. An item added and removed in one
		/// batch ends up in both lists, and EndUpdate raises its ItemAdded first.
		/// </summary>
		protected void OnItemRemoved(T item)
		{
			if (updateNestingCounter > 0)
			{
				lock (updateLock)
				{
					if (updateNestingCounter > 0)
					{
						// add item to the list of changed items, if it's not already
						if (!updateRemovedItems.Contains(item))
							updateRemovedItems.Add(item);
						// return without dispatching an event
						return;
					}
				}
			}

			if (ItemRemoved != null)
				ItemRemoved(this, item);
		}

		
		/// <summary>
		/// Only one thread can hold the upgradeable read lock at a time, so the existence check and
		/// the add cannot interleave with another upgradeable caller. Two threads asking for the
		/// same new key get the same object, because the second finds it in items.
		/// </summary>
		public T GetOrCreate(K key)
		{
			if (key == null)
				throw new ArgumentNullException(nameof(key));

			// BeginUpdate comes before the lock, and EndUpdate runs after the lock is released, so
			// ItemAdded is raised once the lock is free.
			BeginUpdate();

			// first acquire read lock, no one else can write
			rwLock.EnterUpgradeableReadLock();

			try
			{
				// check if item already exists
				if (items.ContainsKey(key))
					return items[key].Item;

				// acquire write lock
				rwLock.EnterWriteLock();
				try
				{
					// create new item
					var obj = storage.GetOrCreateItem(key);
					// A null from storage throws; the finally blocks still release both locks and
					// end the update.
					if(obj == null)
						throw new Exception($"Could not create cache item object with key {key}");

					// The factory builds the policy for this exact object, and CleanUp later reads
					// its IsExpired.
					var cacheItem = new CacheItem(policyFactory.CreatePolicy(obj), obj);

					InternalAddCacheItem(cacheItem);
					
					return obj;
				}
				finally
				{
					rwLock.ExitWriteLock();
				}
			}
			finally
			{
				rwLock.ExitUpgradeableReadLock();
				EndUpdate();
			}
		}
		
		/// <summary>
		/// Checks memory only; unlike TryGetItem it never asks the storage.
		/// </summary>
		public bool IsCached(K key)
		{
			if (key == null)
				throw new ArgumentNullException(nameof(key));

			rwLock.EnterReadLock();
			try
			{
				return items.ContainsKey(key);
			}
			finally
			{
				rwLock.ExitReadLock();
			}
		}
		
		/// <summary>
		/// Memory is checked first, then storage. A storage hit is added to memory, so later
		/// lookups are served from items.
		/// </summary>
		public bool TryGetItem(K key, out T obj)
		{
			if (key == null)
				throw new ArgumentNullException(nameof(key));

			BeginUpdate();

			rwLock.EnterUpgradeableReadLock();
			try
			{
				if (items.ContainsKey(key))
				{
					obj = items[key].Item;
					return true;
				}
				else if (storage != null && storage.TryGetItem(key, out obj))
				{
					// The policy is built while still in upgradeable mode; only the dictionary
					// write needs the write lock.
					var cacheItem = new CacheItem(policyFactory.CreatePolicy(obj), obj);

					rwLock.EnterWriteLock();
					try
					{
						InternalAddCacheItem(cacheItem);
						return true;
					}
					finally
					{
						rwLock.ExitWriteLock();
					}
				}
			}
			finally
			{
				// Here the lock is released before EndUpdate, so queued events fire after the lock
				// is free.
				rwLock.ExitUpgradeableReadLock();
				EndUpdate();
			}

			// Reached only when both memory and storage miss.
			obj = default(T);
			return false;
		}

		/// <summary>
		/// NOTE: Does not throw an exception if the item doesn't exist in the collection
		/// </summary>
		public bool RemoveFromCache(T item)
		{
			// Removes from memory only and leaves the storage alone, so a later TryGetItem or
			// GetOrCreate can load the item again.
			BeginUpdate();

			rwLock.EnterWriteLock();
			try
			{
				return InternalRemoveCacheItem(item);
			}
			finally
			{
				rwLock.ExitWriteLock();
				EndUpdate();
			}
		}
		
		/// <summary>
		/// The upgradeable lock makes lookup and removal one step. The nested call upgrades to
		/// write and adds a second BeginUpdate, so ItemRemoved fires from this method's EndUpdate.
		/// </summary>
		public bool RemoveFromCache(K key)
		{
			BeginUpdate();

			rwLock.EnterUpgradeableReadLock();
			try
			{
				if (items.ContainsKey(key))
					return RemoveFromCache(items[key].Item);
				return false;
			}
			finally
			{
				rwLock.ExitUpgradeableReadLock();
				EndUpdate();
			}
		}

		/// <summary>
		/// Removes from the cache if the item is present, and deletes it from storage.
		/// </summary>
		public bool Delete(T item)
		{
			if (item == null)
				throw new ArgumentNullException(nameof(item));

			BeginUpdate();

			rwLock.EnterWriteLock();
			try
			{
				return InternalDeleteItem(item);
			}
			finally
			{
				rwLock.ExitWriteLock();
				EndUpdate();
			}
		}

		/// <summary>
		/// Only keys currently in memory are deleted; an item that exists only in storage returns
		/// false and stays there.
		/// </summary>
		public bool Delete(K key)
		{
			if (key == null)
				throw new ArgumentNullException(nameof(key));

			BeginUpdate();

			rwLock.EnterUpgradeableReadLock();
			try
			{
				if (items.ContainsKey(key))
					return Delete(items[key].Item);
				return false;
			}
			finally
			{
				rwLock.ExitUpgradeableReadLock();
				EndUpdate();
			}
		}

		/// <summary>
		/// Returns a new list, so later cache changes do not show in it.
		/// </summary>
		public IList<T> ToList()
		{
			rwLock.EnterReadLock();
			try
			{
				return items.Values.Select(x => x.Item).ToList();
			}
			finally
			{
				rwLock.ExitReadLock();
			}
		}

		public void Clear()
		{
			BeginUpdate();

			rwLock.EnterUpgradeableReadLock();
			try
			{
				// When the cache is empty, the write lock is never taken, so clearing it raises no
				// events.
				if (items.Count > 0)
				{
					rwLock.EnterWriteLock();
					try
					{
						InternalClearCacheItems();
					}
					finally
					{
						rwLock.ExitWriteLock();
					}
				}
			}
			finally
			{
				rwLock.ExitUpgradeableReadLock();
				EndUpdate();
			}
		}

		/// <summary>
		/// Frees unused resources in memory.
		/// </summary>
		public void CleanUp()
		{
			// Expired items are gathered first because the dictionary cannot change while
			// items.Values is being enumerated. The upgradeable lock keeps other writers out
			// between the scan and the removal.
			BeginUpdate();

			// aquire a normal lock for enumeration and a write lock for changing the dictionary
			rwLock.EnterUpgradeableReadLock();
			try
			{
				List<T> toRemove = null;

				foreach (CacheItem ci in items.Values)
				{
					if (ci.Policy.IsExpired)
					{
						// create a new list for remove candidates
						if (toRemove == null)
							toRemove = new List<T>();

						toRemove.Add(ci.Item);
					}
				}

				// do we have any items to remove?
				if (toRemove != null)
				{
					rwLock.EnterWriteLock();
					try
					{
						foreach (T o in toRemove)
						{
							// Evicts from memory only and leaves the storage alone; the
							// ItemRemoved events are raised together at EndUpdate.
							InternalRemoveCacheItem(o);
						}
					}
					finally
					{
						rwLock.ExitWriteLock();
					}
				}
			}
			finally
			{
				rwLock.ExitUpgradeableReadLock();
				EndUpdate();
			}
		}


		
		/// <summary>
		/// A read lock is enough because only the policy object changes, not the dictionary. Keys
		/// not in memory throw instead of being loaded.
		/// </summary>
		public void NotifyItemReadAccess(K key)
		{
			if (key == null)
				throw new ArgumentNullException(nameof(key));

			rwLock.EnterReadLock();
			try
			{
				if (items.ContainsKey(key))
					items[key].Policy.NotifyReadAccess();
				else
					throw new KeyNotFoundException();
			}
			finally
			{
				rwLock.ExitReadLock();
			}
		}

		public void NotifyItemWriteAccess(K key)
		{
			if (key == null)
				throw new ArgumentNullException(nameof(key));

			rwLock.EnterReadLock();
			try
			{
				if (items.ContainsKey(key))
					items[key].Policy.NotifyWriteAccess();
				else
					throw new KeyNotFoundException();
			}
			finally
			{
				rwLock.ExitReadLock();
			}
		}
		
		/// <summary>
		/// The dictionary indexer throws KeyNotFoundException for a key that is not in memory.
		/// </summary>
		public ICachePolicy GetItemCachePolicy(K key)
		{
			if (key == null)
				throw new ArgumentNullException(nameof(key));

			rwLock.EnterReadLock();
			try
			{
				return items[key].Policy;
			}
			finally
			{
				rwLock.ExitReadLock();
			}
		}



		
		/// <summary>
		/// Stops the timer, then Clear raises ItemRemoved for every remaining item; the storage is
		/// not touched.
		/// </summary>
		public void Dispose()
		{
			StopCleanupTimer();
			Clear();
		}

		/// <summary>
		/// Copies the entries to an array under the read lock and enumerates that copy, so callers
		/// iterate without holding the lock and do not see later changes.
		/// </summary>
		public IEnumerator<T> GetEnumerator()
		{
			rwLock.EnterReadLock();
			try
			{
				return items.Values.ToArray().Select(a => a.Item).GetEnumerator();
			}
			finally
			{
				rwLock.ExitReadLock();
			}
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			rwLock.EnterReadLock();
			try
			{
				return items.Values.ToArray().Select(a => a.Item).GetEnumerator();
			}
			finally
			{
				rwLock.ExitReadLock();
			}
		}



		/// <summary>
		/// Calls may nest. Every BeginUpdate needs a matching EndUpdate, and events are held until
		/// the count returns to zero.
		/// </summary>
		public void BeginUpdate()
		{
			lock (updateLock)
			{
				updateNestingCounter++;
			}
		}

		/// <summary>
		/// Returns the remaining nesting depth. The pending lists are copied and cleared under
		/// updateLock and the events are raised outside it. Example: BeginUpdate twice, then add A
		/// and B; the first EndUpdate returns 1 and raises nothing, the second returns 0 and raises
		/// ItemAdded for A, then B.
		/// </summary>
		public int EndUpdate()
		{
			int retVal;
			T[] addedItemsArray = null;
			T[] removedItemsArray = null;
			lock (updateLock)
			{
				updateNestingCounter--;
				retVal = updateNestingCounter;

				// if there are no more nested update calls, copy items to an array
				if (retVal <= 0)
				{
					if (updateAddedItems.Count > 0)
					{
						addedItemsArray = updateAddedItems.ToArray();
						updateAddedItems.Clear();
					}
					if (updateRemovedItems.Count > 0)
					{
						removedItemsArray = updateRemovedItems.ToArray();
						updateRemovedItems.Clear();
					}
				}
			}

			// All added events go out before any removed ones, whatever order the changes happened
			// in.
			if (retVal <= 0)
			{
				if (ItemAdded != null && addedItemsArray != null)
					foreach (T item in addedItemsArray)
						ItemAdded(this, item);
				if (ItemRemoved != null && removedItemsArray != null)
					foreach (T item in removedItemsArray)
						ItemRemoved(this, item);
			}

			return retVal;
		}
	}




	/// <summary>
	/// Cache that supports two types of key
	/// </summary>
	public class DoubleKeyedCache<K, K2, T> : Cache<K, T> where T : class, IDoubleKeyed<K, K2>
	{
		/// <summary>
		/// Mirrors items under Key2; the overrides below change both dictionaries under the same
		/// write lock.
		/// </summary>
		private Dictionary<K2, CacheItem> items2 = new Dictionary<K2, CacheItem>();

		/// <summary>
		/// The cast holds because both constructors accept only an IDoubleKeyedCacheStorage.
		/// </summary>
		private IDoubleKeyedCacheStorage<K, K2, T> storage2 => (IDoubleKeyedCacheStorage<K, K2, T>)storage;

		
		public DoubleKeyedCache(IDoubleKeyedCacheStorage<K, K2, T> storage, ICachePolicyFactory<T> policyFactory)
			:base(storage, policyFactory)
		{
		}

		public DoubleKeyedCache(IDoubleKeyedCacheStorage<K, K2, T> storage, ICachePolicyFactory<T> policyFactory, int cleanupInterval)
			:base(storage, policyFactory, cleanupInterval)
		{
		}
		
		
		public T this[K2 key]
		{
			get
			{
				if (TryGetItem(key, out var obj))
					return obj;
				throw new KeyNotFoundException();
			}
		}


		/// <summary>
		/// Adds under Key first, which raises or queues ItemAdded, then stores the same entry under
		/// Key2.
		/// </summary>
		protected override void InternalAddCacheItem(CacheItem ci)
		{
			base.InternalAddCacheItem(ci);
			items2[ci.Item.Key2] = ci;
		}

		protected override bool InternalRemoveCacheItem(T item)
		{
			// With &&, the Key2 entry is removed only when the base removal returned true; the
			// base call raises or queues ItemRemoved either way.
			return base.InternalRemoveCacheItem(item) && items2.Remove(item.Key2);
		}

		protected override bool InternalDeleteItem(T item)
		{
			// Parsed as (base && items2.Remove) || storage2.DeleteItem. The Key2 storage delete
			// runs only when the left part is false, and the base call has already deleted by Key
			// from memory and storage.
			return base.InternalDeleteItem(item) && items2.Remove(item.Key2)
				|| storage2.DeleteItem(item.Key2);
		}

		protected override void InternalClearCacheItems()
		{
			// call the base function
			base.InternalClearCacheItems();
			// The base call has already queued ItemRemoved from items.Values, so each item is
			// reported once, not once per key.
			items2.Clear();
		}

		// overload

		public T GetOrCreate(K2 key)
		{
			if (key == null)
				throw new ArgumentNullException(nameof(key));

			// Same locking as the first-key GetOrCreate, but looks up and creates by Key2; the new
			// entry goes into both dictionaries.
			BeginUpdate();

			// first acquire read lock, no one else can write
			rwLock.EnterUpgradeableReadLock();

			try
			{
				// check if item already exists
				if (items2.ContainsKey(key))
					return items2[key].Item;

				// acquire write lock
				rwLock.EnterWriteLock();
				try
				{
					// create new item
					var obj = storage2.GetOrCreateItem(key);
					if (obj == null)
						throw new Exception($"Could not create cache item object with key {key}");

					var cacheItem = new CacheItem(policyFactory.CreatePolicy(obj), obj);

					InternalAddCacheItem(cacheItem);
					
					return obj;
				}
				finally
				{
					rwLock.ExitWriteLock();
				}
			}
			finally
			{
				rwLock.ExitUpgradeableReadLock();
				EndUpdate();
			}
		}
		
		public bool IsCached(K2 key)
		{
			if (key == null)
				throw new ArgumentNullException(nameof(key));

			rwLock.EnterReadLock();
			try
			{
				return items2.ContainsKey(key);
			}
			finally
			{
				rwLock.ExitReadLock();
			}
		}
		
		/// <summary>
		/// Works like the first-key TryGetItem, except that here the policy is created after taking
		/// the write lock.
		/// </summary>
		public bool TryGetItem(K2 key, out T obj)
		{
			if (key == null)
				throw new ArgumentNullException(nameof(key));

			BeginUpdate();

			rwLock.EnterUpgradeableReadLock();
			try
			{
				if (items2.ContainsKey(key))
				{
					obj = items2[key].Item;
					return true;
				}
				else if (storage != null && storage2.TryGetItem(key, out obj))
				{
					rwLock.EnterWriteLock();
					try
					{
						var cacheItem = new CacheItem(policyFactory.CreatePolicy(obj), obj);
						InternalAddCacheItem(cacheItem);
						return true;
					}
					finally
					{
						rwLock.ExitWriteLock();
					}
				}
				else
				{
					obj = default(T);
					return false;
				}
			}
			finally
			{
				rwLock.ExitUpgradeableReadLock();
				EndUpdate();
			}
		}
		
		/// <summary>
		/// There is no BeginUpdate here. ItemRemoved comes from the nested RemoveFromCache(T)'s own
		/// EndUpdate, which runs while this method still holds the upgradeable lock.
		/// </summary>
		public bool RemoveFromCache(K2 key)
		{
			rwLock.EnterUpgradeableReadLock();
			try
			{
				if (items2.ContainsKey(key))
					return RemoveFromCache(items2[key].Item);
				else
					return false;
			}
			finally
			{
				rwLock.ExitUpgradeableReadLock();
			}
		}

		/// <summary>
		/// Events from the nested Delete(T) are raised while this method still holds the
		/// upgradeable lock.
		/// </summary>
		public bool Delete(K2 key)
		{
			if (key == null)
				throw new ArgumentNullException(nameof(key));

			rwLock.EnterUpgradeableReadLock();
			try
			{
				if (items2.ContainsKey(key))
					return Delete(items2[key].Item);
				else
					return false;
			}
			finally
			{
				rwLock.ExitUpgradeableReadLock();
			}
		}

		public void NotifyItemReadAccess(K2 key)
		{
			if (key == null)
				throw new ArgumentNullException(nameof(key));

			rwLock.EnterReadLock();
			try
			{
				if (items2.ContainsKey(key))
					items2[key].Policy.NotifyReadAccess();
				else
					throw new KeyNotFoundException();
			}
			finally
			{
				rwLock.ExitReadLock();
			}
		}

		public void NotifyItemWriteAccess(K2 key)
		{
			if (key == null)
				throw new ArgumentNullException(nameof(key));

			rwLock.EnterReadLock();
			try
			{
				if (items2.ContainsKey(key))
					items2[key].Policy.NotifyWriteAccess();
				else
					throw new KeyNotFoundException();
			}
			finally
			{
				rwLock.ExitReadLock();
			}
		}
		
		public ICachePolicy GetItemCachePolicy(K2 key)
		{
			if (key == null)
				throw new ArgumentNullException(nameof(key));

			rwLock.EnterReadLock();
			try
			{
				// The dictionary indexer throws KeyNotFoundException for a key that is not in
				// memory.
				return items2[key].Policy;
			}
			finally
			{
				rwLock.ExitReadLock();
			}
		}
	}
}
