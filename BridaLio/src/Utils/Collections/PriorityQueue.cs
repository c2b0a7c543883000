/*
 * Holds items in an unsorted list and sorts it by each item's priority compare value whenever Peek
 * or Dequeue runs, so priorities may change while items wait. Each sort uses a comparer with a
 * fresh operation id, and each wrapper reads its item's value once per id, keeping the values
 * fixed for that whole sort. Peek takes the write lock because sorting reorders the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Collections;

namespace BridaLio.Utils.Collections
{
	public class PriorityQueue<T> where T : class, IPriorityQueueItem
	{
		public delegate bool ItemFilterDelegate(T item);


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

		public bool IsReadOnly
		{
			get { return false; }
		}


		private class PrioritySortComparer : IComparer<QueueItem>
		{
			/// <summary>
			/// Static counter shared by all queues, and Interlocked gives each comparer a unique id
			/// across threads. The first id is 1, which differs from a new QueueItem's default
			/// PrioCompOpId of 0, so the first sort always reads fresh values.
			/// </summary>
			private static int nextOpId = 0;
			private int opId;

			public PrioritySortComparer()
			{
				opId = Interlocked.Increment(ref nextOpId);
			}
		
			public int Compare(QueueItem x, QueueItem y)
			{
				x.UpdatePriorityCompareValue(opId);
				y.UpdatePriorityCompareValue(opId);

				// Ascending order: values 7, 2, 5 sort to 2, 5, 7, and Dequeue returns the item
				// with 2. List.Sort is not stable, so equal values may come out in any order.
				return x.PrioCompValue.CompareTo(y.PrioCompValue);
			}
		}

		private class QueueItem : IEquatable<QueueItem>
		{
			internal int PrioCompOpId { get; private set; }
			internal int PrioCompValue { get; private set; }
			internal T BaseItem { get; private set; }


			public QueueItem(T baseItem)
			{
				BaseItem = baseItem;
			}

			public void UpdatePriorityCompareValue(int opId)
			{
				if (opId != PrioCompOpId)
				{
					PrioCompOpId = opId;
					PrioCompValue = BaseItem.GetPriorityCompareValue();
				}
			}

		
			/// <summary>
			/// Reference equality on the wrapped item. List.Contains and List.Remove use it through
			/// IEquatable, so a fresh wrapper around the same object matches.
			/// </summary>
			public bool Equals(QueueItem other)
			{
				return BaseItem == other.BaseItem;
			}
		}

		
		private List<QueueItem> items = new List<QueueItem>();

		private ReaderWriterLockSlim rwLock = new ReaderWriterLockSlim();

	
		public PriorityQueue()
		{
		}

		private PriorityQueue(IEnumerable<T> collection)
		{
			foreach (var item in collection)
				items.Add(new QueueItem(item));
		}

	
		private void Sort()
		{
			items.Sort(new PrioritySortComparer());
		}


		public T Peek()
		{
			rwLock.EnterWriteLock();
			try
			{
				if (items.Count == 0)
					return null;

				Sort();

				return items[0].BaseItem;
			}
			finally
			{
				rwLock.ExitWriteLock();
			}
		}

		public void Clear()
		{
			rwLock.EnterWriteLock();
			try
			{
				items.Clear();
			}
			finally
			{
				rwLock.ExitWriteLock();
			}
		}

		public void Enqueue(T item)
		{
			if (item == null)
				throw new ArgumentNullException(nameof(item));

			rwLock.EnterWriteLock();
			try
			{
				items.Add(new QueueItem(item));
			}
			finally
			{
				rwLock.ExitWriteLock();
			}
		}

		public T Dequeue()
		{
			rwLock.EnterWriteLock();
			try
			{
				if (items.Count == 0)
					return null;

				Sort();
				var retVal = items[0].BaseItem;
				items.RemoveAt(0);
				return retVal;
			}
			finally
			{
				rwLock.ExitWriteLock();
			}
		}

		public T Dequeue(ItemFilterDelegate itemFilter)
		{
			rwLock.EnterWriteLock();
			try
			{
				if (items.Count == 0)
					return null;

				// sort the items
				Sort();

				// try to locale the item with the filter
				for (int i = 0; i < items.Count; i++)
				{
					// The first match in priority order is removed, and items the filter rejects
					// stay queued; null comes back if nothing matches.
					if (itemFilter(items[i].BaseItem))
					{
						var retVal = items[i].BaseItem;
						items.RemoveAt(i);
						return retVal;
					}
				}

				// no item found
				return null;
			}
			finally
			{
				rwLock.ExitWriteLock();
			}
		}

		public bool Contains(T item)
		{
			rwLock.EnterReadLock();
			try
			{
				return items.Contains(new QueueItem(item));
			}
			finally
			{
				rwLock.ExitReadLock();
			}
		}

		public bool Remove(T item)
		{
			rwLock.EnterWriteLock();
			try
			{
				return items.Remove(new QueueItem(item));
			}
			finally
			{
				rwLock.ExitWriteLock();
			}
		}
	}
}
