/*
 * Wraps a List<T> so that each call runs under a ReaderWriterLockSlim, with reads sharing the read
 * lock and changes taking the write lock. Only single calls are atomic: a Contains followed by an
 * Add can still interleave with other threads. Index errors from the inner list surface as its
 * usual exceptions, and the finally blocks still release the lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;


namespace BridaLio.Utils.Collections
{
	public class SyncList<T> : IList<T>
	{
		private List<T> list;
		private ReaderWriterLockSlim listLock = new ReaderWriterLockSlim();

		
		public SyncList()
		{
			list = new List<T>();
		}

		public SyncList(IEnumerable<T> collection)
		{
			// Copies the collection, so later changes to the source do not affect this list.
			list = new List<T>(collection);
		}

		
		public int IndexOf(T item)
		{
			listLock.EnterReadLock();
			try
			{
				return list.IndexOf(item);
			}
			finally
			{
				listLock.ExitReadLock();
			}
		}

		public void Insert(int index, T item)
		{
			listLock.EnterWriteLock();
			try
			{
				list.Insert(index, item);
			}
			finally
			{
				listLock.ExitWriteLock();
			}
		}

		public void RemoveAt(int index)
		{
			listLock.EnterWriteLock();
			try
			{
				list.RemoveAt(index);
			}
			finally
			{
				listLock.ExitWriteLock();
			}
		}

		public T this[int index]
		{
			get
			{
				listLock.EnterReadLock();
				try
				{
					return list[index];
				}
				finally
				{
					listLock.ExitReadLock();
				}
			}
			set
			{
				listLock.EnterWriteLock();
				try
				{
					list[index] = value;
				}
				finally
				{
					listLock.ExitWriteLock();
				}
			}
		}

		public void Add(T item)
		{
			listLock.EnterWriteLock();
			try
			{
				list.Add(item);
			}
			finally
			{
				listLock.ExitWriteLock();
			}
		}

		public void Clear()
		{
			listLock.EnterWriteLock();
			try
			{
				list.Clear();
			}
			finally
			{
				listLock.ExitWriteLock();
			}
		}

		public bool Contains(T item)
		{
			listLock.EnterReadLock();
			try
			{
				return list.Contains(item);
			}
			finally
			{
				listLock.ExitReadLock();
			}
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			listLock.EnterReadLock();
			try
			{
				list.CopyTo(array, arrayIndex);
			}
			finally
			{
				listLock.ExitReadLock();
			}
		}

		public int Count
		{
			get
			{
				listLock.EnterReadLock();
				try
				{
					return list.Count;
				}
				finally
				{
					listLock.ExitReadLock();
				}
			}
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		public bool Remove(T item)
		{
			listLock.EnterWriteLock();
			try
			{
				return list.Remove(item);
			}
			finally
			{
				listLock.ExitWriteLock();
			}
		}

		public IEnumerator<T> GetEnumerator()
		{
			listLock.EnterReadLock();
			try
			{
				// Enumerates an array copied under the read lock, so callers iterate without
				// holding the lock and do not see changes made meanwhile.
				return list.ToArray().Cast<T>().GetEnumerator();
			}
			finally
			{
				listLock.ExitReadLock();
			}
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			listLock.EnterReadLock();
			try
			{
				return list.ToArray().GetEnumerator();
			}
			finally
			{
				listLock.ExitReadLock();
			}
		}
	}
}
