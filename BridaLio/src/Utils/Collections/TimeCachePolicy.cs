/*
 * Sliding expiration: an item counts as expired once the time since its policy was created, read
 * or written reaches Timeout. For example, with a 5 minute timeout, a read at 4 minutes moves
 * expiry to 9 minutes. The factory ignores its argument and gives each call a new policy with the
 * same timeout.
 */
using System;
using System.Diagnostics;


namespace BridaLio.Utils.Collections
{
	public class TimeCachePolicy : ICachePolicy
	{
		public TimeSpan Timeout { get; private set; }

		private Stopwatch lastAccessStopwatch;

	
		public bool IsExpired => lastAccessStopwatch.Elapsed >= Timeout;
	
		public TimeCachePolicy(TimeSpan timeout)
		{
			this.Timeout = timeout;
			lastAccessStopwatch = Stopwatch.StartNew();
		}

		public void NotifyReadAccess()
		{
			lastAccessStopwatch.Restart();
		}

		public void NotifyWriteAccess()
		{
			lastAccessStopwatch.Restart();
		}
	}
	
	
	public sealed class TimeCachePolicyFactory : ICachePolicyFactory<TimeCachePolicy>
	{
		public TimeSpan itemTimeout { get; private set; }

		public TimeCachePolicyFactory(TimeSpan itemTimeout)
		{
			this.itemTimeout = itemTimeout;
		}

		public ICachePolicy CreatePolicy(TimeCachePolicy obj)
		{
			return new TimeCachePolicy(itemTimeout);
		}
	}
}
